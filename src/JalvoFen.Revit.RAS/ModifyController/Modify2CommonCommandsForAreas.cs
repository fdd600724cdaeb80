/*
 * Extends the shared Modify2 grid controller for browsing rooms and spaces. It picks default
 * filter fields and grid columns from whether the grouping file name contains "Room" or "Space".
 * It also adds context-menu commands that split spaces across levels, place spaces from selected
 * rooms and update rooms or spaces from mapping files or from other elements.
 * InitalizeMenuCommands builds the menu items, and cmGrid_Opening sets their visibility and
 * enabled state each time the menu opens. Each click handler reads the element browser's current
 * selection, changes the active Revit document and then refreshes the grid. The three menu-item
 * fields are shared by these steps, and cmGrid_Opening writes to them directly, so
 * InitalizeMenuCommands must have run first.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using JalvoFen.ElementExtentions;
using JalvoFen.ElementUtils;
using JalvoFen.Geometry;
using JalvoFen.Revit.Extentions;
using JalvoFen.Revit.Extentions.Common;
using JalvoFen.Revit.Extentions.Common.Controls;
using JalvoFen.Revit.Extentions.Common.Controls.DataReader;
using JalvoFen.Revit.Extentions.Common.Controls.Modify2;
using JalvoFen.Revit.Extentions.Common.Controls.Modify2.Controllers;
using JalvoFen.Revit.Extentions.Common.Forms;
using JalvoFen.Revit.Extentions.Utilities;
using JalvoFen.Revit.RAS.Forms;
using JalvoFen.Revit.RAS.Functions;
using JalvoFen.Revit.RAS.GlobalParameters;
using JalvoFen.Utilities;
using JalvoFen.Utilities.Extensions;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;

using ForgeTypeId = Autodesk.Revit.DB.ForgeTypeId;
using ElementFilter = JalvoFen.Revit.Extentions.Common.Controls.DataSerializations.ElementFilter;
using ElementFilterSelected = JalvoFen.Revit.Extentions.Common.Controls.DataSerializations.ElementFilterSelected;
using Field = JalvoFen.Revit.Extentions.Common.Controls.DataSerializations.Field;
using Group = JalvoFen.Revit.Extentions.Common.Controls.DataSerializations.Group;
using Mui = Ac.Mui;
using AppDomainUtils = JalvoFen.Utilities.AppDomainUtils;

#endregion


namespace JalvoFen.Revit.RAS.ModifyController
{
    /// <summary>
    /// Controller for the room and space grid, built on Modify2CommonCommandsCntroller. The members
    /// groupingFileName, selectedParametersFileName, _elementBrowser, GridContextMenu and
    /// FormDefaultParameters are used here but not declared in this class, so they come from the
    /// base class.
    /// </summary>
    public class Modify2CommonCommandsForAreas : Modify2CommonCommandsCntroller
    {
        #region Class constructors
        /// <summary>
        /// Keeps the folder that menuItemUpdateRoomSpace_Click later passes to
        /// GeneralParameterCreatorForm. The picker opened from that handler builds its own
        /// controller through this constructor with an empty string.
        /// </summary>
        public Modify2CommonCommandsForAreas(string initialDirectory)
        {
            this._initialDirectory = initialDirectory;
        }

        /// <summary>
        /// Leaves _initialDirectory at its empty default.
        /// </summary>
        public Modify2CommonCommandsForAreas() { }
        #endregion

        #region Class override methods
        /// <summary>
        /// Makes sure the saved filter selection for groupingFileName is usable. A throwaway
        /// ElementFilter with empty field and group lists is deserialized only to learn whether a
        /// saved selection exists and has at least one field. Either way the base builds the real
        /// filter and selection. When the saved selection was missing or had no fields, defaults
        /// are patched into the base result and written back. Example: a grouping name containing
        /// "Space" with nothing saved ends with "Level" removed, "Space Name" and "Mechanical"
        /// added, and that selection saved.
        /// </summary>
        public override void GetFilter(out ElementFilter filter, out ElementFilterSelected filterSelected)
        {
            bool errorFlag = false;

            ElementFilterSelected selectedFilterCheck = new ElementFilter()
            {
                Fields = new List<Field>(),
                Groups = new List<Group>(),
                SerializationName = groupingFileName
            }.DeserializeSelected();

            if (selectedFilterCheck == null)
            {
                errorFlag = true;
            }
            else if (selectedFilterCheck.Fields.Count == 0)
            {
                errorFlag = true;
            }

            // The base call runs in every case, because both out parameters must be assigned
            // before returning. The repair below only adjusts what the base produced.
            base.GetFilter(out filter, out filterSelected);

            if (errorFlag)
            {
                // Level is taken out first so that only the Room and Space branches leave it out.
                // The fallback branch adds it back, so for other grouping files Level stays in the
                // selection.
                if (filterSelected.Fields.Contains("Level"))
                {
                    filterSelected.Fields.Remove("Level");
                }

                // "Space" is tested before "Room", so a grouping name containing both words gets
                // the space defaults here.
                if (groupingFileName.Contains("Space"))
                {
                    if (!filterSelected.Fields.Contains("Space Name"))
                    {
                        filterSelected.Fields.Add("Space Name");
                    }

                    if (!filterSelected.Groups.Contains("Mechanical"))
                    {
                        filterSelected.Groups.Add("Mechanical");
                    }
                }
                else if (groupingFileName.Contains("Room"))
                {
                    if (!filterSelected.Fields.Contains("Room Name"))
                    {
                        filterSelected.Fields.Add("Room Name");
                    }

                    if (!filterSelected.Groups.Contains("Architectural"))
                    {
                        filterSelected.Groups.Add("Architectural");
                    }
                }
                else
                {
                    if (!filterSelected.Fields.Contains("Level"))
                    {
                        filterSelected.Fields.Add("Level");
                    }

                    if (!filterSelected.Groups.Contains("Common"))
                    {
                        filterSelected.Groups.Add("Common");
                    }
                }

                // Saving the patched selection means the next call finds a selection with fields,
                // so the repair does not run again while at least one field stays saved.
                filter.SerializeSelected(filterSelected);
            }
        }

        /// <summary>
        /// Builds the default grid columns for room or space grouping and falls back to the base
        /// columns for any other grouping. The chosen list becomes FormDefaultParameters and is
        /// saved as XML under selectedParametersFileName. The room list has six columns and the
        /// space list has two. Any exception while building or saving a list sends control to the
        /// base initialization instead.
        /// </summary>
        public override void DefaultColumnsInitialization()
        {
            // add needed values in the grid
            if (string.IsNullOrEmpty(groupingFileName) || ( 
                !string.IsNullOrEmpty(groupingFileName) && 
                !groupingFileName.Contains("Room") && 
                !groupingFileName.Contains("Space")))
            {
                base.DefaultColumnsInitialization();
                return;
            }

            // "Room" is checked before "Space" here, which is the opposite order from GetFilter,
            // so a name containing both words gets the room columns.
            if (groupingFileName.Contains("Room"))
            {
                try
                {
                    List<ParameterInfo> list = new List<ParameterInfo>();

                    // Each column records its parameter as a long ParameterId next to a header
                    // label from LabelUtils.GetLabelFor, which gives the parameter's display name
                    // in Revit.
                    ParameterInfo p1 = new ParameterInfo(
                        LabelUtils.GetLabelFor(BuiltInParameter.ROOM_NUMBER), StorageType.String) 
                        { ParameterId = (long)BuiltInParameter.ROOM_NUMBER };

                    // These raw ids are cast to BuiltInParameter for the label lookup and kept as
                    // the same long value. If a lookup throws, the catch below replaces the whole
                    // room list with the base columns.
                    ParameterInfo p2 = new ParameterInfo(
                        LabelUtils.GetLabelFor((BuiltInParameter)(-1006907)), StorageType.String) 
                        { ParameterId = -1006907L };

                    ParameterInfo p3 = new ParameterInfo(
                        LabelUtils.GetLabelFor((BuiltInParameter)(-1006905)), StorageType.String) 
                        { ParameterId = -1006905L };

                    ParameterInfo p4 = new ParameterInfo(
                        LabelUtils.GetLabelFor((BuiltInParameter)(-1006903)), StorageType.String) 
                        { ParameterId = -1006903L };

                    ParameterInfo p5 = new ParameterInfo(
                        LabelUtils.GetLabelFor((BuiltInParameter)(-1006904)), StorageType.String) 
                        { ParameterId = -1006904L };

                    // Area is the only room column stored as Double; the other five are String.
                    ParameterInfo p6 = new ParameterInfo(
                        LabelUtils.GetLabelFor(BuiltInParameter.ROOM_AREA), StorageType.Double) 
                        { ParameterId = (long)BuiltInParameter.ROOM_AREA };

                    list.AddRange(new ParameterInfo[]
                    {
                        p1,
                        p2,
                        p3,
                        p4,
                        p5,
                        p6
                    });

                    // FormDefaultParameters is set before the XML write. A failing write still
                    // reaches the catch, which then also runs the base initialization.
                    this.FormDefaultParameters = list;

                    AppDomainUtils.ApplicationData.SerializeXml(list, this.selectedParametersFileName);
                }
                catch { base.DefaultColumnsInitialization(); }
            }
            else if (groupingFileName.Contains("Space"))
            {
                // The space columns reuse the ROOM_NUMBER and ROOM_AREA built-in parameters:
                // number as String and area as Double, with the same save-or-fallback handling as
                // the room branch.
                try
                {
                    List<ParameterInfo> list = new List<ParameterInfo>();

                    ParameterInfo p1 = new ParameterInfo(
                        LabelUtils.GetLabelFor(BuiltInParameter.ROOM_NUMBER), StorageType.String) 
                        { ParameterId = (long)BuiltInParameter.ROOM_NUMBER };

                    ParameterInfo p2 = new ParameterInfo(
                        LabelUtils.GetLabelFor(BuiltInParameter.ROOM_AREA), StorageType.Double) 
                        { ParameterId = (long)BuiltInParameter.ROOM_AREA };

                    list.AddRange(new ParameterInfo[]
                    {
                        p1,
                        p2
                    });

                    this.FormDefaultParameters = list;

                    AppDomainUtils.ApplicationData.SerializeXml(list, this.selectedParametersFileName);
                }
                catch { base.DefaultColumnsInitialization(); }
            }
        }

        /// <summary>
        /// Runs each time the grid context menu opens, after the base has set up its own items.
        /// Three inherited items are hidden. The update command starts disabled and the split
        /// command starts enabled, and both are then adjusted from the current selection.
        /// </summary>
        public override void cmGrid_Opening(object sender, EventArgs e)
        {
            base.cmGrid_Opening(sender, e);

            this.menuItemShowRoomData.Visible = false;
            this.menuItemCalculateElevations.Visible = false;
            this.menuItemCalculateCoordinates.Visible = false;
            this.menuItemUpdateRoomSpace.Enabled = false;
            this.menuItemSplitSpaceBySelectedLevel.Enabled = true;

            List<ElementInfoCS> selElementInfoCSList = this._elementBrowser.GetSelectedElementInfoCSList();

            if (selElementInfoCSList != null && selElementInfoCSList.Count > 0)
            {
                // Looks for a selected element whose category id is neither -2003600 nor -2000160.
                // Update was already disabled above, so this loop leaves it disabled, and whether
                // it ends up enabled is decided by the selected-row check at the end.
                for (int x = 0; x < selElementInfoCSList.Count; x++)
                {
                    if (selElementInfoCSList[x] != null && 
                        selElementInfoCSList[x].Element != null &&
                        selElementInfoCSList[x].Element.Category != null && 
                        selElementInfoCSList[x].Element.Category.Id != null &&
                        selElementInfoCSList[x].Element.Category.Id.IntOrLong() != -2003600L &&
                        selElementInfoCSList[x].Element.Category.Id.IntOrLong() != -2000160L )
                    {
                        if (this.menuItemUpdateRoomSpace == null)
                            break;

                        this.menuItemUpdateRoomSpace.Enabled = false;
                        break;
                    }
                }

                // Split stays enabled only when every selected element that has a category has id
                // -2003600; the first other category disables it. Elements without a category are
                // skipped. Example: a selection with ids -2003600 and -2000160 disables split.
                for (int x = 0; x < selElementInfoCSList.Count; x++)
                {
                    if (selElementInfoCSList[x] != null &&
                        selElementInfoCSList[x].Element != null &&
                        selElementInfoCSList[x].Element.Category != null &&
                        selElementInfoCSList[x].Element.Category.Id != null &&
                        selElementInfoCSList[x].Element.Category.Id.IntOrLong() != -2003600L)
                    {
                        if (this.menuItemSplitSpaceBySelectedLevel == null)
                            break;

                        this.menuItemSplitSpaceBySelectedLevel.Enabled = false;
                        break;
                    }
                }
            }

            // Any read-only selected cell also disables split, whatever categories are selected.
            if (_elementBrowser.bidBrowser.DataGridView.SelectedCells.Count > 0)
            {
                foreach (DataGridViewCell item in _elementBrowser.bidBrowser.DataGridView.SelectedCells)
                {
                    if (item.ReadOnly && this.menuItemSplitSpaceBySelectedLevel != null)
                    {
                        this.menuItemSplitSpaceBySelectedLevel.Enabled = false;
                        break;
                    }
                }
            }

            // Update is enabled when at least one whole row is selected, whatever the earlier
            // checks found. Selecting only cells leaves it disabled. Exceptions are swallowed so
            // the menu still opens.
            try { if (_elementBrowser.bidBrowser.DataGridView.SelectedRows.Count > 0 && this.menuItemUpdateRoomSpace != null) this.menuItemUpdateRoomSpace.Enabled = true; } catch { }
        }

        /// <summary>
        /// The base items are created first so GridContextMenu is filled and has a first separator
        /// to place the new items against. The three new items are inserted just above that
        /// separator.
        /// </summary>
        public override void InitalizeMenuCommands()
        {
            base.InitalizeMenuCommands();
            // sepIndex is read once and not recomputed after inserts. The inserts use sepIndex - 3
            // and sepIndex - 1, so the menu needs at least three items before its first separator;
            // otherwise Insert gets a negative index and throws.
            int sepIndex = GuiControlUtils.GetFirstMenuSeparatorIndex(GridContextMenu.Items);

            // The update item is created even when the region check fails, so the field is never
            // null afterwards and cmGrid_Opening can set it. In that case it is neither added to
            // the menu nor wired to its click handler.
            this.menuItemUpdateRoomSpace = new System.Windows.Forms.ToolStripMenuItem();
            if (GlobalParameters.GlobalParameters.CheckIfCurrentRegionIsSupported())
            {
                this.menuItemUpdateRoomSpace.Name = "menuItemUpdateRoomSpace";
                this.menuItemUpdateRoomSpace.Size = new System.Drawing.Size(203, 22);
                this.menuItemUpdateRoomSpace.Text = Mui.Localization.GetString("menuItemUpdateRoomSpace");
                this.menuItemUpdateRoomSpace.Click += new System.EventHandler(this.menuItemUpdateRoomSpace_Click);

                // Example: with the separator at 5, the update item goes to 2 and the separator
                // moves to 6.
                this.GridContextMenu.Items.Insert(sepIndex - 3, this.menuItemUpdateRoomSpace);
            }

            this.menuItemSplitSpaceBySelectedLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSplitSpaceBySelectedLevel.Name = "menuItemSplitSpaceBySelectedLevel";
            this.menuItemSplitSpaceBySelectedLevel.Size = new System.Drawing.Size(203, 22);
            this.menuItemSplitSpaceBySelectedLevel.Text = Mui.Localization.GetString("menuItemSplitSpaceBySelectedLevel");
            this.menuItemSplitSpaceBySelectedLevel.Click += new System.EventHandler(this.menuItemSplitSpaceBySelectedLevel_Click);

            // Because sepIndex is stale after an update item was inserted, this lands two slots
            // above the separator rather than one. Example: separator first at 5, update at 2,
            // then split at 4 with the separator now at 7.
            this.GridContextMenu.Items.Insert(sepIndex - 1, this.menuItemSplitSpaceBySelectedLevel);

            // Built with its text, no image and its click handler. It is inserted at the same
            // index as split, so it appears directly above split.
            this.menuItemInsertSpaceBySelectedRooms = new System.Windows.Forms.ToolStripMenuItem(Mui.Localization.GetString("menuItemInsertSpaceBySelectedRooms"), null, this.menuItemInsertSpaceBySelectedRooms_Click) { Name = "menuItemInsertSpaceBySelectedRooms" };
            this.GridContextMenu.Items.Insert(sepIndex - 1, this.menuItemInsertSpaceBySelectedRooms);
        }
        #endregion

        #region Class methods
        /// <summary>
        /// Splits selected spaces across levels. Only spaces with an upper limit on a different
        /// level than their own are kept. The division runs inside a SubTransaction, which Revit
        /// allows only inside an already open Transaction on the document. The user sees how many
        /// spaces were divided and must confirm before the change is committed; otherwise it is
        /// rolled back. All exceptions are swallowed silently.
        /// </summary>
        private void menuItemSplitSpaceBySelectedLevel_Click(object sender, EventArgs e)
        {
            try
            {
                List<ElementInfoCS> selElementInfoCSList = this._elementBrowser.GetSelectedElementInfoCSList();

                if (selElementInfoCSList != null && selElementInfoCSList.Count > 0)
                {
                    List<Space> selectedSpNonHorizontal = new List<Space>();

                    foreach (var item in selElementInfoCSList)
                    {
                        if (item != null && item.Element != null && item.Element is Space)
                        {
                            selectedSpNonHorizontal.Add(item.Element as Space);
                        }
                    }

                    if (selectedSpNonHorizontal != null && selectedSpNonHorizontal.Count > 0)
                    {
                        for (int x = 0; x < selectedSpNonHorizontal.Count; x++)
                        {
                            // A space is dropped if it has no upper limit or its upper limit is
                            // its own level. After each removal x is set to -1, so the loop's
                            // increment restarts the scan at 0 and the element that moved into the
                            // freed slot is not skipped. Example: [A no limit, B no limit, C]
                            // removes A, restarts, removes B, restarts and keeps C.
                            if (selectedSpNonHorizontal[x].UpperLimit == null ||
                                (selectedSpNonHorizontal[x].UpperLimit != null && selectedSpNonHorizontal[x].UpperLimit.Id.IntOrLong() == selectedSpNonHorizontal[x].LevelId.IntOrLong()))
                            {
                                selectedSpNonHorizontal.RemoveAt(x);
                                x = -1;
                            }
                        }

                        if (selectedSpNonHorizontal != null && selectedSpNonHorizontal.Count > 0)
                        {
                            SubTransaction subTransaction = new SubTransaction(this._elementBrowser.uiApp.ActiveUIDocument.Document);
                            subTransaction.Start();

                            try
                            {
                                int divided = 0;
                                bool cancelled = false;

                                // divided and cancelled come back by ref. divided feeds the
                                // confirmation text, and cancelled makes the sub-transaction roll
                                // back with no prompt.
                                Functions.CommonFunctions.SpaceDivisionInvokation(
                                    this._elementBrowser.uiApp.ActiveUIDocument.Document, 
                                    selectedSpNonHorizontal,
                                    ref divided, ref cancelled);

                                if (cancelled)
                                {
                                    if (subTransaction != null && subTransaction.GetStatus() == TransactionStatus.Started)
                                    {
                                        subTransaction.RollBack();
                                    }
                                }

                                if (!cancelled)
                                {
                                    // The message is formatted with the number divided and the
                                    // number of eligible spaces. OK commits; any other answer
                                    // rolls back.
                                    if (MessageBox.Show(string.Format(Mui.Localization.GetString("messageConfirDivisionOfSpace"), divided.ToString(), selectedSpNonHorizontal.Count.ToString()), AppDomainUtils.ConfigAppDomain.GetComponentName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                                    {
                                        if (subTransaction != null && subTransaction.GetStatus() == TransactionStatus.Started)
                                        {
                                            subTransaction.Commit();
                                        }

                                        try
                                        {
                                            // Regenerate and view-refresh failures are ignored, so
                                            // the grid refresh still runs after a commit.
                                            this._elementBrowser.uiApp.ActiveUIDocument.Document.Regenerate();
                                            this._elementBrowser.uiApp.ActiveUIDocument.RefreshActiveView();
                                        }
                                        catch { }

                                        this._elementBrowser.RefreshAllData(true);
                                    }
                                    else if (subTransaction != null && subTransaction.GetStatus() == TransactionStatus.Started)
                                    {
                                        subTransaction.RollBack();
                                    }
                                }
                            }
                            catch
                            {
                                // Any exception during division or the dialog rolls back a
                                // sub-transaction that is still started, so the document is left
                                // as it was before the split.
                                if (subTransaction != null && subTransaction.GetStatus() == TransactionStatus.Started)
                                {
                                    subTransaction.RollBack();
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Places spaces for the selected rooms. Rooms whose level cannot be resolved and matched
        /// by elevation in the active document are dropped. The mapping-file route runs when the
        /// region is supported, settings allow matching and at least one room is grouped by HVAC
        /// id. Otherwise spaces are placed from the project through PlaceSpaceByProjectFromModify.
        /// </summary>
        private void menuItemInsertSpaceBySelectedRooms_Click(object sender, EventArgs e)
        {
            List<ElementInfoCS> selElementInfoCSList = this._elementBrowser.GetSelectedElementInfoCSList();

            if (selElementInfoCSList != null && selElementInfoCSList.Count > 0)
            {
                List<Element> selectedRooms = new List<Element>();

                foreach (var item in selElementInfoCSList)
                {
                    if (item != null && item.Element != null && item.Element is Room)
                    {
                        selectedRooms.Add(item.Element);
                    }
                }

                if (selectedRooms.Count == 0)
                    return;

                List<Element> roomWithAccessableLevel = new List<Element>();

                for (int x = 0; x < selectedRooms.Count; x++)
                {
                    try
                    {
                        // Each room has its own try blocks, so a room whose level lookup throws is
                        // only left out and the others are still checked.
                        if (LevelUtils.Level(selectedRooms[x]) != null)
                        {
                            try
                            {
                                if (LevelUtils.GetLevelByElevationOrNearest(
                                    LevelUtils.Level(selectedRooms[x]).Elevation, false, 
                                    _elementBrowser.uiApp.ActiveUIDocument.Document, null, false, false) != null)
                                {
                                    roomWithAccessableLevel.Add(selectedRooms[x]);
                                }
                            }
                            catch { }
                        }
                    }
                    catch { }
                }

                // If no room qualified, the user is told and nothing is placed.
                if (roomWithAccessableLevel != null && roomWithAccessableLevel.Count > 0)
                {
                    selectedRooms.Clear();
                    selectedRooms = roomWithAccessableLevel;
                }
                else if (roomWithAccessableLevel == null || (roomWithAccessableLevel != null && roomWithAccessableLevel.Count == 0))
                {
                    MessageBox.Show(Mui.Localization.GetString("messageRoomsWithoutLevels"), AppDomainUtils.ConfigAppDomain.GetComponentName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // matchSetSpaces stays true unless the document already has spaces and the load
                // settings say SpaceFromProject. Example: with no spaces in the document the
                // settings are not read and the mapping route remains possible.
                bool matchSetSpaces = true;
                List<Element> spaces = CollectorUtils.GetElementsFromDocument<Space>(_elementBrowser.uiApp.ActiveUIDocument.Document, typeof(SpatialElement), false);

                if (spaces != null && spaces.Count > 0)
                {
                    DataLoadConfigurationFields defaultValues = Functions.CommonFunctions.GetDataLoadConfigurationSettings();
                    if (defaultValues != null)
                    {
                        matchSetSpaces = !defaultValues.SpaceFromProject;
                    }
                }

                ParametersMappingData parameterMappingData = GlobalParameters.GlobalParameters.GetParameterMappingData(this._elementBrowser.uiApp.ActiveUIDocument.Document.DisplayUnitSystem);
                Dictionary<string, List<Room>> roomsByHvacId = new Dictionary<string, List<Room>>();
                // ExtractRoomsWithHvacId fills roomsByHvacId from the selected rooms using the
                // parameter mapping for the document's display unit system. An empty result sends
                // control to the project route.
                Forms.CommonFunctions.ExtractRoomsWithHvacId(ref roomsByHvacId, selectedRooms, parameterMappingData, true);

                if (GlobalParameters.GlobalParameters.CheckIfCurrentRegionIsSupported() && matchSetSpaces && roomsByHvacId != null && roomsByHvacId.Count > 0)
                {
                    bool cancel = false;

                    string fileName = string.Empty;
                    string folder = string.Empty;

                    // If GetInitialFile returns false or sets cancel, the method ends without
                    // placing anything by either route.
                    if (Functions.CommonFunctions.GetInitialFile("space", ref fileName, ref folder, ref cancel))
                    {
                        if (!cancel)
                        {
                            bool breakAll = false;
                            // Success refreshes the grid. A failure with breakAll set falls back
                            // to project placement. A failure without breakAll ends with nothing
                            // further.
                            bool created = Forms.CommonFunctions.PlaceSpacesByRoomFromModifyForm(this._elementBrowser.uiApp, selectedRooms, fileName, folder, ref breakAll);

                            if (created)
                            {
                                try { this._elementBrowser.RefreshAllData(false); } catch (Exception ex) { MessageBox.Show(string.Format(Mui.Localization.GetString("messageRefreshDataError"), ex.Message), AppDomainUtils.ConfigAppDomain.GetComponentName(), MessageBoxButtons.OK, MessageBoxIcon.Error); }
                            }
                            else if (!created && breakAll)
                            {
                                try { this.PlaceSpaceByProjectFromModify(selectedRooms); } catch { }
                            }
                        }
                    }
                }
                else
                {
                    try { this.PlaceSpaceByProjectFromModify(selectedRooms); } catch { }
                }
            }
        }

        /// <summary>
        /// Places one space per room through PlaceSpaceForRoom. That call takes the running count
        /// and returns it updated, so count ends as the number placed. The log is initialized
        /// before the loop and shown and disposed after it. A summary then reports rooms and spaces
        /// placed, with a hint about linked-document settings when a room's bounding setting was
        /// flagged.
        /// </summary>
        private void PlaceSpaceByProjectFromModify(List<Element> selectedRooms)
        {
            int count = 0;

            if (selectedRooms != null && selectedRooms.Count > 0)
            {
                LoggerByDataTable.Init(false, false, false);
                List<DocumentInfo> documentInfo = DocumentInfo.GetAllDocumentsInformation(_elementBrowser.uiApp.ActiveUIDocument.Document, false);

                bool isRoomBoundToOtherProject = false;
                bool setLinks = false;

                // The linked documents are only checked for presence. The list is cleared at once,
                // and only setLinks is kept to decide whether room bounding is checked.
                List<Document> linkedDocuments = DocumentUtils.GetLinkedDocuments(_elementBrowser.uiApp.ActiveUIDocument.Document);
                if (linkedDocuments != null && linkedDocuments.Count > 0)
                {
                    setLinks = true;
                    linkedDocuments.Clear();
                }

                foreach (Element element in selectedRooms)
                {
                    if (element != null)
                    {
                        Room room = element as Room;
                        if (room != null)
                        {
                            // The bounding check runs only while links exist and no room has yet
                            // been flagged; one hit is enough to add the hint.
                            if (setLinks && !isRoomBoundToOtherProject)
                            {
                                isRoomBoundToOtherProject = Functions.CommonFunctions.CheckIfRoomBoundingForElementIsSet(documentInfo, isRoomBoundToOtherProject, room);
                            }

                            count = Forms.CommonFunctions.PlaceSpaceForRoom(_elementBrowser.uiApp, count, room, documentInfo);
                        }
                    }
                }

                // Progress and its cancel button are hidden before the log is shown, so the log
                // window is not covered by progress UI.
                ProgressUtilities.HideCancel();
                ProgressUtilities.Hide();

                LoggerByDataTable.Show(true);
                LoggerByDataTable.Dispose();

                // Example: five rooms with three spaces placed formats the message with "5" and
                // "3". The result of the OKCancel dialog below is not used.
                string message = string.Format(Mui.Localization.GetString("messageInsertedSpacesBySelectedRooms"), selectedRooms.Count.ToString(), count.ToString());

                if (isRoomBoundToOtherProject)
                    message = message + "\n" + Mui.Localization.GetString("messagePleaseCheckYourLinkedDocumentProperties");


                MessageBox.Show(message, AppDomainUtils.ConfigAppDomain.GetComponentName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Updates the selected rooms or spaces. The selection must hold exactly one category, and
        /// that category must be -2000160 or -2003600. When settings allow matching, the elements
        /// go to GeneralParameterCreatorForm with a mapping file. Otherwise the user picks one
        /// element of the same category in a nested picker, and MatchSpaceRoomParameters is called
        /// with that picked element and each selected element.
        /// </summary>
        private void menuItemUpdateRoomSpace_Click(object sender, EventArgs e)
        {
            List<ElementInfoCS> selElementInfoCSList = this._elementBrowser.GetSelectedElementInfoCSList();

            if (selElementInfoCSList != null && selElementInfoCSList.Count > 0)
            {
                List<Element> selectedValues = new List<Element>();

                HashSet<long> categoryIds = new HashSet<long>();

                foreach (var item in selElementInfoCSList)
                {
                    if (item != null && item.Element != null)
                    {
                        selectedValues.Add(item.Element);

                        // Elements without a category are still added to selectedValues but do not
                        // count toward categoryIds.
                        if (item.Element.Category != null && item.Element.Category.Id != null && !categoryIds.Contains(item.Element.Category.Id.IntOrLong()))
                        {
                            categoryIds.Add(item.Element.Category.Id.IntOrLong());
                        }
                    }
                }

                // Example: a selection mixing two categories gives two ids and shows the message;
                // a selection where no element has a category gives zero.
                if (categoryIds.Count > 1 || categoryIds.Count == 0)
                {
                    MessageBox.Show(Mui.Localization.GetString("messagePleaseSelectOnlyOneCartegory"), AppDomainUtils.ConfigAppDomain.GetComponentName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // Any other single category ends the command silently.
                    if (selectedValues[0].Category.Id.IntOrLong() != -2000160L && selectedValues[0].Category.Id.IntOrLong() != -2003600L)
                        return;

                    // Matching stays on unless the settings load and mark the selected element's
                    // category as taken from the project: RoomFromProject for rooms and
                    // SpaceFromProject for spaces.
                    bool matchSetSpaces = true;

                    DataLoadConfigurationFields defaultValues = Functions.CommonFunctions.GetDataLoadConfigurationSettings();

                    if (defaultValues != null)
                    {
                        //get from settings
                        if (selectedValues[0].Category.Id.IntOrLong() == (int)BuiltInCategory.OST_Rooms)
                        {
                            matchSetSpaces = !defaultValues.RoomFromProject;
                        }
                        else if (selectedValues[0].Category.Id.IntOrLong() == (int)BuiltInCategory.OST_MEPSpaces)
                        {
                            matchSetSpaces = !defaultValues.SpaceFromProject;
                        }
                    }

                    if (matchSetSpaces)
                    {
                        bool cancel = false;

                        string fileName = string.Empty;
                        string folder = string.Empty;

                        if (selectedValues[0].Category.Id.IntOrLong() == (int)BuiltInCategory.OST_Rooms)
                        {
                            // Cancelling the file prompt is not checked here, so the form still
                            // opens with whatever file was returned.
                            Functions.CommonFunctions.GetInitialFile("room", ref fileName, ref folder, ref cancel);
                        }
                        else if (selectedValues[0].Category.Id.IntOrLong() == (int)BuiltInCategory.OST_MEPSpaces)
                        {
                            Functions.CommonFunctions.GetInitialFile("space", ref fileName, ref folder, ref cancel);
                        }

                        // The form gets the selected elements, _initialDirectory and the returned
                        // file name. Only an OK result refreshes the grid, and refresh errors are
                        // swallowed.
                        using (GeneralParameterCreatorForm form = new GeneralParameterCreatorForm(this._elementBrowser.uiApp, Mui.Localization.GetString("menuItemUpdateRoomSpace"), selectedValues, this._initialDirectory, fileName, true, true, true))
                            if (form.ShowDialog() == DialogResult.OK) { try { this._elementBrowser.RefreshAllData(true); } catch { } }
                    }
                    else
                    {
                        // The picker is limited to the same category id as the selection.
                        int count = 0; HashSet<long> pickerCategoryIds = new HashSet<long>();
                        if (selectedValues[0].Category.Id.IntOrLong() == -2000160L)
                            pickerCategoryIds.Add(-2000160L);
                        else
                            pickerCategoryIds.Add(-2003600L);

                        // Any existing Revit selection is cleared before the picker opens.
                        if (this._elementBrowser.uiApp != null && this._elementBrowser.uiApp.ActiveUIDocument != null && this._elementBrowser.uiApp.ActiveUIDocument.Selection.GetElementIds().Count > 0)
                        {
                            SelectionUtils.ClearSelection(_elementBrowser.uiApp.ActiveUIDocument);
                        }

                        // The picker gets its own controller of this class with an empty initial
                        // directory, so its grid also has the room and space menu commands.
                        MODIFY2_TEST pickerForm = new MODIFY2_TEST(false, true, string.Empty, string.Empty);
                        pickerForm.FormController = new Modify2CommonCommandsForAreas(string.Empty);
                        pickerForm.CategoryIds = pickerCategoryIds;
                        if (pickerForm.buttonAdjustView != null)
                        {
                            pickerForm.buttonAdjustView.Visible = false;
                        }
                        // count is still 0 here, so this call always runs.
                        if (count == 0 && pickerForm != null)
                        {
                            pickerForm.DissablePickCategoriesButton(true);
                        }
                        pickerForm.Text = Mui.Localization.GetString("menuItemUpdateRoomSpace");
                        // Cancelling the picker leaves the loop. Exactly one picked element
                        // applies the match, refreshes the grid and returns. Any other count asks
                        // the user to pick again: OK reopens the picker and Cancel ends the
                        // command.
                        do
                        {
                            if (pickerForm.ShowDialog(this._elementBrowser.uiApp, string.Empty) != DialogResult.OK)
                                break;

                            List<Element> selectedTargetValues = pickerForm.elementBrowser.GetSelectedElements();

                            if (selectedTargetValues != null && selectedTargetValues.Count == 1)
                            {
                                foreach (var selectedValue in selectedValues)
                                {
                                    SpatialElementUtils.MatchSpaceRoomParameters(selectedTargetValues[0], selectedValue);
                                }
                                _elementBrowser.RefreshAllData(true);
                                return;
                            }
                        } while (MessageBox.Show(Mui.Localization.GetString("messagePleaseSelectOneDataRow"), CurrentComponent.Component.DisplayName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK);
                    }
                }
            }
            else
            {
                // With no selected rows there is nothing to update, so the user is asked to select
                // a row.
                MessageBox.Show(Mui.Localization.GetString("messagePleaseSelectOneDataRow"), AppDomainUtils.ConfigAppDomain.GetComponentName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region Class variables
        /// <summary>
        /// Empty unless the constructor that takes a directory supplied one.
        /// </summary>
        private string _initialDirectory = string.Empty;
        #endregion

        #region Class properties
        /// <summary>
        /// The three menu items are created in InitalizeMenuCommands, enabled or disabled in
        /// cmGrid_Opening and handled by the click methods above.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuItemUpdateRoomSpace;
        private System.Windows.Forms.ToolStripMenuItem menuItemSplitSpaceBySelectedLevel;
        private System.Windows.Forms.ToolStripMenuItem menuItemInsertSpaceBySelectedRooms;
        #endregion
    }
}
