/*
 * Adds airflow calculation commands to the right-click menu of an element browser grid of rooms or
 * spaces. The constructor flag chooses either a supply set or an exhaust set.
 * InitalizeMenuCommands builds the items for that set and places them ahead of the first menu
 * separator. Each time the menu opens, cmGrid_Opening loads the parameter mapping once and enables
 * only an item whose input parameter matches the single selected column. Each click handler walks
 * the distinct editable rows of the selected cells, reads inputs from the bound element, computes
 * an airflow, writes it to the built-in design supply or exhaust airflow parameter and then
 * refreshes the browser data. The handlers depend on parameterMappingData, which is filled on the
 * first menu opening, so the menu must open before any click can run a calculation.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JalvoFen.ElementExtentions;
using Ac.Mui;
using JalvoFen.Revit.RAS.GlobalParameters;
using JalvoFen.Revit.RAS.Forms;
using JalvoFen.Utilities;
using JalvoFen.ElementUtils;
using Autodesk.Revit.DB;
using JalvoFen.Revit.UnitUtilities;
using AppDomainUtils = JalvoFen.Utilities.AppDomainUtils;

namespace JalvoFen.Revit.RAS.ModifyController
{
    /// <summary>
    /// Controller built on the shared Modify2 command controller. It reuses the base grid context
    /// menu and adds room or space airflow calculations for one mode, which supplyAirflowForm fixes
    /// for the object's whole life.
    /// </summary>
    public class CalculateSupplyModify2CommonCommandsForAreas : JalvoFen.Revit.Extentions.Common.Controls.Modify2.Controllers.Modify2CommonCommandsCntroller
    {
        /// <summary>
        /// Supply items are created only in supply mode and exhaust items only in exhaust mode. The
        /// other mode's fields stay null, which is why cmGrid_Opening null-checks a whole set
        /// before touching it.
        /// </summary>
        private ToolStripMenuItem menuItemCalculateSpecifiedSupplyAirflowByArea;

        private ToolStripMenuItem menuItemCalculateSpecifiedSupplyAirflowByChanges;

        private ToolStripMenuItem menuItemCalculateSpecifiedSupplyAirflowByPerson;
        /// <summary>
        /// Exhaust items are assigned in CreateContextMenuForExhaustAirflow, and each is wired to
        /// the click handler of the same name.
        /// </summary>
        private ToolStripMenuItem menuItemCalculateSpecifiedExhaustAirflowByArea;

        private ToolStripMenuItem menuItemCalculateSpecifiedExhaustAirflowByChangesPerHour;

        private ToolStripMenuItem menuItemCalculateSpecifiedExhaustAirflowByPerson;

        private ToolStripMenuItem menuItemCalculateSpecifiedExhaustAirflowByFixtureUnit;

        /// <summary>
        /// The per-space item runs no formula: its handler copies the mapped per-space value
        /// straight into the exhaust airflow.
        /// </summary>
        private ToolStripMenuItem menuItemCalculateSpecifiedExhaustAirflowBySpace;

        /// <summary>
        /// Maps logical parameter names to element parameters for the document's display unit
        /// system. It stays null until the first cmGrid_Opening, and every enabling check and click
        /// handler passes it on for parameter lookups.
        /// </summary>
        public GlobalParameters.ParametersMappingData parameterMappingData = null;

        /// <summary>
        /// True selects the supply command set and false the exhaust set. It decides both which
        /// items InitalizeMenuCommands creates and which set cmGrid_Opening enables.
        /// </summary>
        private bool supplyAirflowForm = true;

        /// <summary>
        /// Parameterless construction keeps the default supply mode.
        /// </summary>
        public CalculateSupplyModify2CommonCommandsForAreas() { }

        /// <summary>
        /// Passing false builds the exhaust variant. The flag must be set before
        /// InitalizeMenuCommands runs, because that call reads it to choose which items to create.
        /// </summary>
        public CalculateSupplyModify2CommonCommandsForAreas(bool supplyAirflow) { supplyAirflowForm = supplyAirflow; }

        /// <summary>
        /// Runs each time the grid's context menu opens. It prepares the mapping, lets the base
        /// class set up its items, hides three base items, then enables at most one airflow item
        /// whose input column is selected. Each item's name match is tested on its own, so a
        /// selection spanning several columns leaves every item disabled.
        /// </summary>
        public override void cmGrid_Opening(object sender, EventArgs e)
        {
            // The mapping is built once and reused on later openings, so a change of the
            // document's unit system after that point does not rebuild it.
            if (parameterMappingData==null)
            {
                // Imperial is the fallback when the active document or its unit system cannot be
                // read. Any exception thrown during the lookup is swallowed and this default
                // stays.
                var displayUnitSystem = DisplayUnit.IMPERIAL;
                try
                {
                    if (_elementBrowser.uiApp != null && _elementBrowser.uiApp.ActiveUIDocument.Document != null)
                    {
                        displayUnitSystem = _elementBrowser.uiApp.ActiveUIDocument.Document.DisplayUnitSystem;
                    }
                }
                catch
                {

                }
                // The mapping is requested for the chosen unit system, and all later parameter
                // name lookups in this class go through it.
                parameterMappingData = GlobalParameters.GlobalParameters.GetParameterMappingData(displayUnitSystem);
            }
            // The base handler runs first, and the hiding and enabling below come after it, so
            // they override anything the base sets on these items.
            base.cmGrid_Opening(sender, e);
            base.cmGrid_Opening(sender, e);
            // Room data, elevation and coordinate commands from the base menu are hidden for this
            // grid.
            menuItemShowRoomData.Visible = false;
            menuItemCalculateElevations.Visible = false;
            menuItemCalculateCoordinates.Visible = false;
            // Both values are reset on every opening. currentParameter keeps its initial value
            // unless the selection lies in exactly one column.
            bool singleColumnSelected = false;
            string currentParameter = string.Empty;
            try
            {
                // Distinct owning columns of all selected cells. For example, cells in three rows
                // of one column give one column, whose Name becomes currentParameter, while cells
                // from two columns give a count of two and no name.
                var columns = _elementBrowser.bidBrowser.dataGridView.SelectedCells.Cast<DataGridViewCell>().Select(cell => cell.OwningColumn).Distinct();
                if (columns != null)
                {
                    singleColumnSelected = true;
                    if (columns.Count() != 1)
                    {
                        singleColumnSelected = false;
                    }
                    if (singleColumnSelected)
                    {
                        currentParameter = columns.First().Name;
                    }
                }
            }
            catch
            {
                // If reading the selection throws, the opening continues as if no single column
                // were selected.
                singleColumnSelected = false;
            }
            // Only the item set for the current mode is touched, because the other set was never
            // created.
            if (supplyAirflowForm)
            {
                // The guard skips all enabling when the items do not exist yet, for example if the
                // menu opens before InitalizeMenuCommands has run.
                if (menuItemCalculateSpecifiedSupplyAirflowByArea != null && menuItemCalculateSpecifiedSupplyAirflowByChanges != null && menuItemCalculateSpecifiedSupplyAirflowByPerson != null)
                {
                    // All items start disabled on each opening, so an item enabled for an earlier
                    // selection does not stay enabled.
                    menuItemCalculateSpecifiedSupplyAirflowByArea.Enabled = false;
                    menuItemCalculateSpecifiedSupplyAirflowByChanges.Enabled = false;
                    menuItemCalculateSpecifiedSupplyAirflowByPerson.Enabled = false;
                    // Both sides are lowered, so the match ignores case. The column Name must
                    // equal the mapped supply-per-area parameter name before the area-based
                    // calculation is offered.
                    if (currentParameter.ToLower().Equals(RoomSpaceGlobalParameters.SupplyAirPerArea_ParameterName(parameterMappingData).ToLower()))
                    {
                        menuItemCalculateSpecifiedSupplyAirflowByArea.Enabled = true;
                    }
                    // The changes-per-hour and per-person items follow the same case-insensitive
                    // test against their own mapped names.
                    if (currentParameter.ToLower().Equals(RoomSpaceGlobalParameters.SupplyAirChangesPerHour_ParameterName(parameterMappingData).ToLower()))
                    {
                        menuItemCalculateSpecifiedSupplyAirflowByChanges.Enabled = true;
                    }
                    if (currentParameter.ToLower().Equals(RoomSpaceGlobalParameters.SupplyAirPerPerson_ParameterName(parameterMappingData).ToLower()))
                    {
                        menuItemCalculateSpecifiedSupplyAirflowByPerson.Enabled = true;
                    }
                }
            }
            else
            {
                // Same pattern for the five exhaust items: all must exist, all are disabled first,
                // and each is re-enabled only when the single selected column is its own input
                // parameter.
                if (menuItemCalculateSpecifiedExhaustAirflowByArea != null && menuItemCalculateSpecifiedExhaustAirflowByChangesPerHour != null && menuItemCalculateSpecifiedExhaustAirflowByPerson != null && menuItemCalculateSpecifiedExhaustAirflowByFixtureUnit != null && menuItemCalculateSpecifiedExhaustAirflowBySpace != null)
                {
                    menuItemCalculateSpecifiedExhaustAirflowByArea.Enabled = false;
                    menuItemCalculateSpecifiedExhaustAirflowByChangesPerHour.Enabled = false;
                    menuItemCalculateSpecifiedExhaustAirflowByPerson.Enabled = false;
                    menuItemCalculateSpecifiedExhaustAirflowByFixtureUnit.Enabled = false;
                    menuItemCalculateSpecifiedExhaustAirflowBySpace.Enabled = false;
                    if (currentParameter.ToLower().Equals(RoomSpaceGlobalParameters.ExhaustAirPerArea_ParameterName(parameterMappingData).ToLower()))
                    {
                        menuItemCalculateSpecifiedExhaustAirflowByArea.Enabled = true;
                    }
                    if (currentParameter.ToLower().Equals(RoomSpaceGlobalParameters.ExhaustAirChangesPerHour_ParameterName(parameterMappingData).ToLower()))
                    {
                        menuItemCalculateSpecifiedExhaustAirflowByChangesPerHour.Enabled = true;
                    }
                    if (currentParameter.ToLower().Equals(RoomSpaceGlobalParameters.ExhaustAirPerPerson_ParameterName(parameterMappingData).ToLower()))
                    {
                        menuItemCalculateSpecifiedExhaustAirflowByPerson.Enabled = true;
                    }
                    // The fixture-unit and per-space items use the same matching, each against its
                    // own mapped parameter name.
                    if (currentParameter.ToLower().Equals(RoomSpaceGlobalParameters.ExhaustAirPerFixtureUnit_ParameterName(parameterMappingData).ToLower()))
                    {
                        menuItemCalculateSpecifiedExhaustAirflowByFixtureUnit.Enabled = true;
                    }
                    if (currentParameter.ToLower().Equals(RoomSpaceGlobalParameters.ExhaustAirPerSpace_ParameterName(parameterMappingData).ToLower()))
                    {
                        menuItemCalculateSpecifiedExhaustAirflowBySpace.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Adds this controller's items after the base menu is built. The base call must come first
        /// because the separator index is taken from the items it created.
        /// </summary>
        public override void InitalizeMenuCommands()
        {
            base.InitalizeMenuCommands();

            // Index of the first separator in the current menu. The create methods insert relative
            // to it, so at least three items (supply) or four items (exhaust) must come before it,
            // or Insert gets a negative index and throws.
            int firstSeparatorIndex = GuiControlUtils.GetFirstMenuSeparatorIndex(GridContextMenu.Items);
            if (supplyAirflowForm)
            {
                CreateContextMenuForSupplyAirflow(firstSeparatorIndex);
            }
            else
            {
                CreateContextMenuForExhaustAirflow(firstSeparatorIndex);
            }
        }

        /// <summary>
        /// Inserts the three supply items at separator-3, separator-2 and separator-1, in that
        /// order. Each insert shifts the items after it: with the separator at 10, the new items
        /// land at 7, 8 and 9, the items that sat at 7 to 9 move to 10 to 12, and the separator
        /// moves to 13. The block therefore sits just before the last three items ahead of the
        /// separator.
        /// </summary>
        private void CreateContextMenuForSupplyAirflow(int firstSeparatorIndex)
        {
            this.menuItemCalculateSpecifiedSupplyAirflowByArea = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCalculateSpecifiedSupplyAirflowByArea.Name = "menuItemCalculateSpecifiedSupplyAirflowByArea";
            this.menuItemCalculateSpecifiedSupplyAirflowByArea.Size = new System.Drawing.Size(203, 22);
            // Display text comes from the localization table under the same key as the item's
            // Name.
            this.menuItemCalculateSpecifiedSupplyAirflowByArea.Text = Localization.GetString("menuItemCalculateSpecifiedSupplyAirflowByArea");
            // Click is wired to the handler of the matching name, while Enabled is controlled
            // later by cmGrid_Opening.
            this.menuItemCalculateSpecifiedSupplyAirflowByArea.Click += new System.EventHandler(menuItemCalculateSpecifiedSupplyAirflowByArea_Click);
            GridContextMenu.Items.Insert(firstSeparatorIndex - 3, menuItemCalculateSpecifiedSupplyAirflowByArea);

            this.menuItemCalculateSpecifiedSupplyAirflowByChanges = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCalculateSpecifiedSupplyAirflowByChanges.Name = "menuItemCalculateSpecifiedSupplyAirflowByChanges";
            this.menuItemCalculateSpecifiedSupplyAirflowByChanges.Size = new System.Drawing.Size(203, 22);
            this.menuItemCalculateSpecifiedSupplyAirflowByChanges.Text = Localization.GetString("menuItemCalculateSpecifiedSupplyAirflowByChanges");
            this.menuItemCalculateSpecifiedSupplyAirflowByChanges.Click += new System.EventHandler(menuItemCalculateSpecifiedSupplyAirflowByChanges_Click);
            GridContextMenu.Items.Insert(firstSeparatorIndex - 2, menuItemCalculateSpecifiedSupplyAirflowByChanges);

            this.menuItemCalculateSpecifiedSupplyAirflowByPerson = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCalculateSpecifiedSupplyAirflowByPerson.Name = "menuItemCalculateSpecifiedSupplyAirflowByPerson";
            this.menuItemCalculateSpecifiedSupplyAirflowByPerson.Size = new System.Drawing.Size(203, 22);
            this.menuItemCalculateSpecifiedSupplyAirflowByPerson.Text = Localization.GetString("menuItemCalculateSpecifiedSupplyAirflowByPerson");
            this.menuItemCalculateSpecifiedSupplyAirflowByPerson.Click += new System.EventHandler(menuItemCalculateSpecifiedSupplyAirflowByPerson_Click);
            GridContextMenu.Items.Insert(firstSeparatorIndex - 1, menuItemCalculateSpecifiedSupplyAirflowByPerson);
        }

        /// <summary>
        /// Inserts the five exhaust items from separator-4 up to the separator index itself, in
        /// order. With the separator at 10, they occupy 6 to 10, the four items that sat at 6 to 9
        /// follow at 11 to 14, and the separator ends at 15. As in supply mode, the block goes
        /// ahead of the last items before the separator, here four of them.
        /// </summary>
        private void CreateContextMenuForExhaustAirflow(int firstSeparatorIndex)
        {
            this.menuItemCalculateSpecifiedExhaustAirflowByArea = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCalculateSpecifiedExhaustAirflowByArea.Name = "menuItemCalculateSpecifiedExhaustAirflowByArea";
            this.menuItemCalculateSpecifiedExhaustAirflowByArea.Size = new System.Drawing.Size(203, 22);
            this.menuItemCalculateSpecifiedExhaustAirflowByArea.Text = Localization.GetString("menuItemCalculateSpecifiedExhaustAirflowByArea");
            this.menuItemCalculateSpecifiedExhaustAirflowByArea.Click += new System.EventHandler(menuItemCalculateSpecifiedExhaustAirflowByArea_Click);
            GridContextMenu.Items.Insert(firstSeparatorIndex - 4, menuItemCalculateSpecifiedExhaustAirflowByArea);

            this.menuItemCalculateSpecifiedExhaustAirflowByChangesPerHour = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCalculateSpecifiedExhaustAirflowByChangesPerHour.Name = "menuItemCalculateSpecifiedExhaustAirflowByChangesPerHour";
            this.menuItemCalculateSpecifiedExhaustAirflowByChangesPerHour.Size = new System.Drawing.Size(203, 22);
            this.menuItemCalculateSpecifiedExhaustAirflowByChangesPerHour.Text = Localization.GetString("menuItemCalculateSpecifiedExhaustAirflowByChangesPerHour");
            this.menuItemCalculateSpecifiedExhaustAirflowByChangesPerHour.Click += new System.EventHandler(menuItemCalculateSpecifiedExhaustAirflowByChangesPerHour_Click);
            GridContextMenu.Items.Insert(firstSeparatorIndex - 3, menuItemCalculateSpecifiedExhaustAirflowByChangesPerHour);

            this.menuItemCalculateSpecifiedExhaustAirflowByPerson = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCalculateSpecifiedExhaustAirflowByPerson.Name = "menuItemCalculateSpecifiedExhaustAirflowByPerson";
            this.menuItemCalculateSpecifiedExhaustAirflowByPerson.Size = new System.Drawing.Size(203, 22);
            this.menuItemCalculateSpecifiedExhaustAirflowByPerson.Text = Localization.GetString("menuItemCalculateSpecifiedExhaustAirflowByPerson");
            this.menuItemCalculateSpecifiedExhaustAirflowByPerson.Click += new System.EventHandler(menuItemCalculateSpecifiedExhaustAirflowByPerson_Click);
            GridContextMenu.Items.Insert(firstSeparatorIndex - 2, menuItemCalculateSpecifiedExhaustAirflowByPerson);

            this.menuItemCalculateSpecifiedExhaustAirflowByFixtureUnit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCalculateSpecifiedExhaustAirflowByFixtureUnit.Name = "menuItemCalculateSpecifiedExhaustAirflowByFixtureUnit";
            this.menuItemCalculateSpecifiedExhaustAirflowByFixtureUnit.Size = new System.Drawing.Size(203, 22);
            this.menuItemCalculateSpecifiedExhaustAirflowByFixtureUnit.Text = Localization.GetString("menuItemCalculateSpecifiedExhaustAirflowByFixtureUnit");
            this.menuItemCalculateSpecifiedExhaustAirflowByFixtureUnit.Click += new System.EventHandler(menuItemCalculateSpecifiedExhaustAirflowByFixtureUnit_Click);
            GridContextMenu.Items.Insert(firstSeparatorIndex - 1, menuItemCalculateSpecifiedExhaustAirflowByFixtureUnit);

            this.menuItemCalculateSpecifiedExhaustAirflowBySpace = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCalculateSpecifiedExhaustAirflowBySpace.Name = "menuItemCalculateSpecifiedExhaustAirflowBySpace";
            this.menuItemCalculateSpecifiedExhaustAirflowBySpace.Size = new System.Drawing.Size(203, 22);
            this.menuItemCalculateSpecifiedExhaustAirflowBySpace.Text = Localization.GetString("menuItemCalculateSpecifiedExhaustAirflowBySpace");
            this.menuItemCalculateSpecifiedExhaustAirflowBySpace.Click += new System.EventHandler(menuItemCalculateSpecifiedExhaustAirflowBySpace_Click);
            // This insert uses the unshifted separator index, but the four earlier inserts have
            // already moved the separator. It therefore still lands directly after the
            // fixture-unit item.
            GridContextMenu.Items.Insert(firstSeparatorIndex, menuItemCalculateSpecifiedExhaustAirflowBySpace);
        }

        /// <summary>
        /// Copies the mapped exhaust-per-space value of each editable selected space straight into
        /// the built-in design exhaust airflow parameter, with no formula or unit conversion. Rows
        /// missing either parameter are skipped, and a message naming the missing parameters
        /// appears for the first such row only.
        /// </summary>
        private void menuItemCalculateSpecifiedExhaustAirflowBySpace_Click(object sender, EventArgs e)
        {
            try
            {
                // Selected cells are reduced to their distinct rows, so picking several cells in
                // one row processes that space once. Every handler below starts the same way.
                var rows = _elementBrowser.bidBrowser.dataGridView.SelectedCells.Cast<DataGridViewCell>().Select(cell => cell.OwningRow).Distinct().ToList();
                if (rows != null)
                {
                    // Read-only rows are left out, so only editable rows are written.
                    var processingRows = rows.Where(r => !r.ReadOnly).ToList();
                    if (processingRows != null)
                    {
                        // Limits the warning to one dialog per click, however many rows lack
                        // parameters.
                        bool showMessage = true;
                        foreach (var row in processingRows)
                        {
                            // The bound data row holds the element info under this column key. If
                            // the cast yields null, the Element access throws and the outer catch
                            // ends the whole run, skipping the remaining rows and the refresh.
                            var thisElement = (_elementBrowser.GetBoundRow(row)["AGAElementHid"] as ElementInfoCS).Element;
                            if (thisElement != null)
                            {
                                var parameter = ParametersMappingData.GetParameterByMappingData(thisElement, parameterMappingData, RoomSpaceGlobalParameters.ExhaustAirPerSpace_ParameterName(parameterMappingData));
                                var parameterResult = ParameterUtilsAc.GetParameter(thisElement, BuiltInParameter.ROOM_DESIGN_EXHAUST_AIRFLOW_PARAM);
                                if (parameter != null && parameterResult != null)
                                {
                                    // The value read with AsDouble is written unchanged to the
                                    // exhaust airflow parameter.
                                    var value = parameter.AsDouble();
                                    parameterResult.Set(value);
                                }
                                else
                                {
                                    // The message lists each missing parameter on its own line, so
                                    // if both are missing both names appear.
                                    if (showMessage)
                                    {
                                        string missing = string.Empty;
                                        if (parameter == null)
                                        {
                                            missing += "- Exhaust Air per Space\n";
                                        }
                                        if (parameterResult == null)
                                        {
                                            missing += "- Specified Exhaust Airflow";
                                        }
                                        MessageBox.Show(string.Format(Localization.GetString("messageFollowingParametersAreMissing"), missing), AppDomainUtils.ConfigAppDomain.GetComponentName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        // After the first message, later rows with missing
                                        // parameters are skipped silently.
                                        showMessage = false;
                                    }
                                }
                            }
                        }
                        // The browser data is refreshed once after all rows are processed, not
                        // after each row.
                        _elementBrowser.RefreshAllData(false);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Sets exhaust airflow to the number of plumbing fixtures found in each space times the
        /// mapped exhaust-per-fixture-unit rate. Each fixture instance counts as one, so three
        /// fixtures at 15 L/s give 45 L/s, and a space with no matching fixtures gets 0.
        /// </summary>
        private void menuItemCalculateSpecifiedExhaustAirflowByFixtureUnit_Click(object sender, EventArgs e)
        {
            try
            {
                var rows = _elementBrowser.bidBrowser.dataGridView.SelectedCells.Cast<DataGridViewCell>().Select(cell => cell.OwningRow).Distinct().ToList();
                if (rows != null)
                {
                    var processingRows = rows.Where(r => !r.ReadOnly).ToList();
                    if (processingRows != null)
                    {
                        foreach (var row in processingRows)
                        {
                            var thisElement = (_elementBrowser.GetBoundRow(row)["AGAElementHid"] as ElementInfoCS).Element;
                            if (thisElement != null)
                            {
                                // This per-row try means a failure on one space skips only that
                                // space. The loop goes on and the refresh still runs.
                                try
                                {
                                    var exhaustAirPerFixtureUnit = ParametersMappingData.GetParameterByMappingData(thisElement, parameterMappingData, RoomSpaceGlobalParameters.ExhaustAirPerFixtureUnit_ParameterName(parameterMappingData));
                                    var parameterResult = ParameterUtilsAc.GetParameter(thisElement, BuiltInParameter.ROOM_DESIGN_EXHAUST_AIRFLOW_PARAM);
                                    var spaceNumberParameter = ParameterUtilsAc.GetParameter(thisElement, BuiltInParameter.ROOM_NUMBER);
                                    // The space number is needed to match fixtures. Without it, or
                                    // without either airflow parameter, the row is left unchanged
                                    // and no message is shown.
                                    if (spaceNumberParameter != null && exhaustAirPerFixtureUnit != null && parameterResult != null)
                                    {
                                        // Model bounding box of the space. A space without one is
                                        // skipped because no search region can be built.
                                        var thisElementBb = thisElement.get_BoundingBox(null);
                                        if (thisElementBb != null)
                                        {
                                            string number = string.Empty;
                                            // A failure reading the number is swallowed, and
                                            // counting continues with number at its initial value.
                                            try
                                            {
                                                number = spaceNumberParameter.AsString();
                                            }
                                            catch
                                            {

                                            }
                                            // Candidates are fixtures whose bounding boxes
                                            // intersect the space's axis-aligned box. That box can
                                            // overlap neighbouring spaces, so the space-number
                                            // check below decides which candidates actually count.
                                            var boundingBoxFilter = new Autodesk.Revit.DB.BoundingBoxIntersectsFilter(new Outline(thisElementBb.Min, thisElementBb.Max));
                                            // Searches the active document for family instances in
                                            // the plumbing fixture category whose boxes pass the
                                            // intersection filter.
                                            var selectedElements = new FilteredElementCollector(_elementBrowser.uiApp.ActiveUIDocument.Document)
                                                .WherePasses(boundingBoxFilter)
                                                .OfClass(typeof(FamilyInstance))
                                                .OfCategory(BuiltInCategory.OST_PlumbingFixtures)
                                                .ToElements();
                                            var fixtureCount = 0;
                                            if (selectedElements != null)
                                            {
                                                foreach (FamilyInstance fixture in selectedElements)
                                                {
                                                    try
                                                    {
                                                        // Each fixture's space number is read through
                                                        // ElementInfoCS and compared case-insensitively. An
                                                        // exception here skips only that fixture. If number
                                                        // is null, ToLower throws for every fixture, so the
                                                        // count stays 0.
                                                        var fixtureInfo = new ElementInfoCS(fixture, true);
                                                        if (fixtureInfo.SpaceNumber.ToLower().Equals(number.ToLower()))
                                                        {
                                                            fixtureCount++;
                                                        }
                                                    }
                                                    catch
                                                    {

                                                    }
                                                }
                                            }

                                            // The rate is converted out of internal units with the
                                            // L/s helper, multiplied by the count, then converted
                                            // back before Set. For example, two fixtures at 25 L/s
                                            // give 50 L/s.
                                            var exhaustAirflow = exhaustAirPerFixtureUnit.AsDouble().DUT_LITERS_PER_SECOND_FromApi() * fixtureCount;
                                            parameterResult.Set(exhaustAirflow.DUT_LITERS_PER_SECOND_ToApi());
                                        }
                                    }
                                }
                                catch
                                {

                                }
                            }
                        }
                        _elementBrowser.RefreshAllData(false);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Exhaust airflow is the number of people times the mapped exhaust-per-person rate. For
        /// example, 4 occupants at 10 L/s each give 40 L/s, and 0 occupants give 0.
        /// </summary>
        private void menuItemCalculateSpecifiedExhaustAirflowByPerson_Click(object sender, EventArgs e)
        {
            try
            {
                var rows = _elementBrowser.bidBrowser.dataGridView.SelectedCells.Cast<DataGridViewCell>().Select(cell => cell.OwningRow).Distinct().ToList();
                if (rows != null)
                {
                    var processingRows = rows.Where(r => !r.ReadOnly).ToList();
                    if (processingRows != null)
                    {
                        foreach (var row in processingRows)
                        {
                            var thisElement = (_elementBrowser.GetBoundRow(row)["AGAElementHid"] as ElementInfoCS).Element;
                            if (thisElement != null)
                            {
                                var occupantsCount = ParameterUtilsAc.GetParameter(thisElement, BuiltInParameter.ROOM_NUMBER_OF_PEOPLE_PARAM);
                                var exhaustAirPerPerson = ParametersMappingData.GetParameterByMappingData(thisElement, parameterMappingData, RoomSpaceGlobalParameters.ExhaustAirPerPerson_ParameterName(parameterMappingData));
                                var parameterResult = ParameterUtilsAc.GetParameter(thisElement, BuiltInParameter.ROOM_DESIGN_EXHAUST_AIRFLOW_PARAM);
                                // If any of the three parameters is missing, the row is left
                                // untouched and no message is shown, unlike the per-space handler.
                                if (occupantsCount != null && exhaustAirPerPerson != null && parameterResult != null)
                                {
                                    var occupants = occupantsCount.AsDouble();
                                    var exhaustPerPerson = exhaustAirPerPerson.AsDouble();
                                    // Only the per-person rate goes through the L/s helper,
                                    // because occupants is a plain count. The product is converted
                                    // back to internal units before Set.
                                    exhaustPerPerson = exhaustPerPerson.DUT_LITERS_PER_SECOND_FromApi();
                                    var value = occupants * exhaustPerPerson;
                                    parameterResult.Set(value.DUT_LITERS_PER_SECOND_ToApi());
                                }
                            }
                        }
                        _elementBrowser.RefreshAllData(false);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Exhaust airflow from the space volume in cubic metres multiplied by the changes-per-hour
        /// value, in m³/h; divided by 3.6 it is L/s, converted before it is written.
        /// </summary>
        private void menuItemCalculateSpecifiedExhaustAirflowByChangesPerHour_Click(object sender, EventArgs e)
        {
            try
            {
                var rows = _elementBrowser.bidBrowser.dataGridView.SelectedCells.Cast<DataGridViewCell>().Select(cell => cell.OwningRow).Distinct().ToList();
                if (rows != null)
                {
                    var processingRows = rows.Where(r => !r.ReadOnly).ToList();
                    if (processingRows != null)
                    {
                        foreach (var row in processingRows)
                        {
                            var thisElement = (_elementBrowser.GetBoundRow(row)["AGAElementHid"] as ElementInfoCS).Element;
                            if (thisElement != null)
                            {
                                // Volume feeds this calculation, so a space whose volume reads 0
                                // gets an exhaust airflow of 0.
                                var calculatedVolume = ParameterUtilsAc.GetParameter(thisElement, BuiltInParameter.ROOM_VOLUME);
                                var exhaustAirChangesPerHour = ParametersMappingData.GetParameterByMappingData(thisElement, parameterMappingData, RoomSpaceGlobalParameters.ExhaustAirChangesPerHour_ParameterName(parameterMappingData));
                                var parameterResult = ParameterUtilsAc.GetParameter(thisElement, BuiltInParameter.ROOM_DESIGN_EXHAUST_AIRFLOW_PARAM);
                                if (calculatedVolume != null && exhaustAirChangesPerHour != null && parameterResult != null)
                                {
                                    // The changes-per-hour value is used as stored, without
                                    // conversion. For example, 60 m³ at 6 changes per hour gives
                                    // 360, and 360 / 3.6 = 100 L/s before conversion back for Set.
                                    var calculatedResult = calculatedVolume.AsDouble().DUT_CUBIC_METERS_FromApi();
                                    var changesPerHour = exhaustAirChangesPerHour.AsDouble();
                                    var value = calculatedResult * changesPerHour / 3.6;
                                    parameterResult.Set(value.DUT_LITERS_PER_SECOND_ToApi());
                                }
                            }
                        }
                        _elementBrowser.RefreshAllData(false);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Exhaust airflow is the floor area times the mapped exhaust-per-area rate. For example,
        /// 20 m² at 2.5 L/s per m² gives 50 L/s, converted back to internal units before it is
        /// written.
        /// </summary>
        private void menuItemCalculateSpecifiedExhaustAirflowByArea_Click(object sender, EventArgs e)
        {
            try
            {
                var rows = _elementBrowser.bidBrowser.dataGridView.SelectedCells.Cast<DataGridViewCell>().Select(cell => cell.OwningRow).Distinct().ToList();
                if (rows != null)
                {
                    var processingRows = rows.Where(r => !r.ReadOnly).ToList();
                    if (processingRows != null)
                    {
                        foreach (var row in processingRows)
                        {
                            var thisElement = (_elementBrowser.GetBoundRow(row)["AGAElementHid"] as ElementInfoCS).Element;
                            if (thisElement != null)
                            {

                                var calculatedArea = ParameterUtilsAc.GetParameter(thisElement, BuiltInParameter.ROOM_AREA);
                                var exhaustAirPerArea = ParametersMappingData.GetParameterByMappingData(thisElement, parameterMappingData, RoomSpaceGlobalParameters.ExhaustAirPerArea_ParameterName(parameterMappingData));
                                var parameterResult = ParameterUtilsAc.GetParameter(thisElement, BuiltInParameter.ROOM_DESIGN_EXHAUST_AIRFLOW_PARAM);
                                if (calculatedArea != null && exhaustAirPerArea != null && parameterResult != null)
                                {
                                    // Area and rate each go through their own unit helper before
                                    // multiplying, so the product matches the L/s helper used for
                                    // the write.
                                    var calculatedResult = calculatedArea.AsDouble().DUT_SQUARE_METERS_FromApi();
                                    var exhaustPerArea = exhaustAirPerArea.AsDouble();
                                    exhaustPerArea = exhaustPerArea.DUT_LITERS_PER_SECOND_SQUARE_METER_FromApi();
                                    var value = calculatedResult * exhaustPerArea;
                                    parameterResult.Set(value.DUT_LITERS_PER_SECOND_ToApi());
                                }
                            }
                        }
                        _elementBrowser.RefreshAllData(false);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Supply counterpart of the per-person exhaust calculation. For example, 6 occupants at 8
        /// L/s each give 48 L/s in the design supply airflow.
        /// </summary>
        private void menuItemCalculateSpecifiedSupplyAirflowByPerson_Click(object sender, EventArgs e)
        {
            try
            {
                var rows = _elementBrowser.bidBrowser.dataGridView.SelectedCells.Cast<DataGridViewCell>().Select(cell => cell.OwningRow).Distinct().ToList();
                if (rows != null)
                {
                    var processingRows = rows.Where(r => !r.ReadOnly).ToList();
                    if (processingRows != null)
                    {
                        foreach (var row in processingRows)
                        {
                            var thisElement = (_elementBrowser.GetBoundRow(row)["AGAElementHid"] as ElementInfoCS).Element;
                            if (thisElement != null)
                            {
                                var occupantsCount = ParameterUtilsAc.GetParameter(thisElement, BuiltInParameter.ROOM_NUMBER_OF_PEOPLE_PARAM);
                                var supplyAirPerPerson = ParametersMappingData.GetParameterByMappingData(thisElement, parameterMappingData, RoomSpaceGlobalParameters.SupplyAirPerPerson_ParameterName(parameterMappingData));
                                // The result goes to the built-in design supply airflow parameter,
                                // not the exhaust one.
                                var parameterResult = ParameterUtilsAc.GetParameter(thisElement, BuiltInParameter.ROOM_DESIGN_SUPPLY_AIRFLOW_PARAM);
                                if (occupantsCount != null && supplyAirPerPerson != null && parameterResult != null)
                                {
                                    var occupants = occupantsCount.AsDouble();
                                    var supplyPerPerson = supplyAirPerPerson.AsDouble();
                                    // As in the exhaust version, only the rate is unit-converted,
                                    // because the occupant count is a plain multiplier.
                                    supplyPerPerson = supplyPerPerson.DUT_LITERS_PER_SECOND_FromApi();
                                    var value = occupants * supplyPerPerson;
                                    parameterResult.Set(value.DUT_LITERS_PER_SECOND_ToApi());
                                }
                            }
                        }
                        _elementBrowser.RefreshAllData(false);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Supply airflow from volume in cubic metres times the supply changes-per-hour value, in m³/h;
        /// it goes through the same conversion to L/s as the exhaust version.
        /// </summary>
        private void menuItemCalculateSpecifiedSupplyAirflowByChanges_Click(object sender, EventArgs e)
        {
            try
            {
                var rows = _elementBrowser.bidBrowser.dataGridView.SelectedCells.Cast<DataGridViewCell>().Select(cell => cell.OwningRow).Distinct().ToList();
                if (rows != null)
                {
                    var processingRows = rows.Where(r => !r.ReadOnly).ToList();
                    if (processingRows != null)
                    {
                        foreach (var row in processingRows)
                        {
                            var thisElement = (_elementBrowser.GetBoundRow(row)["AGAElementHid"] as ElementInfoCS).Element;
                            if (thisElement != null)
                            {
                                // Volume, the mapped supply changes-per-hour value and the supply
                                // airflow parameter must all exist, or the row is skipped without
                                // a message.
                                var calculatedVolume = ParameterUtilsAc.GetParameter(thisElement, BuiltInParameter.ROOM_VOLUME);
                                var supplyAirChangesPerHour = ParametersMappingData.GetParameterByMappingData(thisElement, parameterMappingData, RoomSpaceGlobalParameters.SupplyAirChangesPerHour_ParameterName(parameterMappingData));
                                var parameterResult = ParameterUtilsAc.GetParameter(thisElement, BuiltInParameter.ROOM_DESIGN_SUPPLY_AIRFLOW_PARAM);
                                if (calculatedVolume != null && supplyAirChangesPerHour != null && parameterResult != null)
                                {
                                    var calculatedResult = calculatedVolume.AsDouble().DUT_CUBIC_METERS_FromApi();
                                    var changesPerHour = supplyAirChangesPerHour.AsDouble();
                                    // For example, 150 m³ at 4 changes per hour gives 600, and 600
                                    // / 3.6 ≈ 166.7 L/s before conversion back for Set.
                                    var value = calculatedResult * changesPerHour / 3.6;
                                    parameterResult.Set(value.DUT_LITERS_PER_SECOND_ToApi());
                                }
                            }
                        }
                        _elementBrowser.RefreshAllData(false);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Supply airflow is the floor area times the mapped supply-per-area rate. For example, 20
        /// m² at 5 L/s per m² gives 100 L/s in the design supply airflow.
        /// </summary>
        private void menuItemCalculateSpecifiedSupplyAirflowByArea_Click(object sender, EventArgs e)
        {
            try
            {
                var rows = _elementBrowser.bidBrowser.dataGridView.SelectedCells.Cast<DataGridViewCell>().Select(cell => cell.OwningRow).Distinct().ToList();
                if (rows != null)
                {
                    var processingRows = rows.Where(r => !r.ReadOnly).ToList();
                    if (processingRows != null)
                    {
                        foreach (var row in processingRows)
                        {
                            var thisElement = (_elementBrowser.GetBoundRow(row)["AGAElementHid"] as ElementInfoCS).Element;
                            if (thisElement != null)
                            {
                                var calculatedArea = ParameterUtilsAc.GetParameter(thisElement, BuiltInParameter.ROOM_AREA);
                                var supplyAirPerArea = ParametersMappingData.GetParameterByMappingData(thisElement, parameterMappingData, RoomSpaceGlobalParameters.SupplyAirPerArea_ParameterName(parameterMappingData));
                                var parameterResult = ParameterUtilsAc.GetParameter(thisElement, BuiltInParameter.ROOM_DESIGN_SUPPLY_AIRFLOW_PARAM);
                                if (calculatedArea != null && supplyAirPerArea != null && parameterResult != null)
                                {
                                    var calculatedResult = calculatedArea.AsDouble().DUT_SQUARE_METERS_FromApi();
                                    var supplyPerArea = supplyAirPerArea.AsDouble();
                                    // The rate uses the per-square-metre L/s helper, and the area
                                    // uses the square-metre helper, the same pair as the exhaust
                                    // area calculation.
                                    supplyPerArea = supplyPerArea.DUT_LITERS_PER_SECOND_SQUARE_METER_FromApi();
                                    var value = calculatedResult * supplyPerArea;
                                    parameterResult.Set(value.DUT_LITERS_PER_SECOND_ToApi());
                                }
                            }
                        }
                        // As in every handler, the single refresh comes after the loop. An
                        // exception that escapes to the outer catch skips it.
                        _elementBrowser.RefreshAllData(false);
                    }
                }
            }
            catch
            {

            }
        }
    }
}
