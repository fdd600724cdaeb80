/*
 * Adds two floor-rebuild commands to the context menu of a modeless element browser grid and runs
 * them over the selected rows. Each time the menu opens, the commands are enabled according to
 * whether the selected rows have rooms and stored insertion data. A click reads the selection,
 * then hands the work to TaskExecutor. The work runs as a per-room loop inside one modeless
 * transaction, with a sub-transaction for each room. A new floor replaces the old one only when
 * exactly one floor was created; afterwards the browser is refreshed and the rooms left without
 * new floors are reported.
 */
using Ac.Mui;
using JalvoFen.Common.Excecutors.AppDomainBasedStatic;
using JalvoFen.ElementExtentions;
using JalvoFen.ElementUtils;
using JalvoFen.Revit.Extentions;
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
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JalvoFen.Revit.SmartFloors.FloorCreationManager
{
  public class BimTreeMenuControllerUpdate : Modify2CommonCommandsCntrollerModless
  {

    /// <summary>
    /// Both items are null until InitalizeMenu runs; Grid_Opening checks for that before touching
    /// them.
    /// </summary>
    private ToolStripMenuItem menuItemUpdateFloorGeometry;
    private ToolStripMenuItem menuItemUpdateFloorByCurrentConfiguration;
    public bool UseTransaction;



    #region AbstractBimTreeMenuController Members

    /// <summary>
    /// The Opening handler is attached before base.InitController, and the items are inserted after
    /// it, so InitalizeMenu searches whatever items the grid menu holds by then.
    /// </summary>
    public override void InitController(ref ElementBrowserModify2 elementBrowser)
    {
      _elementBrowser = elementBrowser;

      this.GridContextMenu = elementBrowser.bidBrowser.GridContextMenu;
      GridContextMenu.Opening += new System.ComponentModel.CancelEventHandler(Grid_Opening);

      // These flags are set before the base call so they are in place when it runs.
      createClassificationMenu = false;
      createClassificationMenuCuneco = false;
      isModlessForm = true;
      base.InitController(ref elementBrowser);
      InitalizeMenu();





    }

    #endregion

    private void InitalizeMenu()
    {
      // The default position is the top of the menu. When "menuItemDeleteRows" is found at a
      // position above 0, the block goes right after it; at position 3 the index becomes 4. If it
      // is found at 0, the index stays 0 and the block goes in front of it.
      int index = 0;
      if (GridContextMenu.Items.ContainsKey("menuItemDeleteRows"))
      {
        index = GridContextMenu.Items.IndexOfKey("menuItemDeleteRows");
        if (index > 0)
        {
          index++;
        }
      }


      menuItemUpdateFloorByCurrentConfiguration = new ToolStripMenuItem();
      menuItemUpdateFloorByCurrentConfiguration.Name = "menuItemUpdateFloorByCurrentConfiguration";

      menuItemUpdateFloorByCurrentConfiguration.Size = new Size(203, 22);
      menuItemUpdateFloorByCurrentConfiguration.Text = "menuItemUpdateFloorByCurrentConfiguration".Localize();
      menuItemUpdateFloorByCurrentConfiguration.Click += new System.EventHandler(this.menuItemUpdateFloorByCurrentConfiguration_Click);

      GridContextMenu.Items.Insert(index, menuItemUpdateFloorByCurrentConfiguration);

      menuItemUpdateFloorGeometry = new ToolStripMenuItem();
      menuItemUpdateFloorGeometry.Name = "menuItemUpdateFloorGeometry";
      menuItemUpdateFloorGeometry.Size = new Size(203, 22);
      menuItemUpdateFloorGeometry.Text = "menuItemUpdateFloorGeometry".Localize();
      menuItemUpdateFloorGeometry.Click += new System.EventHandler(this.menuItemUpdateFloorGeometry_Click);

      // Each insert at the same index pushes the earlier item down, so the final order is
      // separator, geometry update, configuration update; with index 4 they land at 4, 5 and 6.
      GridContextMenu.Items.Insert(index, menuItemUpdateFloorGeometry);

      GridContextMenu.Items.Insert(index, new ToolStripSeparator());


    }

    /// <summary>
    /// Both items start disabled on every opening and are enabled only after the whole selection
    /// passes, so an empty selection or a swallowed exception leaves them off.
    /// </summary>
    void Grid_Opening(object sender, System.EventArgs e)
    {
      try
      {
        if (menuItemUpdateFloorGeometry != null && menuItemUpdateFloorByCurrentConfiguration != null)
        {
          menuItemUpdateFloorGeometry.Enabled = false;
          menuItemUpdateFloorByCurrentConfiguration.Enabled = false;

          List<ElementInfoCS> selectedElements = _elementBrowser.GetSelectedElementInfoCSList();
          if (selectedElements.Count > 0)
          {
            bool hasNoRoom = false;
            int insertionConfigurationCount = 0;


            // The first row without a room ends the scan, since it disables both commands anyway;
            // the other rows are counted when CheckForDifference returns true.
            foreach (ElementInfoCS item in selectedElements)
            {
              if (item.Room == null)
              {
                hasNoRoom = true;
                break;
              }
              else
              {
                if (SmartFloorsInsertionData.CheckForDifference(item) == true)
                {
                  insertionConfigurationCount++;
                }
              }
            }

            if (hasNoRoom == false)
            {
              menuItemUpdateFloorByCurrentConfiguration.Enabled = true;
              // Geometry update needs every row to pass CheckForDifference; with 3 rows and a
              // count of 2, only the configuration update is enabled.
              if (insertionConfigurationCount == selectedElements.Count)
              {
                menuItemUpdateFloorGeometry.Enabled = true;
              }
            }
          }
        }
      }
      catch
      {

      }
    }

    private void menuItemUpdateFloorGeometry_Click(object sender, System.EventArgs e)
    {
      // The selection is read here, before the task starts, and the task iterates this captured
      // list.
      List<ElementInfoCS> selectedElements = _elementBrowser.GetSelectedElementInfoCSList();


      if (selectedElements != null && selectedElements.Count > 0)
      {
        TaskExecutor.ExecuteTaskModalOrModless(new Action(() =>
        {
          menuItemUpdateFloorGeometry_ClickTask(selectedElements);
        }), "");
      }

    }



    /// <summary>
    /// Rebuilds each selected room's floor from the rule parameters stored on that floor, keeping
    /// the floor's own type.
    /// </summary>
    private void menuItemUpdateFloorGeometry_ClickTask(List<ElementInfoCS> selectedElements)
    {
      // The browser updater stays off while floors are created and deleted, and is turned back on
      // only after the refresh below.
      _elementBrowser.ExecuteUpdater = false;

      // Collects across all rooms whatever CreateFloors reports as not inserted, for the report at
      // the end.
      List<Tuple<Element, FloorInsertionConfiguration.FloorInsertionError>> notInsertedElements = new List<Tuple<Element, FloorInsertionConfiguration.FloorInsertionError>>();


      // One outer transaction, named after the menu text, wraps all rooms; each room gets its own
      // SubTransaction inside it.
      StartTransactionForModeless(menuItemUpdateFloorGeometry.Text);
      try
      {
        FloorCreationManager floorCreationManager = new FloorCreationManager();
        floorCreationManager.uiApp = _elementBrowser.uiApp;

        int total = selectedElements.Count;
        int index = 1;


        ProgressUtilities.ShowProgress("messageInsertingFloors".Localize(), true, false);
        ProgressUtilities.SetStatus("messagePreparingData".Localize());
        ProgressUtilities.AllowProgressChange = false;
        ProgressUtilities.InitCounter(total, true);

        foreach (ElementInfoCS item in selectedElements)
        {
          ProgressUtilities.IncrementProgressCounter(true);
          ProgressUtilities.SetComment(string.Format("{0}/{1}", index, total), true);
          index++;

          if (item.Room != null)
          {
            // A room's change is kept only if its sub-transaction commits; exceptions inside it
            // are swallowed, so one failing room does not stop the loop.
            SubTransaction st = new SubTransaction(_elementBrowser.uiApp.ActiveUIDocument.Document);
            st.Start();
            try
            {
              SmartFloorsInsertionData data = SmartFloorsInsertionData.GetInfoFromElement(item.Element);
              // Rows with no stored data or an empty rule parameter list are skipped, and their
              // old floor stays.
              if (data != null && data.ParameterSet != null && data.ParameterSet.RuleParameters != null && data.ParameterSet.RuleParameters.Count > 0)
              {

                Floor floor = item.Element as Floor;
                if (floor != null)
                {
                  // The new floor takes the type of the floor it replaces, not a configured type.
                  floorCreationManager.InsertionFloorType = floor.FloorType;
                  ElementSet insertedElements = new ElementSet();

                  floorCreationManager.CreateFloors(new List<Room> { item.Room }, data.ParameterSet, ref insertedElements, ref notInsertedElements);

                  // The old floor is deleted and the change committed only when exactly one floor
                  // was created; zero or several leaves the sub-transaction open for the rollback
                  // below.
                  if (insertedElements != null && insertedElements.Size == 1)
                  {
                    DocumentUtils.DeleteElement(floor);
                    st.Commit();

                  }
                }

              }

            }
            catch
            {

            }
            // The status is still Started whenever the commit was not reached, so that room's
            // partial work is discarded.
            if (st != null && st.GetStatus() == TransactionStatus.Started)
            {
              st.RollBack();
            }
          }
        }

        ProgressUtilities.Hide(true);
        CommitModelessTransaction(false);

      }
      catch
      {
        // The loop's end passes false and this failure path passes true; both paths then hide
        // progress, refresh and show the report.
        CommitModelessTransaction(true);
      }
      ProgressUtilities.Hide(true);


      // The updater is turned back on only after this heavy refresh.
      _elementBrowser.RefreshDataHEAVY(true, true);

      _elementBrowser.ExecuteUpdater = true;


      NotInsertedElementsViewer.ShowNotInsertedElementsReport(_elementBrowser.uiApp, notInsertedElements);
    }






    /// <summary>
    /// Loads the saved rules file and the document's floor types before starting the task;
    /// exceptions here are swallowed.
    /// </summary>
    private void menuItemUpdateFloorByCurrentConfiguration_Click(object sender, System.EventArgs e)
    {

      try
      {
        List<ElementInfoCS> selectedElements = _elementBrowser.GetSelectedElementInfoCSList();
        if (selectedElements != null && selectedElements.Count > 0)
        {

          RulesParametrsSerializationInfo ds = (RulesParametrsSerializationInfo)ApplicationData.DeserializeXml(
                                                                 typeof(RulesParametrsSerializationInfo),
                                                                 FloorInsertionConfiguration.FileNameForRules,
                                                                 true);

          if (ds != null)
          {
            Dictionary<string, FloorType> floorTypesDic = FloorUtils.GetFloorTypesDictionary(_elementBrowser.uiApp.ActiveUIDocument.Document);
            // With no floor types in the document, nothing runs and no message is shown.
            if (floorTypesDic != null && floorTypesDic.Count > 0)
            {
              TaskExecutor.ExecuteTaskModalOrModless(new Action(() =>
              {
                menuItemUpdateFloorByCurrentConfiguration_ClickTask(selectedElements, ds, floorTypesDic);
              }), "");
            }

          }
          else
          {
            System.Windows.Forms.MessageBox.Show("messagePleaseDefineFloorTypeInConfiguration".Localize(), ConfigAppDomain.GetComponentDisplayName(),
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Asterisk);
          }


        }

      }
      catch
      {

      }

    }


    /// <summary>
    /// Rebuilds each selected room's floor from the default configuration in ds, giving every room
    /// the same parameter set and floor type.
    /// </summary>
    private void menuItemUpdateFloorByCurrentConfiguration_ClickTask(List<ElementInfoCS> selectedElements, RulesParametrsSerializationInfo ds, Dictionary<string, FloorType> floorTypesDic)
    {
      _elementBrowser.ExecuteUpdater = false;

      List<Tuple<Element, FloorInsertionConfiguration.FloorInsertionError>> notInsertedElements = new List<Tuple<Element, FloorInsertionConfiguration.FloorInsertionError>>();




      StartTransactionForModeless(menuItemUpdateFloorByCurrentConfiguration.Text);
      try
      {
        RuleParameterSet ps = AreasInsertConfigurationForm.GetDefaultConfiguration(ds).rulesParameters;

        // The value under ELEM_TYPE_PARAM is the key into floorTypesDic; a null value or an
        // unknown key takes the else branch.
        string floorTypeName = ps.GetValueString(BuiltInParameter.ELEM_TYPE_PARAM);

        ProgressUtilities.ShowProgress("messageInsertingFloors".Localize(), true, false);
        ProgressUtilities.SetStatus("messagePreparingData".Localize());
        ProgressUtilities.AllowProgressChange = false;

        FloorCreationManager floorCreationManager = new FloorCreationManager();
        floorCreationManager.uiApp = _elementBrowser.uiApp;

        if (floorTypeName != null && floorTypesDic.ContainsKey(floorTypeName))
        {
          floorCreationManager.InsertionFloorType = floorTypesDic[floorTypeName];



          int total = selectedElements.Count;
          int index = 1;

          ProgressUtilities.InitCounter(total, true);
          foreach (ElementInfoCS item in selectedElements)
          {
            ProgressUtilities.IncrementProgressCounter(true);
            ProgressUtilities.SetComment(string.Format("{0}/{1}", index, total), true);
            index++;

            if (item.Room != null)
            {
              SubTransaction st = new SubTransaction(_elementBrowser.uiApp.ActiveUIDocument.Document);
              st.Start();

              try
              {
                Floor floor = item.Element as Floor;
                if (floor != null)
                {
                  ElementSet insertedElements = new ElementSet();

                  // Unlike the geometry update, every room receives the same ps rather than data
                  // stored on its own floor.
                  floorCreationManager.CreateFloors(new List<Room> { item.Room }, ps, ref insertedElements, ref notInsertedElements);

                  if (insertedElements != null && insertedElements.Size == 1)
                  {
                    DocumentUtils.DeleteElement(floor);


                    st.Commit();
                  }
                }
              }
              catch
              {

              }
              if (st != null && st.GetStatus() == TransactionStatus.Started)
              {
                st.RollBack();
              }
            }
          }

          ProgressUtilities.Hide(true);
          CommitModelessTransaction(false);
        }
        else
        {
          ProgressUtilities.Hide(true);
          // On the missing-type path the transaction is finished with true, and the method returns
          // before the refresh and the report.
          CommitModelessTransaction(true);

          System.Windows.Forms.MessageBox.Show("messagePleaseDefineFloorTypeInConfiguration".Localize(), ConfigAppDomain.GetComponentDisplayName(),
           System.Windows.Forms.MessageBoxButtons.OK,
           System.Windows.Forms.MessageBoxIcon.Asterisk);
          // Nothing changed, so the refresh is skipped; the updater is turned back on.
          _elementBrowser.ExecuteUpdater = true;
          return;
        }

      }
      catch
      {
        // An exception above, including one from reading ps, lands here and still falls through to
        // the refresh and the report.
        ProgressUtilities.Hide(true);
        CommitModelessTransaction(true);
      }

      ProgressUtilities.Hide(true);
      // This command refreshes with RefreshAllData, where the geometry update calls
      // RefreshDataHEAVY.
      _elementBrowser.RefreshAllData(true);
      _elementBrowser.ExecuteUpdater = true;


      NotInsertedElementsViewer.ShowNotInsertedElementsReport(_elementBrowser.uiApp, notInsertedElements);

    }

  }


}
