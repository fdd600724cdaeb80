/*
 * Adds three floor commands to the grid context menu of a modeless element browser and runs them
 * on the selected rows, where each row is a room that may already carry a floor. Grid_Opening
 * turns the commands on or off from the floors of the selected rows and their stored insertion
 * data. The click handlers gather the inputs on the calling side and pass a task method to
 * TaskExecutor. Each task method turns the browser's updater off, opens a modeless transaction,
 * builds floors through FloorCreationManager, and then closes the transaction. The two update
 * commands wrap each room in a subtransaction, so an old floor is deleted only when its
 * replacement was created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using JalvoFen.ElementExtentions;
using JalvoFen.ElementUtils;
using JalvoFen.Revit.Extentions.Common.Controls;
using JalvoFen.Revit.Extentions.Common.Controls.Modify2;
using JalvoFen.Revit.Extentions.Common.Controls.Modify2.Controllers;
using JalvoFen.Revit.Extentions.Utilities;
using JalvoFen.Revit.RAS.Classes.Area;
using JalvoFen.Revit.RAS.Forms;
using JalvoFen.Revit.SmartFloors.Persistance;
using JalvoFen.Utilities.AppDomainUtils;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using JalvoFen.Common.Excecutors.AppDomainBasedStatic;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.Forms.MessageBox;


namespace JalvoFen.Revit.SmartFloors.FloorCreationManager
{
	/// <summary>
	/// Controller that reuses the browser's existing grid context menu rather than creating its
	/// own. It shares _elementBrowser and the modeless transaction helpers with its base class.
	/// </summary>
	public class BimTreeMenuControllerPlace : Modify2CommonCommandsCntrollerModless
	{
		/// <summary>
		/// The three command items are created in InitalizeMenu. They stay null until then, which
		/// is why Grid_Opening checks all three before using them.
		/// </summary>
		System.Windows.Forms.ToolStripMenuItem menuItemPlaceFloors;
		System.Windows.Forms.ToolStripMenuItem menuItemUpdateFloorGeometry;
		System.Windows.Forms.ToolStripMenuItem menuItemUpdateFloorByCurrentConfiguration;

		public bool UseTransaction = false;

		#region InitController
		/*==================================================================================================================================*/
		public override void InitController(ref ElementBrowserModify2 elementBrowser)
		{
			// The flags are assigned before the base initializer is called, and the floor items
			// are added only after it returns. Opening is subscribed here, so Grid_Opening runs
			// each time the shared menu opens.
			_elementBrowser = elementBrowser;
			this.GridContextMenu = elementBrowser.bidBrowser.GridContextMenu;
			GridContextMenu.Opening += this.Grid_Opening;
			createClassificationMenu = false;
			createClassificationMenuCuneco = false;
			isModlessForm = true;
			base.InitController(ref elementBrowser);
			InitalizeMenu();
		}
		#endregion

		#region InitalizeMenu
		/*==================================================================================================================================*/
		void InitalizeMenu()
		{
			// Picks the insert position just below menuItemDeleteRows. If that item sits at
			// position 3, index becomes 4. If the item is missing or sits at position 0, index
			// stays 0 and the new items go to the top of the menu.
			int index = 0;
			if (GridContextMenu.Items.ContainsKey("menuItemDeleteRows"))
			{
				index = GridContextMenu.Items.IndexOfKey("menuItemDeleteRows");
				if (index > 0) index += 1;
			}

			// Every Insert below uses the same index, so each new item pushes the earlier ones
			// down. Starting from index, the final order is: separator, Place, Update geometry,
			// Update by configuration, separator.
			GridContextMenu.Items.Insert(index, new System.Windows.Forms.ToolStripSeparator());

			this.menuItemUpdateFloorByCurrentConfiguration = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemUpdateFloorByCurrentConfiguration.Name = "menuItemUpdateFloorByCurrentConfiguration";
			this.menuItemUpdateFloorByCurrentConfiguration.Size = new System.Drawing.Size(203, 22);
			this.menuItemUpdateFloorByCurrentConfiguration.Text = Ac.Mui.Localization.GetString("menuItemUpdateFloorByCurrentConfiguration");
			this.menuItemUpdateFloorByCurrentConfiguration.Click += new System.EventHandler(this.menuItemUpdateFloorByCurrentConfiguration_Click);
			GridContextMenu.Items.Insert(index, this.menuItemUpdateFloorByCurrentConfiguration);

			this.menuItemUpdateFloorGeometry = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemUpdateFloorGeometry.Name = "menuItemUpdateFloorGeometry";
			this.menuItemUpdateFloorGeometry.Size = new System.Drawing.Size(203, 22);
			this.menuItemUpdateFloorGeometry.Text = Ac.Mui.Localization.GetString("menuItemUpdateFloorGeometry");
			this.menuItemUpdateFloorGeometry.Click += new System.EventHandler(this.menuItemUpdateFloorGeometry_Click);
			GridContextMenu.Items.Insert(index, this.menuItemUpdateFloorGeometry);

			this.menuItemPlaceFloors = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemPlaceFloors.Name = "menuItemPlaceFloors";
			this.menuItemPlaceFloors.Size = new System.Drawing.Size(203, 22);
			this.menuItemPlaceFloors.Text = Ac.Mui.Localization.GetString("commandPlaceFloor");
			this.menuItemPlaceFloors.Click += new System.EventHandler(this.menuItemPlaceFloors_Click);
			GridContextMenu.Items.Insert(index, this.menuItemPlaceFloors);

			GridContextMenu.Items.Insert(index, new System.Windows.Forms.ToolStripSeparator());
		}
		#endregion

		#region Grid_Opening
		/*==================================================================================================================================*/
		void Grid_Opening(object sender, EventArgs e)
		{
			try
			{
				// Defaults: both update commands are off and Place is on. With an empty selection
				// these defaults remain, so Place stays enabled even with nothing selected.
				if (menuItemUpdateFloorGeometry != null && menuItemUpdateFloorByCurrentConfiguration != null && menuItemPlaceFloors != null)
				{
					menuItemUpdateFloorGeometry.Enabled = false;
					menuItemUpdateFloorByCurrentConfiguration.Enabled = false;
					menuItemPlaceFloors.Enabled = true;

					List<ElementInfoCS> selectedElements = _elementBrowser.GetSelectedElementInfoCSList();
					if (selectedElements.Count > 0)
					{
						bool hasNull = false;
						int modified = 0;
						int hasFloor = 0;

						// The loop stops at the first row without a floor, and hasFloor counts
						// only the rows checked before that. Example: three rows that all have
						// floors, two of which differ from their stored data. Update by
						// configuration is enabled, Update geometry stays off because 2 ≠ 3, and
						// Place is disabled because 3 == 3.
						foreach (ElementInfoCS selElItem in selectedElements)
						{
							if (selElItem.Floor == null)
							{
								hasNull = true;
								break;
							}

							hasFloor += 1;

							// Update geometry is enabled only when every selected floor differs
							// from its stored insertion data, so a single unchanged floor is
							// enough to disable it.
							if (SmartFloorsInsertionData.CheckForDifference(selElItem)) modified += 1;
						}

						if (!hasNull)
						{
							menuItemUpdateFloorByCurrentConfiguration.Enabled = true;

							if (modified == selectedElements.Count)
								menuItemUpdateFloorGeometry.Enabled = true;
						}

						// Place is disabled only when every selected row already has a floor. If
						// any row lacks one, the loop broke early, hasFloor is smaller than the
						// count, and Place stays enabled.
						if (hasFloor == selectedElements.Count) menuItemPlaceFloors.Enabled = false;
					}
				}
			}
			catch { }
		}

		#endregion

		#region menuItemPlaceFloors_Click
		/*==================================================================================================================================*/
		void menuItemPlaceFloors_Click(object sender, EventArgs e)
		{
			// The rules file and the document's floor types are read before the task starts. A
			// missing rules file shows a message. An empty floor type dictionary ends the handler
			// without any message.
			try
			{
				List<ElementInfoCS> selectedElements = _elementBrowser.GetSelectedElementInfoCSList();

				if (selectedElements != null && selectedElements.Count > 0)
				{
					var ds = (RulesParametrsSerializationInfo)ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), FloorInsertionConfiguration.FileNameForRules, true);
					
					if (ds != null)
					{
						Dictionary<string, FloorType> floorTypesDic = FloorUtils.GetFloorTypesDictionary(_elementBrowser.uiApp.ActiveUIDocument.Document);

						if (floorTypesDic != null && floorTypesDic.Count > 0)
						{
							TaskExecutor.ExecuteTaskModalOrModless(() => menuItemPlaceFloors_ClickTask(selectedElements, ds, floorTypesDic), "");
						}
					}
					else
					{
						MessageBox.Show(Ac.Mui.Localization.GetString("messagePleaseDefineFloorTypeInConfiguration"), ConfigAppDomain.GetComponentDisplayName(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					}
				}
			}
			catch { }
		}
		#endregion

		#region menuItemPlaceFloors_ClickTask
		/*==================================================================================================================================*/
		void menuItemPlaceFloors_ClickTask(List<ElementInfoCS> selectedElements, RulesParametrsSerializationInfo ds, Dictionary<string, FloorType> floorTypesDic)
		{
			// ExecuteUpdater stays false for the whole task and is set back to true on each way
			// out. In the outer catch path, this happens through the shared tail at the end of the
			// method.
			_elementBrowser.ExecuteUpdater = false;
			List<Tuple<Element, FloorInsertionConfiguration.FloorInsertionError>> notInsertedElementsByTransaction = new List<Tuple<Element, FloorInsertionConfiguration.FloorInsertionError>>();

			// The modeless transaction is named after the menu item's text, and every path below
			// ends it through CommitModelessTransaction.
			StartTransactionForModeless(this.menuItemPlaceFloors.Text);

			try
			{
				// Rule parameters come from the default configuration in the rules file, and the
				// type parameter holds the floor type name used as the key into floorTypesDic.
				RuleParameterSet ruleParametrs = AreasInsertConfigurationForm.GetDefaultConfiguration(ds).rulesParameters;
				string floorTypeName = ruleParametrs.GetValueString(BuiltInParameter.ELEM_TYPE_PARAM);

				if (floorTypeName != null && floorTypesDic.ContainsKey(floorTypeName))
				{
					FloorCreationManager floorCreationManager = new FloorCreationManager();
					floorCreationManager.uiApp = _elementBrowser.uiApp;
					floorCreationManager.InsertionFloorType = floorTypesDic[floorTypeName];

					int allCount = selectedElements.Count;

					List<Room> rooms = new List<Room>();

					try
					{
						// Walks the selection from last to first, so rooms ends up in reverse
						// selection order. Rows that already have a floor are recorded as
						// RoomAlreadyContainsFloor and are not passed on. An exception here stops
						// the collection but keeps the rooms gathered so far.
						for (int counter = selectedElements.Count - 1; counter >= 0; counter--)
						{
							if (selectedElements[counter] != null && selectedElements[counter].Floor != null)
							{
								notInsertedElementsByTransaction.Add(new Tuple<Element, FloorInsertionConfiguration.FloorInsertionError>(selectedElements[counter].Element, FloorInsertionConfiguration.FloorInsertionError.RoomAlreadyContainsFloor));
							}
							else rooms.Add(selectedElements[counter].Element as Room);
						}
					}
					catch { }

					// If every row already had a floor, the transaction is ended with the same
					// argument used on the failure paths. The report of skipped rooms is shown
					// without refreshing the grid.
					if (rooms.Count > 0)
					{
						ProgressUtilities.ShowProgress(Ac.Mui.Localization.GetString("messageInsertingFloors"), true, false);
						ProgressUtilities.SetStatus(Ac.Mui.Localization.GetString("messagePreparingData"));

						ElementSet successfullInsertedElements = new ElementSet();

						// CreateFloors fills successfullInsertedElements and appends its own
						// failures to the same list that holds the skipped rooms, so one report
						// covers both.
						floorCreationManager.CreateFloors(rooms, ruleParametrs, ref successfullInsertedElements, ref notInsertedElementsByTransaction);

						ProgressUtilities.Hide(true);

						// allCount includes the rows skipped for already having a floor. Example:
						// 5 selected rows, 2 with floors and 3 floors created, formats the message
						// with 3 and 5.
						MessageBox.Show(string.Format(Ac.Mui.Localization.GetString("messageInsertedFloors"), successfullInsertedElements.Size, allCount), ConfigAppDomain.GetComponentName(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

						// False here, against true on every failure path, marks this as the path
						// that keeps the created floors.
						CommitModelessTransaction(false);
					}
					else
					{
						ProgressUtilities.Hide(true);

						CommitModelessTransaction(true);

						_elementBrowser.ExecuteUpdater = true;

						NotInsertedElementsViewer.ShowNotInsertedElementsReport(this._elementBrowser.uiApp, notInsertedElementsByTransaction);

						return;
					}
				}
				else
				{
					// Reached when the configured type name is null or matches no floor type in
					// the document. The transaction is ended as a failure and a message is shown,
					// with no refresh and no report.
					ProgressUtilities.Hide(true);

					CommitModelessTransaction(true);

					_elementBrowser.ExecuteUpdater = true;

					MessageBox.Show(Ac.Mui.Localization.GetString("messagePleaseDefineFloorTypeInConfiguration"), ConfigAppDomain.GetComponentDisplayName(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					return;
				}
			}
			catch
			{
				// After a failure, control falls through to the shared tail below. The grid is
				// still refreshed and any entries already collected are reported.
				ProgressUtilities.Hide(true);

				CommitModelessTransaction(true);
			}

			// Hide runs again here even when the success path already hid the progress.
			ProgressUtilities.Hide(true);

			_elementBrowser.RefreshDataHEAVY(preserveColumnsConfigurationForGrid: true, executeUpdater: true);

			_elementBrowser.ExecuteUpdater = true;

			NotInsertedElementsViewer.ShowNotInsertedElementsReport(this._elementBrowser.uiApp, notInsertedElementsByTransaction);
		}
		#endregion

		#region menuItemUpdateFloorGeometry_Click
		/*==================================================================================================================================*/
		void menuItemUpdateFloorGeometry_Click(object sender, EventArgs e)
		{
			// Needs no rules file, because each floor is rebuilt from the insertion data stored on
			// it and keeps its own floor type. Unlike the other handlers, this one has no
			// try/catch.
			List<ElementInfoCS> selectedElements = _elementBrowser.GetSelectedElementInfoCSList();
			if (selectedElements != null && selectedElements.Count > 0)
			{
				TaskExecutor.ExecuteTaskModalOrModless(() => menuItemUpdateFloorGeometry_ClickTask(selectedElements), "");
			}
		}

		#endregion

		#region menuItemUpdateFloorGeometry_ClickTask
		/*==================================================================================================================================*/
		void menuItemUpdateFloorGeometry_ClickTask(List<ElementInfoCS> selectedElements)
		{
			_elementBrowser.ExecuteUpdater = false;
			List<Tuple<Element, FloorInsertionConfiguration.FloorInsertionError>> notInsertedElementsByTransaction = new List<Tuple<Element, FloorInsertionConfiguration.FloorInsertionError>>();

			StartTransactionForModeless(this.menuItemUpdateFloorGeometry.Text);

			try
			{
				FloorCreationManager floorCreationManager = new FloorCreationManager();
				floorCreationManager.uiApp = _elementBrowser.uiApp;

				int allCount = selectedElements.Count;
				// count starts at 1, so the first room shows as "1/N". Rows without a floor still
				// advance the counter.
				int count = 1;

				ProgressUtilities.ShowProgress(Ac.Mui.Localization.GetString("messageInsertingFloors"), true, false);
				ProgressUtilities.SetStatus(Ac.Mui.Localization.GetString("messagePreparingData"));

				ProgressUtilities.AllowProgressChange = false;
				ProgressUtilities.InitCounter(allCount, true);

				foreach (var info in selectedElements)
				{
					ProgressUtilities.IncrementProgressCounter(true);
					ProgressUtilities.SetComment(string.Format("{0}/{1}", count, allCount), true);
					count += 1;

					// Rows without a floor are skipped and leave no report entry.
					if (info.Floor != null)
					{
						// Each room gets its own subtransaction. The new floor is created and the
						// old one deleted inside it, and it is committed only when exactly one
						// floor was created. Otherwise it is still Started at the check below and
						// is rolled back, which undoes any partial creation.
						SubTransaction subTransaction = new SubTransaction(this._elementBrowser.uiApp.ActiveUIDocument.Document);
						subTransaction.Start();

						try
						{
							// Rebuilding happens only when the floor carries stored data with at
							// least one rule parameter. A floor without such data is left
							// unchanged.
							SmartFloorsInsertionData insertionData = SmartFloorsInsertionData.GetInfoFromElement(info.Floor);

							if (insertionData != null && insertionData.ParameterSet != null && insertionData.ParameterSet.RuleParameters != null && insertionData.ParameterSet.RuleParameters.Count > 0)
							{
								Floor oldFloor = info.Floor;

								if (oldFloor != null)
								{
									floorCreationManager.InsertionFloorType = oldFloor.FloorType;

									ElementSet successfullInsertedElements = new ElementSet();

									floorCreationManager.CreateFloors(new List<Room>() { info.Element as Room },
																		insertionData.ParameterSet,
																		ref successfullInsertedElements,
																		ref notInsertedElementsByTransaction);

									if (successfullInsertedElements != null && successfullInsertedElements.Size == 1)
									{
										DocumentUtils.DeleteElement(oldFloor);

										subTransaction.Commit();
									}

								}
							}
						}
						catch { }

						// Covers the case where no commit happened, whether from zero or several
						// created floors, missing data or a swallowed exception, so that the outer
						// transaction is not left with an open subtransaction.
						if (subTransaction != null && subTransaction.GetStatus() == TransactionStatus.Started)
						{
							subTransaction.RollBack();
						}
					}

				}

				ProgressUtilities.Hide(true);

				// The outer transaction is kept even if some rooms failed, because failed rooms
				// were already rolled back on their own.
				CommitModelessTransaction(false);
			}
			catch
			{
				ProgressUtilities.Hide(true);

				CommitModelessTransaction(true);
			}

			_elementBrowser.RefreshDataHEAVY(preserveColumnsConfigurationForGrid: true, executeUpdater: true);

			_elementBrowser.ExecuteUpdater = true;

			NotInsertedElementsViewer.ShowNotInsertedElementsReport(this._elementBrowser.uiApp, notInsertedElementsByTransaction);
		}
		#endregion

		#region menuItemUpdateFloorByCurrentConfiguration_Click
		/*==================================================================================================================================*/
		void menuItemUpdateFloorByCurrentConfiguration_Click(object sender, EventArgs e)
		{
			try
			{
				List<ElementInfoCS> selectedElements = _elementBrowser.GetSelectedElementInfoCSList();

				if (selectedElements != null && selectedElements.Count > 0)
				{
					var ds = (RulesParametrsSerializationInfo)ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), FloorInsertionConfiguration.FileNameForRules, true);

					if (ds != null)
					{
						Dictionary<string, FloorType> floorTypesDic = FloorUtils.GetFloorTypesDictionary(_elementBrowser.uiApp.ActiveUIDocument.Document);

						if (floorTypesDic != null && floorTypesDic.Count > 0)
						{
							TaskExecutor.ExecuteTaskModalOrModless(() => menuItemUpdateFloorByCurrentConfiguration_ClickTask(selectedElements, ds, floorTypesDic), "");
						}
					}
					else
					{
						MessageBox.Show(Ac.Mui.Localization.GetString("messagePleaseDefineFloorTypeInConfiguration"), ConfigAppDomain.GetComponentDisplayName(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					}
				}
			}
			catch { }
		}
		#endregion

		#region menuItemUpdateFloorByCurrentConfiguration_ClickTask
		/*==================================================================================================================================*/
		void menuItemUpdateFloorByCurrentConfiguration_ClickTask(List<ElementInfoCS> selectedElements, RulesParametrsSerializationInfo ds, Dictionary<string, FloorType> floorTypesDic)
		{
			// Rebuilds every selected floor from the current default configuration, with no check
			// for differences. The configured floor type replaces each old floor's type.
			_elementBrowser.ExecuteUpdater = false;
			List<Tuple<Element, FloorInsertionConfiguration.FloorInsertionError>> notInsertedElementsByTransaction = new List<Tuple<Element, FloorInsertionConfiguration.FloorInsertionError>>();

			StartTransactionForModeless(this.menuItemUpdateFloorByCurrentConfiguration.Text);

			try
			{
				RuleParameterSet ruleParametrs = AreasInsertConfigurationForm.GetDefaultConfiguration(ds).rulesParameters;
				string floorTypeName = ruleParametrs.GetValueString(BuiltInParameter.ELEM_TYPE_PARAM);

				// The progress window opens before the floor type is checked, which is why the
				// else branch hides it again.
				ProgressUtilities.ShowProgress(Ac.Mui.Localization.GetString("messageInsertingFloors"), true, false);
				ProgressUtilities.SetStatus(Ac.Mui.Localization.GetString("messagePreparingData"));
				ProgressUtilities.AllowProgressChange = false;

				FloorCreationManager floorCreationManager = new FloorCreationManager();
				floorCreationManager.uiApp = _elementBrowser.uiApp;

				// The lookup and type selection happen once, before the loop, so every room uses
				// the same floor type and rule parameters.
				if (floorTypeName != null && floorTypesDic.ContainsKey(floorTypeName))
				{
					floorCreationManager.InsertionFloorType = floorTypesDic[floorTypeName];

					int allCount = selectedElements.Count;
					int count = 1;

					ProgressUtilities.InitCounter(allCount, true);

					foreach (ElementInfoCS info in selectedElements)
					{
						ProgressUtilities.IncrementProgressCounter(true);
						ProgressUtilities.SetComment(string.Format("{0}/{1}", count, allCount), true);
						count += 1;

						// As in the geometry update, the old floor is deleted only when exactly
						// one replacement was created. In every other case the subtransaction is
						// rolled back below.
						if (info.Floor != null)
						{
							SubTransaction subTransaction = new SubTransaction(this._elementBrowser.uiApp.ActiveUIDocument.Document);
							subTransaction.Start();

							try
							{
								Floor oldFloor = info.Floor;

								if (oldFloor != null)
								{
									ElementSet successfullInsertedElements = new ElementSet();

									floorCreationManager.CreateFloors(new List<Room>() { info.Element as Room },
																		ruleParametrs,
																		ref successfullInsertedElements,
																		ref notInsertedElementsByTransaction);

									if (successfullInsertedElements != null && successfullInsertedElements.Size == 1)
									{
										DocumentUtils.DeleteElement(oldFloor);

										subTransaction.Commit();
									}
								}
							}
							catch { }

							if (subTransaction != null && subTransaction.GetStatus() == TransactionStatus.Started)
							{
								subTransaction.RollBack();
							}
						}
					}

					ProgressUtilities.Hide(true);

					// The outer transaction is kept after the loop, and per-room failures show up
					// only in the report.
					CommitModelessTransaction(false);
				}
				else
				{
					// This branch handles a missing or unknown floor type. It rolls back the empty
					// transaction and returns before refresh or report.
					ProgressUtilities.Hide(true);

					CommitModelessTransaction(true);

					_elementBrowser.ExecuteUpdater = true;

					MessageBox.Show(Ac.Mui.Localization.GetString("messagePleaseDefineFloorTypeInConfiguration"), ConfigAppDomain.GetComponentDisplayName(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					return;
				}
			}
			catch
			{
				ProgressUtilities.Hide(true);

				CommitModelessTransaction(true);
			}

			// The grid is refreshed with the updater running before ExecuteUpdater is turned back
			// on and the report of failed rooms is shown.
			_elementBrowser.RefreshDataHEAVY(preserveColumnsConfigurationForGrid: true, executeUpdater: true);

			_elementBrowser.ExecuteUpdater = true;

			NotInsertedElementsViewer.ShowNotInsertedElementsReport(this._elementBrowser.uiApp, notInsertedElementsByTransaction);
		}
		#endregion
	}
}
