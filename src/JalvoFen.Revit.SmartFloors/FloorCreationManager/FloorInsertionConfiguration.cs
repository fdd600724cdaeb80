/*
 * Keeps named presets of floor creation settings and places floors in rooms from the chosen
 * preset. Presets live in an XML file per UI language, with lengths in internal units. Every read
 * of that file is followed by ConvertValuesFromApi, and every write of edited presets is preceded
 * by ConvertValuesToApi, so presets are handled in display units in memory. Loading a preset also
 * rebuilds the floor type choices from the active document. Checkboxes in the grid's value column
 * lock and unlock dependent rows as they change. The place-floor button converts a copy of the
 * active preset and hands it, with the rooms, to FloorCreationManager. Rooms that got no floor are
 * listed in a modeless window that Revit's Idling event opens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using JalvoFen.Revit.RAS.Forms;
using JalvoFen.Revit.Extentions.Utilities;
using JalvoFen.Revit.SmartFloors.Persistance;
using JalvoFen.Utilities.Extensions;
using AppDomainUtils = JalvoFen.Utilities.AppDomainUtils;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;
using Color = System.Drawing.Color;
using ComboBox = System.Windows.Forms.ComboBox;
using RuleParameter = JalvoFen.Revit.RAS.Classes.Area.RuleParameter;
using Ac.Mui;
using JalvoFen.Revit.RAS.Classes.Area;
using JalvoFen.Utilities;
using JalvoFen.ElementUtils;
using JalvoFen.Revit.Extentions.Common.Forms;
using JalvoFen.Revit.UnitUtilities;
using JalvoFen.Utilities.SerializationUtils;

namespace JalvoFen.Revit.SmartFloors.FloorCreationManager
{
	/// <summary>
	/// Overrides the preset handlers of AreasInsertConfigurationForm and uses its dgData,
	/// dimensionPresetComboBox, activeParameterSet and uiApp. uiApp must be set before the form is
	/// shown, because every load and save reads the active document through it.
	/// </summary>
	public class FloorInsertionConfiguration : AreasInsertConfigurationForm
	{
		/// <summary>
		/// Reasons a room gets no floor, each mapped to a localized message in
		/// ShowFormWithProblematicElements. RoomAlreadyContainsFloor is recorded in
		/// InsertFloorsByRoomBoundaries, and the same list is passed by reference to CreateFloors.
		/// </summary>
		public enum FloorInsertionError { RoomWithSepeatationLine = 0, FloorProfileNotClosed = 1, LevelNotFound = 2, RoomAlreadyContainsFloor = 3 }

		#region public
		/// <summary>
		/// Static, so the language is read once, when the type is first used. Each language gets
		/// its own preset file, and the default preset's name is localized as well.
		/// </summary>
		public static string FileNameForRules = "FloorRuleList_" + Localization.Language + ".xml";

		#region desinger variables
		/// <summary>
		/// Floor types of the active document by name. The field is replaced on each preset load,
		/// so a reference taken earlier no longer follows it.
		/// </summary>
		public Dictionary<string, FloorType> FloorTypes => _floorTypes;
		#endregion
		#endregion

		#region private
		/// <summary>
		/// Ids that identify each rule entry in a preset. They are matched by value in switches and
		/// lookups, so the same values must be used wherever presets are read or written.
		/// </summary>
		internal const BuiltInParameter FloorBoundaryExteriorWallOffsetParameter = (BuiltInParameter)(-1018270);
		internal const BuiltInParameter ExteriorWallCenterlineParameter = (BuiltInParameter)(-1006430);
		internal const BuiltInParameter FloorBoundaryInteriorWallOffsetParameter = (BuiltInParameter)(-1012403);
		internal const BuiltInParameter InteriorWallCenterlineParameter = (BuiltInParameter)(-1006434);
		internal const BuiltInParameter IncludeOpeningsParameter = (BuiltInParameter)(-1001301);
		private const BuiltInParameter IncludeMassCalculationParameter = (BuiltInParameter)(-1001713);
		private const BuiltInParameter FloorTypeParameter = (BuiltInParameter)(-1002050);
		internal const BuiltInParameter FloorOffsetParameter = (BuiltInParameter)(-1001951);
		private const BuiltInParameter FamilyAndTypeLabelParameter = (BuiltInParameter)(-1002003);
		private const BuiltInParameter ElementIdLabelParameter = (BuiltInParameter)(-1002100);

		/// <summary>
		/// Keys are floor type names; the floor type rule entry stores the same name as both key
		/// and shown value.
		/// </summary>
		private Dictionary<string, FloorType> _floorTypes = new Dictionary<string, FloorType>();
		/// <summary>
		/// Reentrancy flags. _dataSourceAdded and _updateAfterSaveAs decide whether combo box
		/// rebinding loads a preset. _setSelected suppresses loading during the initial load. The
		/// two _doNothing flags stop CellValueChanged from rerunning the row-locking logic while
		/// that logic is itself setting checkbox values.
		/// </summary>
		private bool _dataSourceAdded = false, _setSelected = true, _updateAfterSaveAs = false, _doNothingWallCenterLine = false, _doNothingOpeningCenterLine = false;
		/// <summary>
		/// Set by ShowForm and cleared by the Idling handler once the problem list is shown. A
		/// later idle with the list hidden therefore means the user closed it.
		/// </summary>
		private bool CanShowForm;
		/// <summary>
		/// Application whose Idling event shows the problem list; it must be assigned before
		/// ShowForm subscribes to it.
		/// </summary>
		internal UIApplication revitApp;
        private FormShowData _formProblematicElements;
        #endregion

        #region constructor
        /// <summary>
        /// Points the shared preset file name at this dialog's file before anything is loaded. The
        /// Shown handler loads presets, so a form built with this constructor needs uiApp set
        /// before it is shown.
        /// </summary>
        public FloorInsertionConfiguration()
		{
			PreselectedRulesXML.xmlFileName = FileNameForRules;
			this.Shown += FloorInsertionConfiguration_Shown;
			this.Height += 20;
			SetTranslations();
		}

		/// <summary>
		/// Loads presets at once and again on Shown; the second load rereads the file and reselects
		/// the default preset.
		/// </summary>
		public FloorInsertionConfiguration(UIApplication uiApp) : this()
		{
			this.uiApp = uiApp;
			InitializeConfigurations();
		}

		#endregion


		#region void methods
		private void SetTranslations()
		{
			Localization.SetControlsText(this);
		}
		
		private void FloorInsertionConfiguration_Shown(object sender, EventArgs e)
		{
			InitializeConfigurations();
		}

		/// <summary>
		/// Repurposes the base dialog's default button as the place-floor command, handled by
		/// buttonDefault_Click.
		/// </summary>
		public override void AreasInsertConfigurationForm_Load(object sender, EventArgs e)
		{
            SetPosition();
			buttonDefault.Text = Localization.GetString("commandPlaceFloor");
			buttonDefault.Visible = true;
			// Here the closing button keeps the preset and closes; it makes no areas.
			buttonInsertArea.Text = Localization.GetString("buttonOk");
		}

		/// <summary>
		/// Reads the preset file, or first writes one holding only the default preset when it
		/// cannot be read. It converts stored lengths to display units, refreshes captions and
		/// floor type choices, and selects the default preset without a second load through the
		/// combo box. With no floor types in the document nothing is loaded, and only a warning
		/// appears.
		/// </summary>
		private void InitializeConfigurations()
		{
			RulesParametrsSerializationInfo rulesSerializationInfo = (RulesParametrsSerializationInfo)AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName);
			if(rulesSerializationInfo == null)
			{
				// Writes the default file and then rereads it, so the same conversion path applies
				// as for a file that already existed.
				InitializeDefaultConfigurationForFloors();
                rulesSerializationInfo = (RulesParametrsSerializationInfo)AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName);
			}

            ConvertValuesFromApi(ref rulesSerializationInfo, uiApp.ActiveUIDocument.Document);

            if (rulesSerializationInfo != null)
			{
                CorrectDisplayNames(rulesSerializationInfo);

                if (ClearIfNotExistAndAddNewFloorTypesKeyValuePairToFloorTypeParameter(rulesSerializationInfo))
				{
					// GetDefaultConfiguration is expected to return the entry named by
					// defaultRuleName. If it is null, the file is rewritten with the default
					// preset and loaded again.
					RulesPaerametersSerializationEntity defaultConfiguration = GetDefaultConfiguration(rulesSerializationInfo);
					if(defaultConfiguration == null)
					{
						InitializeDefaultConfigurationForFloors();
						InitializeConfigurations();
						return;
                    }

					if(rulesSerializationInfo != null)
					{
						SetActiveConfiguration(defaultConfiguration);
						SetGridMultilanguage();

						// Shares the preset's parameter set, so later edits to activeParameterSet
						// change this entry; they stay in memory only until a save.
						activeParameterSet = defaultConfiguration.rulesParameters;

						// With _setSelected false, the SelectedItem assignment inside
						// RefreshComboBoxItems does not reload the preset from the file; the
						// configuration was just applied above.
						_setSelected = false;
						RefreshComboBoxItems(rulesSerializationInfo, defaultConfiguration.name);
						_setSelected = true;
					}

					// The handler is attached only when floor types exist, so the value column is
					// validated only for a usable preset; once, though this runs again on Shown.
					dgData.CellValidating -= dgData_CellValidating;
					dgData.CellValidating += dgData_CellValidating;
				}
				else
				{
					ProgressUtilities.Hide();
					MessageBox.Show(Localization.GetString("messageNoFloorTypes"), AppDomainUtils.ConfigAppDomain.GetComponentDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

        /// <summary>
        /// Replaces stored captions with the current language's strings, matched by parameter Id.
        /// Entries with other Ids keep their caption, and an exception leaves the remaining
        /// captions unchanged.
        /// </summary>
        private void CorrectDisplayNames(RulesParametrsSerializationInfo ds)
        {
            try
            {
                if (ds != null && !CollectionUtils.IsNullOrEmptyIList(ds.rules))
                {
                    foreach (RulesPaerametersSerializationEntity rule in (IList<RulesPaerametersSerializationEntity>)ds.rules)
                    {
                        foreach (var p in rule.rulesParameters.RuleParameters)
                        {
                            switch (p.Id)
                            {
                                case FloorBoundaryExteriorWallOffsetParameter:
                                    p.Caption = Localization.GetString("labelFloorBoundaryExteriorWallOffset");
                                    break;
                                case ExteriorWallCenterlineParameter:
                                    p.Caption = Localization.GetString("labelExteriorWallCenterline");
                                    break;
                                case FloorBoundaryInteriorWallOffsetParameter:
                                    p.Caption = Localization.GetString("labelFloorBoundaryInteriorWallOffset");
                                    break;
                                case InteriorWallCenterlineParameter:
                                    p.Caption = Localization.GetString("labelInteriorWallCenterline");
                                    break;
                                case IncludeOpeningsParameter:
                                    p.Caption = Localization.GetString("labelIncludeOpenings");
                                    break;
                                case IncludeMassCalculationParameter:
                                    p.Caption = Localization.GetString("labelIncludeMassCalculation");
                                    break;
                                case FloorTypeParameter:
                                    p.Caption = Localization.GetString("labelFloorType");
                                    break;
                                case FloorOffsetParameter:
                                    p.Caption = Localization.GetString("labelFloorOffset");
                                    break;
                            }
                        }
                    }
                }
            }
            catch { }
        }

		/// <summary>
		/// Rebinds the preset list sorted by name and selects configurationName; for example, names
		/// C, A, B bind as A, B, C. Assigning DataSource may raise SelectedIndexChanged while
		/// _dataSourceAdded is true, which loads nothing unless _updateAfterSaveAs is set. The
		/// SelectedItem assignment runs with the flag false, so it loads the preset whenever
		/// _setSelected is true.
		/// </summary>
		public override void RefreshComboBoxItems(RulesParametrsSerializationInfo allRules, string configurationName)
		{
			IList<string> dataSource = new List<string>();
			foreach (var item in allRules.rules)
				dataSource.Add(item.name);
			dataSource = dataSource.OrderBy(x => x).ToList();
			_dataSourceAdded = true;
			this.dimensionPresetComboBox.DataSource = dataSource;
			_dataSourceAdded = false;
			this.dimensionPresetComboBox.SelectedItem = configurationName;
		}
		
		/// <summary>
		/// Turns the three length entries from internal units into display-unit strings, in place.
		/// The helper's rounding is used unless it gives zero while the three-decimal conversion
		/// does not. Example: helper 0 and three-decimal 0.004 store 0.004; both 0 store 0. Other
		/// entries, and null or empty preset sets, are left alone.
		/// </summary>
		public static void ConvertValuesFromApi(ref RulesParametrsSerializationInfo ds, Document doc)
		{
			if(ds != null && ds.rules != null && ds.rules.Count > 0)
			{
				foreach(var rule in ds.rules)
				{
					if(rule != null && rule.rulesParameters != null && rule.rulesParameters.RuleParameters != null && rule.rulesParameters.RuleParameters.Count > 0)
					{
						foreach(var p in rule.rulesParameters.RuleParameters)
						{
							if(p.Id == FloorBoundaryExteriorWallOffsetParameter || p.Id == FloorBoundaryInteriorWallOffsetParameter || p.Id == FloorOffsetParameter)
							{
								double valueApi = rule.rulesParameters.GetValueDouble(p.Id);
								double result1 = Math.Round(UnitsFromApiConversionExtensionMethods.Document_Length_DUT_FromApi(valueApi, doc, -1), 3);
								double result2 = MyUnit.CovertFromApiWithRoundingLengthOnly(valueApi, doc);
								if (Math.Abs(result1) > 0.0001 && DoubleUtilities.IsDoublesEqual(result2, 0))
								{
									result2 = result1;
								}

								p.ValueString = result2.ToString();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Converts each length entry's display value, read by Id, to internal units and stores it
		/// as the entry's string, in place. Running it twice on the same object therefore converts
		/// twice.
		/// </summary>
		public static void ConvertValuesToApi(ref RulesParametrsSerializationInfo ds, Document doc)
		{
			if(ds != null && ds.rules != null && ds.rules.Count > 0)
			{
				foreach(var rule in ds.rules)
				{
					if(rule != null && rule.rulesParameters != null && rule.rulesParameters.RuleParameters != null && rule.rulesParameters.RuleParameters.Count > 0)
					{
						foreach (var p in rule.rulesParameters.RuleParameters)
						{
							if (p.Id == FloorBoundaryExteriorWallOffsetParameter || p.Id == FloorBoundaryInteriorWallOffsetParameter || p.Id == FloorOffsetParameter)
							{
								double value = rule.rulesParameters.GetValueDouble(p.Id);
								p.ValueString = value.Document_Length_DUT_ToApi(doc).ToString();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds _floorTypes from the active document, then aligns the floor type entry of every
		/// preset with it. Returns false, changing no preset, when the document has no floor types.
		/// Changes are made in memory and reach the file only with a later save.
		/// </summary>
		public bool ClearIfNotExistAndAddNewFloorTypesKeyValuePairToFloorTypeParameter(RulesParametrsSerializationInfo ds)
		{
			
			_floorTypes = FloorUtils.GetFloorTypesDictionary(uiApp.ActiveUIDocument.Document);

			if(_floorTypes != null && _floorTypes.Count > 0)
			{
				foreach(var rule in ds.rules)
				{
					foreach(var p in rule.rulesParameters.RuleParameters)
					{
						if(p.Id == FloorTypeParameter)
						{
							ClearNotExistingFloorTypes(p);
							AddMissingFloorTypes(p);
						}
					}
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Adds each document floor type the entry lacks, using its name as both key and shown
		/// value.
		/// </summary>
		private void AddMissingFloorTypes(RuleParameter p)
		{
			foreach(var floorType in _floorTypes)
			{
				if(!p.ContainsKey(floorType.Key))
				{
					p.AddKeyValue(floorType.Key, floorType.Key);
				}
			}
		}

		/// <summary>
		/// Drops choices whose floor type is no longer in the document, and clears the selected
		/// value if it was one of them. Removals are collected first because the list cannot change
		/// while it is enumerated. Example: choices A and B, value B, document types A and C: B is
		/// removed and the value emptied, then AddMissingFloorTypes adds C.
		/// </summary>
		private void ClearNotExistingFloorTypes(RuleParameter p)
		{
			if(p.KeyValues != null && p.KeyValues.Count > 0)
			{
				List<global::JalvoFen.ElementExtentions.StorageClasses.KeyValue> kvToRemove = new List<global::JalvoFen.ElementExtentions.StorageClasses.KeyValue>();
				bool clearValue = false;
				foreach(var k in p.KeyValues)
				{
					if(!_floorTypes.ContainsKey(k.Key))
					{
						if(!string.IsNullOrWhiteSpace(p.ValueString) && p.ValueString == k.Key)
						{
							clearValue = true;
						}
						kvToRemove.Add(k);
					}
				}

				if(kvToRemove != null && kvToRemove.Count > 0)
				{
					foreach(var kv in kvToRemove)
					{
						p.KeyValues.Remove(kv);
					}
					
					if(clearValue)
					{
						p.ValueString = string.Empty;
					}
				}
			}
		}

		/// <summary>
		/// Delete and Rename follow every selection. The preset is reloaded only for user-driven
		/// changes, or for the rebind that follows Save As. The flags set around each DataSource
		/// assignment decide which of these applies.
		/// </summary>
		public override void dimensionPresetComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(dimensionPresetComboBox.Text))
			{
				// The localized default preset name disables both Delete and Rename; a blank entry
				// leaves the buttons as they were.
				buttonDelete.Enabled = dimensionPresetComboBox.Text != Localization.GetString("globalCaptionDefaultConfiguration");
				buttonRename.Enabled = buttonDelete.Enabled;
			}
			// A user pick has _dataSourceAdded false and _setSelected true, so it loads. The
			// DataSource assignment in RefreshComboBoxItems has _dataSourceAdded true, so it loads
			// only while Save As sets _updateAfterSaveAs.
			if((!_dataSourceAdded && _setSelected) || (_dataSourceAdded && _updateAfterSaveAs))
			{
				ComboBox presetComboBox = (ComboBox)sender;
				// The preset is read from the file, so unsaved grid edits to the previous preset
				// are dropped when another one is selected.
				RulesParametrsSerializationInfo rulesSerializationInfo = (RulesParametrsSerializationInfo)AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName);

                ConvertValuesFromApi(ref rulesSerializationInfo, uiApp.ActiveUIDocument.Document);

				if (rulesSerializationInfo != null && ClearIfNotExistAndAddNewFloorTypesKeyValuePairToFloorTypeParameter(rulesSerializationInfo))
				{
					string activeConfigurationName = (string)presetComboBox.SelectedItem;
					if (!string.IsNullOrEmpty(activeConfigurationName))
					{
						// The selected name must exist in the file, as the result is used without
						// a null check.
						var activeConfiguration = GetConfiguration(rulesSerializationInfo, activeConfigurationName);
						SetActiveConfiguration(activeConfiguration);
						this.activeParameterSet = activeConfiguration.rulesParameters;
					}
				}
			}
		}

		/// <summary>
		/// Overwrites the preset file with a single preset: the default settings under the
		/// localized default name, which is also recorded as the default preset.
		/// </summary>
		public static void InitializeDefaultConfigurationForFloors()
		{
			RuleParameterSet ruleParameterSet = InitializeDefaultSettings();
			RulesParametrsSerializationInfo rulesSerializationInfo = new RulesParametrsSerializationInfo();
			RulesPaerametersSerializationEntity ruleSerializationEntity = new RulesPaerametersSerializationEntity();
			ruleSerializationEntity.rulesParameters = ruleParameterSet;
			ruleSerializationEntity.name = Localization.GetString("globalCaptionDefaultConfiguration");
			rulesSerializationInfo.rules.Add(ruleSerializationEntity);
			rulesSerializationInfo.defaultRuleName = Localization.GetString("globalCaptionDefaultConfiguration");
			AppDomainUtils.ApplicationData.SerializeXml(rulesSerializationInfo, PreselectedRulesXML.xmlFileName);
		}

		/// <summary>
		/// The row indices used by the grid handlers match this entry order: 0 exterior offset, 1
		/// exterior centerline, 2 interior offset, 3 interior centerline, 4 openings, 5 mass
		/// calculation, 6 floor type, 7 floor offset. Defaults are zero lengths, centerlines off,
		/// openings and mass calculation on.
		/// </summary>
		private static RuleParameterSet InitializeDefaultSettings()
		{
			//Creates the settings to show at first on..
			RuleParameterSet ruleParameterSet = new RuleParameterSet();

			ruleParameterSet.CaptionWidth = 160;
			ruleParameterSet.RuleParameters = new List<RuleParameter>();

			//Floor boundary exterior wall offset
			RuleParameter floorBoundaryExteriorWallOffset = new RuleParameter();
			floorBoundaryExteriorWallOffset.Id = FloorBoundaryExteriorWallOffsetParameter;
			floorBoundaryExteriorWallOffset.Caption = Localization.GetString("labelFloorBoundaryExteriorWallOffset");
			floorBoundaryExteriorWallOffset.ValueString = Convert.ToString(Convert.ToDouble(0));
			floorBoundaryExteriorWallOffset.SetDataType(typeof(double));
			ruleParameterSet.RuleParameters.Add(floorBoundaryExteriorWallOffset);

			//Exterior wall centerline
			RuleParameter exteriorWallCenterline = new RuleParameter();
			exteriorWallCenterline.Id = ExteriorWallCenterlineParameter;
			exteriorWallCenterline.Caption = Localization.GetString("labelExteriorWallCenterline");
			exteriorWallCenterline.ValueString = Convert.ToString(false);
			exteriorWallCenterline.SetDataType(typeof(bool));
			ruleParameterSet.RuleParameters.Add(exteriorWallCenterline);

			//Floor boundary interior wall offset
			RuleParameter floorBoundaryInteriorWallOffset = new RuleParameter();
			floorBoundaryInteriorWallOffset.Id = FloorBoundaryInteriorWallOffsetParameter;
			floorBoundaryInteriorWallOffset.Caption = Localization.GetString("labelFloorBoundaryInteriorWallOffset");
			floorBoundaryInteriorWallOffset.ValueString = Convert.ToString(Convert.ToDouble(0));
			floorBoundaryInteriorWallOffset.SetDataType(typeof(double));
			ruleParameterSet.RuleParameters.Add(floorBoundaryInteriorWallOffset);
			
			//Interior wall centerline
			RuleParameter interiorWallCenterline = new RuleParameter();
			interiorWallCenterline.Id = InteriorWallCenterlineParameter;
			interiorWallCenterline.Caption = Localization.GetString("labelInteriorWallCenterline");
			interiorWallCenterline.ValueString = Convert.ToString(false);
			interiorWallCenterline.SetDataType(typeof(bool));
			ruleParameterSet.RuleParameters.Add(interiorWallCenterline);
			
			//Include Openings
			RuleParameter includeOpenings = new RuleParameter();
			includeOpenings.Id = IncludeOpeningsParameter;
			includeOpenings.Caption = Localization.GetString("labelIncludeOpenings");
			includeOpenings.ValueString = Convert.ToString(true);
			includeOpenings.SetDataType(typeof(bool));
			ruleParameterSet.RuleParameters.Add(includeOpenings);

			//Include Mass Calculation
			RuleParameter includeMassCalculation = new RuleParameter();
			includeMassCalculation.Id = IncludeMassCalculationParameter;
			includeMassCalculation.Caption = Localization.GetString("labelIncludeMassCalculation");
			includeMassCalculation.ValueString = Convert.ToString(true);
			includeMassCalculation.SetDataType(typeof(bool));
			ruleParameterSet.RuleParameters.Add(includeMassCalculation);

			//Floor Type
			RuleParameter floorType = new RuleParameter();
			floorType.Id = FloorTypeParameter;
			floorType.Caption = Localization.GetString("labelFloorType");
			floorType.SetDataType(typeof(string));
			ruleParameterSet.RuleParameters.Add(floorType);

			//Floor Offset
			RuleParameter floorOffset = new RuleParameter();
			floorOffset.Id = FloorOffsetParameter;
			floorOffset.Caption = Localization.GetString("labelFloorOffset");
			floorOffset.ValueString = Convert.ToString(Convert.ToDouble(0));
			floorOffset.SetDataType(typeof(double));
			ruleParameterSet.RuleParameters.Add(floorOffset);



			return ruleParameterSet;
		}
		#endregion

		#region override methods
		/// <summary>
		/// Reapplies the row locks from the current checkbox values: row 1 or 3 checked runs the
		/// centerline logic, neither runs the openings logic. A cell that is not a checkbox cell
		/// makes the cast yield null and throw; the exception is ignored, but the grid is still
		/// refreshed.
		/// </summary>
		public override void DisableFields()
		{
			try
			{
				bool interior = Convert.ToBoolean((dgData[4, 1] as DataGridViewCheckBoxCell).Value);
				bool exterior = Convert.ToBoolean((dgData[4, 3] as DataGridViewCheckBoxCell).Value);
				if (interior || exterior)
				{
					ManageExteriorInteriorCenterLineSelection();
				}
				else if(!interior && !exterior)
				{
					ManageOpeningCenterLineSelection();
				}
			}
			catch(Exception)
			{

			}
			dgData.Refresh();
		}

		/// <summary>
		/// Checks the three length rows of the value column, rows 0, 2 and 7, as the user leaves
		/// them. Cancelling keeps focus in the cell until a number is entered.
		/// </summary>
		public override void dgData_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (e.ColumnIndex == 4)
			{
				if (e.RowIndex == 0 || e.RowIndex == 2 || e.RowIndex == 7)
				{
					if (!ValidateMOV(e))
					{
						e.Cancel = true;
						return;
					}
					dgData.Refresh();
				}
			}
		}

		/// <summary>
		/// Parses the formatted text with the current culture. A number turns the cell white unless
		/// it is gray from being locked. Anything else turns it red, shows a message and returns
		/// false.
		/// </summary>
		public override bool ValidateMOV(DataGridViewCellValidatingEventArgs e)
		{
			bool res = false;
			try
			{
				double.Parse(e.FormattedValue.ToString());
				if (dgData[e.ColumnIndex, e.RowIndex].Style.BackColor != Color.LightGray)
				{ 
					dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.White;
				}
				return true;
			}
			catch (Exception)
			{
				
			}
			dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Red;
			string caption = AppDomainUtils.ConfigAppDomain.GetComponentName();
			string messageCaption = Localization.GetString("messageNumber");
			MessageBox.Show(messageCaption, caption, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

			if (res)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// A committed change to row 1 or 3 reruns the centerline locks, and one to row 4 reruns
		/// the openings locks, unless that logic is itself setting the value. Length rows in the
		/// value column are checked again. Exceptions are ignored.
		/// </summary>
		public override void dgData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (e.RowIndex == 1 || e.RowIndex == 3)
				{
					if(!_doNothingWallCenterLine)
					{
						ManageExteriorInteriorCenterLineSelection();
					}
				}
				else if(e.RowIndex == 4)
				{
					if(!_doNothingOpeningCenterLine)
					{
						ManageOpeningCenterLineSelection();
					}
				}
				else if (e.ColumnIndex == 4 && (e.RowIndex == 0 || e.RowIndex == 2 || e.RowIndex == 7))
				{
					if (!ValidateMOV(e))
					{
						return;
					}
				}
				dgData.Refresh();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Same check as above, but on the stored Value. A non-string value becomes null through
		/// the as cast and fails parsing, so it is marked red too.
		/// </summary>
		public override bool ValidateMOV(DataGridViewCellEventArgs e)
		{
			bool res = false;
			try
			{
				double.Parse(dgData[e.ColumnIndex, e.RowIndex].Value as string);
				if (dgData[e.ColumnIndex, e.RowIndex].Style.BackColor != Color.LightGray)
				{
					dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.White;
				}
				return true;
			}
			catch (Exception)
			{

			}
			dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Red;
			string caption = AppDomainUtils.ConfigAppDomain.GetComponentName();
			string messageCaption = Localization.GetString("messageEnterPositiveNumber");
			MessageBox.Show(messageCaption, caption, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

			if(res)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Openings checked: both centerline rows are unchecked and locked, and mass calculation is
		/// unlocked. Openings unchecked: the centerline rows are unlocked, and mass calculation is
		/// unchecked and locked. _doNothingWallCenterLine is held true while rows 1 and 3 are set,
		/// so their CellValueChanged does not run ManageExteriorInteriorCenterLineSelection.
		/// </summary>
		private void ManageOpeningCenterLineSelection()
		{
			bool use = Convert.ToBoolean((dgData[4, 4] as DataGridViewCheckBoxCell).Value);
			_doNothingWallCenterLine = true;
			if (use)
			{
				//exterior
				dgData[4, 1].Value = false;
				dgData[4, 1].ReadOnly = true;
				dgData[4, 1].Style.BackColor = Color.LightGray;
				//interior
				dgData[4, 3].Value = false;
				dgData[4, 3].ReadOnly = true;
				dgData[4, 3].Style.BackColor = Color.LightGray;
				//mass
				dgData[4, 5].ReadOnly = false;
				dgData[4, 5].Style.BackColor = Color.White;

			}
			else
			{
				//exterior
				dgData[4, 1].ReadOnly = false;
				dgData[4, 1].Style.BackColor = Color.White;
				//interior
				dgData[4, 3].ReadOnly = false;
				dgData[4, 3].Style.BackColor = Color.White;
				//mass
				dgData[4, 5].Value = false;
				dgData[4, 5].ReadOnly = true;
				dgData[4, 5].Style.BackColor = Color.LightGray;
			}
			_doNothingWallCenterLine = false;
		}

		/// <summary>
		/// Row 1 or 3 checked forces openings on and locks it. Neither checked forces openings on
		/// but editable, unlocks mass, and unchecks and locks both centerline rows, which become
		/// editable again only when openings is unchecked. Row 1 then locks offset row 0, and row 3
		/// locks offset row 2. Example: only row 3 checked locks rows 4 and 2 and leaves row 0
		/// editable.
		/// </summary>
		private void ManageExteriorInteriorCenterLineSelection()
		{
			bool interior = Convert.ToBoolean((dgData[4, 1] as DataGridViewCheckBoxCell).Value);
            bool exterior = Convert.ToBoolean((dgData[4, 3] as DataGridViewCheckBoxCell).Value);
			if (interior || exterior)
			{
				_doNothingOpeningCenterLine = true;
				//openings
				dgData[4, 4].Value = true;
				dgData[4, 4].ReadOnly = true;
				dgData[4, 4].Style.BackColor = Color.LightGray;
				_doNothingOpeningCenterLine = false;
			}

			if (!interior && !exterior)
			{
				// Both flags are held so the value changes below start no further locking from
				// CellValueChanged.
				_doNothingOpeningCenterLine = true;
                _doNothingWallCenterLine = true;
				//openings
				dgData[4, 4].Value = true;
				dgData[4, 4].ReadOnly = false;
				dgData[4, 4].Style.BackColor = Color.White;

				//exterior
				dgData[4, 1].Value = false;
				dgData[4, 1].ReadOnly = true;
				dgData[4, 1].Style.BackColor = Color.LightGray;

				//interior
				dgData[4, 3].Value = false;
				dgData[4, 3].ReadOnly = true;
				dgData[4, 3].Style.BackColor = Color.LightGray;

				//mass
				dgData[4, 5].ReadOnly = false;
				dgData[4, 5].Style.BackColor = Color.White;


				dgData.ClearSelection();
				dgData.EndEdit();
				dgData.Refresh();

				_doNothingOpeningCenterLine = false;
				_doNothingWallCenterLine = false;
			}
			if (interior)
			{
				//floor bound at exterior
				dgData[4, 0].ReadOnly = true;
				dgData[4, 0].Style.BackColor = Color.LightGray;
			}
			else
			{
				//floor bound at exterior
				dgData[4, 0].ReadOnly = false;
				dgData[4, 0].Style.BackColor = Color.White;
			}
			if (exterior)
			{
				//floor bound at interior
				dgData[4, 2].ReadOnly = true;
				dgData[4, 2].Style.BackColor = Color.LightGray;
			}
			else
			{
				//floor bound at interior
				dgData[4, 2].ReadOnly = false;
				dgData[4, 2].Style.BackColor = Color.White;
			}
		}
		
		/// <summary>
		/// Rows 1, 3 and 4 are checkbox cells and row 6 is the floor type choice. Ending the edit
		/// on the first change commits the value at once, so CellValueChanged fires without the
		/// user leaving the cell.
		/// </summary>
		public override void dgData_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			DataGridView dgv = sender as DataGridView;
			if (dgv != null)
			{
				if (dgv.SelectedCells.Count != 0)
				{
					if (dgv.SelectedCells[0].RowIndex == 6 || dgv.SelectedCells[0].RowIndex == 1 || dgv.SelectedCells[0].RowIndex == 3 || dgv.SelectedCells[0].RowIndex == 4)
					{
						dgData.EndEdit();
					}
				}
			}
		}

		public override void dgData_MouseDown(object sender, MouseEventArgs e)
		{
			dgData.ClearSelection();
		}

		public override void dgData_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// Only the floor type cell in the value column goes to the combo box helper.
				if (e.ColumnIndex == 4 && e.RowIndex == 6)
				{
					DgvUtils.DataGridViewComboBox_CellClick(sender, e);
				}
			}
			catch (Exception)
			{

			}
		}
		
		/// <summary>
		/// Reads the grid into activeParameterSet first, so unsaved edits are used when placing
		/// floors. An empty floor type stops with a message.
		/// </summary>
		public override void buttonDefault_Click(object sender, EventArgs e)
		{
			RefreshActiveParameterSet(dgData.DataSource as System.Data.DataTable);
			string floorType = this.activeParameterSet.GetValueString(FloorTypeParameter);
			if (string.IsNullOrWhiteSpace(floorType))
			{
				MessageBox.Show(Localization.GetString("messagePleaseDefineFloorType"), AppDomainUtils.ConfigAppDomain.GetComponentDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			InsertFloorsByRoomBoundaries(floorType);
		}

		/// <summary>
		/// Saves the grid into the selected preset before closing; no floors are placed.
		/// </summary>
		public override void buttonOK_Click(object sender, EventArgs e)
		{
			SaveCurrentConfigurationData();
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Uses the selected rooms, or all rooms from CollectorUtils when none are selected.
		/// Nothing is placed unless the volume calculation check passes. Rooms that already contain
		/// a floor are dropped and reported. The count shown is taken before that: with 5 rooms, 2
		/// already floored and 3 placed, the message gets 3 and 5.
		/// </summary>
		public void InsertFloorsByRoomBoundaries(string floorTypeName)
		{
			List<Room> selectedRooms = new List<Room>();
			selectedRooms = GetSelectedRooms();
			if(selectedRooms.Count == 0)
			{
				selectedRooms = GetAllRoomsInActiveView();
			}
			

			if(selectedRooms != null && selectedRooms.Count > 0)
			{
				int selectedRoomsCount = selectedRooms.Count;
				List<Tuple<Element, FloorInsertionError>> notInsertedFloorsReasons = new List<Tuple<Element, FloorInsertionError>>();
				if (selectedRooms.Count > 0 && HelperClass.CheckIfProjectVolumeCalculationSettingsAreSetToWallFinish(uiApp))
				{
					//Skip all rooms that already contain floors.
					try
					{
						// Walks backwards so RemoveAt does not shift rooms not yet checked. An
						// exception ends the pass, but placement goes on.
						for (int i = selectedRooms.Count - 1; i >= 0; i--)
						{
							if (selectedRooms[i] != null && SmartFloorsInsertionData.ContainsFloor(selectedRooms[i]))
							{
								notInsertedFloorsReasons.Add(new Tuple<Element, FloorInsertionError>(selectedRooms[i], FloorInsertionError.RoomAlreadyContainsFloor));
								selectedRooms.RemoveAt(i);
							}
						}
					}
					catch { }
					
					ProgressUtilities.ShowProgress(Localization.GetString("messageInsertingFloors"), true, true);
					ProgressUtilities.SetStatus(Localization.GetString("messagePreparingData"));

					FloorCreationManager floorCreationManager = new FloorCreationManager();
					floorCreationManager.uiApp = uiApp;
					// floorTypeName must be a key of _floorTypes as rebuilt by the last preset
					// load; an unknown name throws KeyNotFoundException.
					floorCreationManager.InsertionFloorType = this._floorTypes[floorTypeName];
					var insertedFloors = new ElementSet();
					// The grid holds display units; the floors are made, and their rules kept, in internal units.
					var apiRules = new RulesParametrsSerializationInfo();
					// The serialize and deserialize round trip makes a separate copy, so
					// converting it leaves activeParameterSet in display units for later saves.
					apiRules.rules.Add(new RulesPaerametersSerializationEntity { rulesParameters = (RuleParameterSet)Serializer.DeserializeXml(Serializer.SerializeXml(this.activeParameterSet), typeof(RuleParameterSet), false) });
					ConvertValuesToApi(ref apiRules, uiApp.ActiveUIDocument.Document);
					floorCreationManager.CreateFloors(selectedRooms, apiRules.rules[0].rulesParameters, ref insertedFloors, ref notInsertedFloorsReasons);

					ProgressUtilities.Hide(true);
					MessageBox.Show(string.Format(Localization.GetString("messageInsertedFloors"), insertedFloors.Size, selectedRoomsCount), AppDomainUtils.ConfigAppDomain.GetComponentName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}

				// Yes shows the problem list, then saves and closes. No saves and closes. Cancel
				// closes without saving. Nothing here removes floors already placed.
				if(notInsertedFloorsReasons != null && notInsertedFloorsReasons.Count > 0)
				{
					DialogResult dr = MessageBox.Show(Localization.GetString("messageProblematicElementsFound"), AppDomainUtils.ConfigAppDomain.GetComponentDisplayName(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
					if (dr == DialogResult.Yes)
					{
						// ShowForm subscribes to Idling on revitApp, so it must be set first.
						this.revitApp = uiApp;
						ShowFormWithProblematicElements(notInsertedFloorsReasons);
						SaveCurrentConfigurationData();
						DialogResult = DialogResult.OK;
						Close();
					}
					else if (dr == DialogResult.No)
					{
						SaveCurrentConfigurationData();
						DialogResult = DialogResult.OK;
						Close();
					}
					else
					{
						DialogResult = DialogResult.Cancel;
						Close();
					}
				}
			}
			else
			{
				MessageBox.Show(Localization.GetString("messageNoRooms"), AppDomainUtils.ConfigAppDomain.GetComponentDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		public override List<Room> GetAllRoomsInActiveView()
		{
			return CollectorUtils.GetSpatialElementsInDocument(uiApp.ActiveUIDocument.Document, BuiltInCategory.OST_Rooms, true).Cast<Room>().ToList();
		}
		/// <summary>
		/// Builds one row per failed room: family and type name, id, localized reason, and the
		/// element itself in a column named Element, which the selection handlers read by name.
		/// Without a family and type name, category and name are joined with a colon, or whichever
		/// is non-empty is used; for example, category Rooms with a blank name gives Rooms. A row
		/// that throws is skipped.
		/// </summary>
		internal void ShowFormWithProblematicElements(List<Tuple<Element, FloorInsertionError>> notInsertedFloorsReasons)
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();
			dataTable.Columns.Add(LabelUtils.GetLabelFor(FamilyAndTypeLabelParameter), typeof(string));
			dataTable.Columns.Add(LabelUtils.GetLabelFor(ElementIdLabelParameter), typeof(int));
			dataTable.Columns.Add(Localization.GetString("columnNameReason"), typeof(string));
			dataTable.Columns.Add("Element", typeof(Element));
			foreach (var item in notInsertedFloorsReasons)
			{
				try
				{
					var row = dataTable.NewRow();

					string familyAndTypeName = ElementInfoUtils.GetFamilyAndTypeName(item.Item1, false);
					if (string.IsNullOrWhiteSpace(familyAndTypeName))
					{
						string categoryElement = string.Empty;
						if (item.Item1.Category != null && !string.IsNullOrWhiteSpace(item.Item1.Category.Name))
						{
							categoryElement = item.Item1.Category.Name;
						}
						string elementName = string.Empty;
						if (!string.IsNullOrWhiteSpace(item.Item1.Name))
						{
							elementName = item.Item1.Name;
						}

						if (!string.IsNullOrWhiteSpace(categoryElement) && !string.IsNullOrWhiteSpace(elementName))
						{
							familyAndTypeName = categoryElement + ":" + elementName;
						}
						else
						{
							familyAndTypeName = categoryElement + elementName;
						}
					}

					row[0] = familyAndTypeName;
					row[1] = item.Item1.Id.IntOrLong();

					if (item.Item2 == FloorInsertionError.FloorProfileNotClosed)
					{
						row[2] = Localization.GetString("messageFloorProfileNotClosed");
					}
					else if (item.Item2 == FloorInsertionError.RoomWithSepeatationLine)
					{
						row[2] = Localization.GetString("messageRoomWithSeparationLine");
					}
					else if (item.Item2 == FloorInsertionError.LevelNotFound)
					{
						row[2] = Localization.GetString("messageLevelNotFound");
					}
					else if(item.Item2 == FloorInsertionError.RoomAlreadyContainsFloor)
					{
						row[2] = Localization.GetString("messageRoomAlreadyContainsFloor");
					}

					row[3] = item.Item1;
					dataTable.Rows.Add(row);

				}
				catch
				{

				}
			}

			ShowForm(dataTable);
		}

        /// <summary>
        /// Prepares the list with a Close button and a Show element button in place of OK, but does
        /// not show it. Setting CanShowForm and subscribing to Idling lets an idle cycle show it
        /// modelessly, outside this call.
        /// </summary>
        private void ShowForm(System.Data.DataTable dt)
        {
            _formProblematicElements = new FormShowData(dt.DefaultView, Localization.GetString("FormProblematicRooms"), DataGridViewSelectionMode.FullRowSelect, new bool[4] { true, true, true, false }, new int[4] { 200, 75, 200, 10 });
            _formProblematicElements.Width = 395;
            _formProblematicElements.dataGrid.MultiSelect = false;
            _formProblematicElements.buttonCancel.Text = Localization.GetString("buttonClose");
            _formProblematicElements.TableLayoutPanelOkCancel.Controls.Remove(_formProblematicElements.buttonOK);

            Button b = new Button();
			b.AutoSize = true;
			b.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			b.Location = new System.Drawing.Point(3, 3);
			b.MinimumSize = new System.Drawing.Size(80, 23);
			b.Name = "buttonShowElement";
			b.Size = new System.Drawing.Size(80, 23);
			b.TabIndex = 1;
			b.Text = Localization.GetString("buttonShowElement");
			b.UseVisualStyleBackColor = true;
			b.Click += new System.EventHandler(buttonShowElement_Click);
            


			_formProblematicElements.TableLayoutPanelOkCancel.Controls.Add(b, 0, 0);
			_formProblematicElements.dataGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dataGrid_CellDoubleClick);
			revitApp.Idling += revitApp_Idling;
			CanShowForm = true;
		}

		private void dataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			SelectAndShowProblematicElement();
		}

		private void buttonShowElement_Click(object sender, EventArgs e)
		{
			SelectAndShowProblematicElement();
		}

		/// <summary>
		/// Replaces the document selection with the elements of the selected rows and brings them
		/// into view. Rows without an element are skipped, and failures are ignored.
		/// </summary>
		private void SelectAndShowProblematicElement()
		{
			if (_formProblematicElements != null && _formProblematicElements.dataGrid != null && _formProblematicElements.dataGrid.SelectedRows != null && _formProblematicElements.dataGrid.SelectedRows.Count > 0)
			{
				SelectionUtils.ClearSelection(uiApp.ActiveUIDocument);
				try
				{
					List<ElementId> eIds = new List<ElementId>();
					List<Element> elements = new List<Element>();

					foreach (DataGridViewRow selectedRow in _formProblematicElements.dataGrid.SelectedRows)
					{
						if (selectedRow.Cells["Element"].Value is Element e)
						{
							eIds.Add(e.Id);
							elements.Add(e);
						}
					}

					SelectionUtils.SelectElementsInDocument(uiApp.ActiveUIDocument, elements, false);
					uiApp.ActiveUIDocument.ShowElements(eIds);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// The first idle with the list hidden and CanShowForm set shows the list and clears the
		/// flag. A later idle with the list hidden means it was closed, so the reference is dropped
		/// and the handler unsubscribes itself.
		/// </summary>
		private void revitApp_Idling(object sender, IdlingEventArgs e)
		{
			if (_formProblematicElements != null)
			{
				if (!_formProblematicElements.Visible)
				{
					if (CanShowForm)
					{
						CanShowForm = false;
						_formProblematicElements.Show(new FormWrapper());
					}
					else
					{
						_formProblematicElements = null;
						revitApp.Idling -= revitApp_Idling;
					}
				}
			}
		}

		private void dataGrid_SelectionChanged(object sender, EventArgs e)
		{
			if (sender is DataGridView grid)
			{
				if(grid.SelectedRows != null && grid.SelectedRows.Count > 0)
				{
					SelectionUtils.ClearSelection(uiApp.ActiveUIDocument);
					try
					{
						List<ElementId> eIds = new List<ElementId>();
						List<Element> elements = new List<Element>();

						foreach (DataGridViewRow selectedRow in grid.SelectedRows)
						{
							if (selectedRow.Cells["Element"].Value is Element element)
							{
								eIds.Add(element.Id);
								elements.Add(element);
							}
						}
						SelectionUtils.SelectElementsInDocument(uiApp.ActiveUIDocument, elements, false);
						uiApp.ActiveUIDocument.ShowElements(eIds);
					}
					catch
					{
					}
				}
				
			}
		}

		/// <summary>
		/// Adds the grid as a new preset under a typed name; an empty name, or one already used,
		/// stops with nothing written. If the file could not be read, a new file holding only this
		/// preset is written. The list is then reread and rebound to select the new preset.
		/// </summary>
		public override void buttonSaveAs_Click(object sender, EventArgs e)
		{
			string newTableName = GetPressetName();
			if (newTableName == "") return;

			// A copy named after the new preset feeds activeParameterSet.Refresh; the grid's own
			// table is left unchanged.
			System.Data.DataTable dtt = ((System.Data.DataTable)dgData.DataSource).Copy();
			dtt.TableName = newTableName;
			dtt.AcceptChanges();
			RulesParametrsSerializationInfo rulesSerializationInfo = (RulesParametrsSerializationInfo)AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName);

            ConvertValuesFromApi(ref rulesSerializationInfo, uiApp.ActiveUIDocument.Document);

			if (rulesSerializationInfo != null)
			{
				if(!rulesSerializationInfo.rules.Any(x => { return x.name == dtt.TableName; }))
				{
					activeParameterSet.Refresh(dtt);
					var r = new RulesPaerametersSerializationEntity();
					r.name = newTableName;
					// The stored entry is activeParameterSet itself, so the conversion below
					// changes the live set as well. The preset load set off by the rebind at the
					// end assigns activeParameterSet anew.
					r.rulesParameters = activeParameterSet;
					rulesSerializationInfo.rules.Add(r);
					ConvertValuesToApi(ref rulesSerializationInfo, uiApp.ActiveUIDocument.Document);
					AppDomainUtils.ApplicationData.SerializeXml(rulesSerializationInfo, PreselectedRulesXML.xmlFileName);
				}
				else
				{
					string caption = AppDomainUtils.ConfigAppDomain.GetComponentName();
					string messageCaption = Localization.GetString("messagePreselectedSettingExists");
					MessageBox.Show(messageCaption, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					return;
				}
			}
			else
			{
				// This new file is written with no defaultRuleName set here.
				rulesSerializationInfo = new RulesParametrsSerializationInfo();
				activeParameterSet.Refresh(dtt);
				var r = new RulesPaerametersSerializationEntity();
				r.name = newTableName;
				r.rulesParameters = activeParameterSet;
				rulesSerializationInfo.rules.Add(r);
				ConvertValuesToApi(ref rulesSerializationInfo, uiApp.ActiveUIDocument.Document);
				AppDomainUtils.ApplicationData.SerializeXml(rulesSerializationInfo, PreselectedRulesXML.xmlFileName);
			}

			RulesParametrsSerializationInfo rulesSerializationInfo2 = (RulesParametrsSerializationInfo)AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName);
			if (rulesSerializationInfo2 != null)
			{
                ConvertValuesFromApi(ref rulesSerializationInfo2, uiApp.ActiveUIDocument.Document);
                // The combo box change below loads the new preset through SelectedIndexChanged.
				// _updateAfterSaveAs lets SelectedIndexChanged run even while _dataSourceAdded is
				// true. This way the freshly saved preset is loaded into the grid when the combo
				// box is rebound to the reread list.
				_updateAfterSaveAs = true;
				RefreshComboBoxItems(rulesSerializationInfo2, newTableName);
				_updateAfterSaveAs = false;
			}

			buttonRename.Enabled = true;
			buttonDelete.Enabled = true;
			buttonDefault.Enabled = true;

		}

		public override void buttonSave_Click(object sender, EventArgs e)
		{
			SaveCurrentConfigurationData();
		}

		/// <summary>
		/// Writes the grid into the preset named by the combo box; a name missing from the file
		/// writes nothing. Exceptions, such as a grid not bound to a DataTable, are ignored.
		/// </summary>
		private void SaveCurrentConfigurationData()
		{
			try
			{
				if (dgData != null)
				{
					System.Data.DataTable dtt = ((System.Data.DataTable)dgData.DataSource).Copy();
					dtt.TableName = (string)dimensionPresetComboBox.SelectedItem;
					dtt.AcceptChanges();
					RulesParametrsSerializationInfo rulesSerializationInfo = (RulesParametrsSerializationInfo)AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName);

                    ConvertValuesFromApi(ref rulesSerializationInfo, uiApp.ActiveUIDocument.Document);

                    if (rulesSerializationInfo != null)
					{
						if(rulesSerializationInfo.rules.Any(x => { return x.name == dtt.TableName; }))
						{
							activeParameterSet.Refresh(dtt);
							var ruleParameterSet = GetConfiguration(rulesSerializationInfo, dtt.TableName);
							ruleParameterSet.name = dtt.TableName;
							ruleParameterSet.rulesParameters = activeParameterSet;
							ConvertValuesToApi(ref rulesSerializationInfo, uiApp.ActiveUIDocument.Document);
							AppDomainUtils.ApplicationData.SerializeXml(rulesSerializationInfo, PreselectedRulesXML.xmlFileName);
							// The written entry shares activeParameterSet, so after writing in
							// internal units the set is converted back to display units.
							ConvertValuesFromApi(ref rulesSerializationInfo, uiApp.ActiveUIDocument.Document); 
						}
					}
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// Renames the selected preset, stores the current activeParameterSet in it and makes it
		/// the default preset. An empty name, or a name any preset already has, stops with nothing
		/// written.
		/// </summary>
		public override void buttonRename_Click(object sender, EventArgs e)
		{
			//name of the current configuration
			string oldTableName = (string)dimensionPresetComboBox.SelectedItem;

			string newTableName = GetPressetName();
			if (newTableName == "") return;

			RulesParametrsSerializationInfo rulesSerializationInfo = (RulesParametrsSerializationInfo)AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName);

            ConvertValuesFromApi(ref rulesSerializationInfo, uiApp.ActiveUIDocument.Document);

            if (rulesSerializationInfo != null)
			{
				// The new name must not be another preset's; a clash shows a warning, as Save As does.
				if (rulesSerializationInfo.rules.Any(x => x.name == newTableName))
				{
					MessageBox.Show(Localization.GetString("messagePreselectedSettingExists"), AppDomainUtils.ConfigAppDomain.GetComponentName(), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					return;
				}
				rulesSerializationInfo.defaultRuleName = newTableName;
				var ruleParameterSet = GetConfiguration(rulesSerializationInfo, oldTableName);
				ruleParameterSet.name = newTableName;
				ruleParameterSet.rulesParameters = activeParameterSet;
				ConvertValuesToApi(ref rulesSerializationInfo, uiApp.ActiveUIDocument.Document);
				AppDomainUtils.ApplicationData.SerializeXml(rulesSerializationInfo, PreselectedRulesXML.xmlFileName);
				// Converts back because the written entry shares activeParameterSet.
				ConvertValuesFromApi(ref rulesSerializationInfo, uiApp.ActiveUIDocument.Document);
				SetActiveConfiguration(ruleParameterSet);
				RefreshComboBoxItems(rulesSerializationInfo, newTableName);
			}
		}

		/// <summary>
		/// Deletes the selected preset and makes the first remaining one in file order both the
		/// default and the selection, although the combo box sorts by name. Example: file order B,
		/// A, C with B deleted leaves A as default. With no presets left the list is emptied and
		/// the buttons that need a preset are disabled. The file is written in both cases.
		/// </summary>
		public override void buttonDelete_Click(object sender, EventArgs e)
		{
			string tableName = (string)dimensionPresetComboBox.SelectedItem;
			RulesParametrsSerializationInfo rulesSerializationInfo = (RulesParametrsSerializationInfo)AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName);

            ConvertValuesFromApi(ref rulesSerializationInfo, uiApp.ActiveUIDocument.Document);

            if (rulesSerializationInfo != null)
			{
				var item = GetConfiguration(rulesSerializationInfo, tableName);
				if (item != null)
				{
					rulesSerializationInfo.rules.Remove(item);
				}

				if (rulesSerializationInfo.rules.Count != 0)
				{
					rulesSerializationInfo.defaultRuleName = rulesSerializationInfo.rules[0].name;
					RefreshComboBoxItems(rulesSerializationInfo, rulesSerializationInfo.rules[0].name);
				}
				else
				{
					IList<string> dataSource = new List<string>();
					this.dimensionPresetComboBox.DataSource = dataSource;
					this.dimensionPresetComboBox.SelectedText = "";
					this.dimensionPresetComboBox.SelectedItem = "";
					buttonRename.Enabled = false;
					buttonDelete.Enabled = false;
					buttonDefault.Enabled = false;
				}

				ConvertValuesToApi(ref rulesSerializationInfo, uiApp.ActiveUIDocument.Document);
				AppDomainUtils.ApplicationData.SerializeXml(rulesSerializationInfo, PreselectedRulesXML.xmlFileName);
				ConvertValuesFromApi(ref rulesSerializationInfo, uiApp.ActiveUIDocument.Document);

				// The preset now selected may sit at the index of the deleted one, where selecting it
				// raised no SelectedIndexChanged: it is loaded from the file just written.
				if (rulesSerializationInfo.rules.Count != 0)
				{
					dimensionPresetComboBox_SelectedIndexChanged(dimensionPresetComboBox, EventArgs.Empty);
				}
			}
		}

        /// <summary>
        /// Records the selected preset as the one InitializeConfigurations selects, provided the
        /// file holds it; any failure is ignored and nothing is written.
        /// </summary>
        public override void SetDefaultConifguration()
        {
            try
            {
				string newDefaultConfigurationName = (string)dimensionPresetComboBox.SelectedItem;
				RulesParametrsSerializationInfo rulesSerializationInfo = (RulesParametrsSerializationInfo)AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName);

                ConvertValuesFromApi(ref rulesSerializationInfo, uiApp.ActiveUIDocument.Document);

                if (rulesSerializationInfo != null)
				{
					var item = GetConfiguration(rulesSerializationInfo, newDefaultConfigurationName);
					if (item != null)
					{
						rulesSerializationInfo.defaultRuleName = newDefaultConfigurationName;
						ConvertValuesToApi(ref rulesSerializationInfo, uiApp.ActiveUIDocument.Document);
						AppDomainUtils.ApplicationData.SerializeXml(rulesSerializationInfo, PreselectedRulesXML.xmlFileName);
                        ConvertValuesFromApi(ref rulesSerializationInfo, uiApp.ActiveUIDocument.Document);
                    }
				}
			}
			catch(Exception)
            {

            }
        }
    #endregion
    }
}
