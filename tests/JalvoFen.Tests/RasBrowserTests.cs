using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using ElementFilter = JalvoFen.Revit.Extentions.Common.Controls.DataSerializations.ElementFilter;
using JalvoFen.Revit.Extentions.Common.Controls.Modify2;
using JalvoFen.Revit.RAS.Command;
using JalvoFen.Revit.RAS.Forms;
using JalvoFen.Utilities.AppDomainUtils;
using Xunit;

namespace JalvoFen.Tests
{
    public class RasBrowserTests
    {
        private const double LitersPerSecond = 28.316846592;

        /// <summary>
        /// Runs a browser command: the job gets the browser once (from its message loop), which then
        /// closes with OK or Cancel; other dialogs go to other, else are closed.
        /// </summary>
        private static List<string> Browse(RasModel model, ElementBrowserCommand command, Action<MODIFY2_TEST, DataGridView> job,
            Action<Form> other = null, bool ok = true)
        {
            MODIFY2_TEST main = null;
            var done = false;
            Exception failure = null;
            var shown = Dialogs.Handle(() => model.Run(command), form =>
            {
                if (form is MODIFY2_TEST browser && (main == null || main == browser))
                {
                    if (main == null)
                    {
                        main = browser;
                        browser.BeginInvoke((Action)(() =>
                        {
                            try { job(browser, browser.elementBrowser.bidBrowser.dataGridView); }
                            catch (Exception e) { failure = e; }
                            done = true;
                        }));
                    }
                    else if (done) browser.DialogResult = ok ? DialogResult.OK : DialogResult.Cancel;
                }
                else if (other != null) other(form);
                else form.Close();
            });
            if (failure != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            return shown;
        }

        /// <summary>Selects the cells of the column in the rows of those numbers.</summary>
        private static void SelectCells(DataGridView grid, IEnumerable<string> columns, params string[] numbers)
        {
            var rows = grid.Rows.Cast<DataGridViewRow>().Where(r => numbers.Contains(Convert.ToString(r.Cells["Number"].Value))).ToList();
            grid.CurrentCell = rows[0].Cells[columns.First()];
            grid.ClearSelection();
            foreach (var row in rows)
                foreach (var column in columns) row.Cells[column].Selected = true;
        }

        /// <summary>Opens the grid's menu, as a right click does, and gives its item of that name.</summary>
        private static ToolStripMenuItem MenuItem(DataGridView grid, string name)
        {
            grid.ContextMenuStrip.Show(grid, new Point(5, 5));
            var item = (ToolStripMenuItem)grid.ContextMenuStrip.Items[name];
            grid.ContextMenuStrip.Close();
            return item;
        }

        private static void Parameter(Element element, string name, double value, BuiltInParameter builtIn = BuiltInParameter.INVALID) =>
            element.AddParameter(new Parameter(new InternalDefinition(name, builtIn), StorageType.Double, value));

        private static void Columns(string file, params string[] names) =>
            ApplicationData.SerializeXml(new[] { "Number" }.Concat(names).Select(n => new ParameterInfo(n, StorageType.Double)).ToList(), file);

        [Fact]
        public void RoomAndSpaceGridsAreGroupedByNameWithTheirDefaultColumns()
        {
            var model = new RasModel();
            var columns = new List<string>();
            foreach (var command in new ElementBrowserCommand[] { new BrowseRoomsCommand(), new BrowseSpacesCommand() })
                Browse(model, command, (browser, grid) =>
                    columns.Add(string.Join(",", grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Select(c => c.Name))
                        + "|" + string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value))), ok: false);
            Assert.Equal(new[] { "Room Name,Number,Department,Ceiling Finish,Floor Finish,Wall Finish,Area|Meeting,Office", "Space Name,Number,Area|Meeting,Office" }, columns);
            var grouping = new ElementFilter { SerializationName = "GroupingBrowseRooms.xml" }.DeserializeSelected();
            Assert.Equal("Room Name|Common,Architectural", string.Join(",", grouping.Fields) + "|" + string.Join(",", grouping.Groups));
        }

        [Fact]
        public void TheMenuItemsAreEnabledBySelection()
        {
            var model = new RasModel();
            var enabled = new List<string>();
            void Record(DataGridView grid, params string[] items) => enabled.Add(string.Join(",", items.Select(i => MenuItem(grid, i).Enabled)));
            Browse(model, new BrowseRoomsCommand(), (browser, grid) =>
            {
                SelectCells(grid, new[] { "Number" }, "101");
                Record(grid, "menuItemUpdateRoomSpace", "menuItemSplitSpaceBySelectedLevel");
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                Record(grid, "menuItemUpdateRoomSpace", "menuItemSplitSpaceBySelectedLevel");
            }, ok: false);
            Browse(model, new BrowseSpacesCommand(), (browser, grid) =>
            {
                SelectCells(grid, new[] { "Number" }, "101");
                Record(grid, "menuItemSplitSpaceBySelectedLevel");
                SelectCells(grid, new[] { "Space Name" }, "101");
                Record(grid, "menuItemSplitSpaceBySelectedLevel");
            }, ok: false);
            Columns("ColumnsSupplyAirflow.xml", "Supply Air per Area", "Supply Air per Person");
            Browse(model, new SupplyAirflowCommand(), (browser, grid) =>
            {
                var items = new[] { "menuItemCalculateSpecifiedSupplyAirflowByArea", "menuItemCalculateSpecifiedSupplyAirflowByChanges", "menuItemCalculateSpecifiedSupplyAirflowByPerson" };
                SelectCells(grid, new[] { "Supply Air per Area" }, "101", "102");
                Record(grid, items);
                SelectCells(grid, new[] { "Supply Air per Area", "Supply Air per Person" }, "101");
                Record(grid, items);
            }, ok: false);
            Assert.Equal(new[] { "False,False", "True,False", "True", "False", "True,False,False", "False,False,False" }, enabled);
        }

        [Fact]
        public void TheEightAirflowCalculationsWriteIntoTheSelectedSpaces()
        {
            var model = new RasModel();
            var space = model.OfficeSpace;
            Parameter(space, "Number of People", 4, BuiltInParameter.ROOM_NUMBER_OF_PEOPLE_PARAM);
            Parameter(space, "Specified Supply Airflow", 0, BuiltInParameter.ROOM_DESIGN_SUPPLY_AIRFLOW_PARAM);
            Parameter(space, "Specified Exhaust Airflow", 0, BuiltInParameter.ROOM_DESIGN_EXHAUST_AIRFLOW_PARAM);
            var inputs = new (string Name, double Value)[]
            {
                ("Supply Air per Area", 1.5 / 304.8), ("Supply Air Changes per Hour", 2), ("Supply Air per Person", 10 / LitersPerSecond),
                ("Exhaust Air per Area", 1 / 304.8), ("Exhaust Air Changes per Hour", 3), ("Exhaust Air per Person", 5 / LitersPerSecond),
                ("Exhaust Air per Fixture Unit", 15 / LitersPerSecond), ("Exhaust Air per Space", 20 / LitersPerSecond),
            };
            foreach (var (name, value) in inputs) Parameter(space, name, value);
            foreach (var x in new[] { 5.0, 15.0 })
            {
                var instance = new FamilyInstance { LevelId = model.Level1.Id, Location = new LocationPoint(new XYZ(x, 5, 1)) };
                instance.Category = model.Doc.Settings.Categories.get_Item(BuiltInCategory.OST_PlumbingFixtures);
                model.Doc.AddElement(instance);
            }
            foreach (var browser in new[] { "Supply", "Exhaust" }) Columns("Columns" + browser + "Airflow.xml", inputs.Select(i => i.Name).ToArray());
            var results = new List<double>();
            void Calculate(bool supply, string[] items)
            {
                Browse(model, supply ? (ElementBrowserCommand)new SupplyAirflowCommand() : new ExhaustAirflowCommand(), (browser, grid) =>
                {
                    foreach (var (item, input) in items.Zip(inputs.Skip(supply ? 0 : 3), (i, n) => (i, n.Name)))
                    {
                        SelectCells(grid, new[] { input }, "101");
                        MenuItem(grid, item).PerformClick();
                        var result = space.get_Parameter(supply ? BuiltInParameter.ROOM_DESIGN_SUPPLY_AIRFLOW_PARAM : BuiltInParameter.ROOM_DESIGN_EXHAUST_AIRFLOW_PARAM);
                        results.Add(Math.Round(result.AsDouble() * LitersPerSecond, 3));
                    }
                });
            }
            Calculate(true, new[] { "ByArea", "ByChanges", "ByPerson" }.Select(i => "menuItemCalculateSpecifiedSupplyAirflow" + i).ToArray());
            Calculate(false, new[] { "ByArea", "ByChangesPerHour", "ByPerson", "ByFixtureUnit", "BySpace" }.Select(i => "menuItemCalculateSpecifiedExhaustAirflow" + i).ToArray());
            // The Office space is 19.25 × 19 ft between the wall faces and 20 ft high: 33.979 m², 207.138 m³.
            Assert.Equal(new[] { 50.969, 115.077, 40, 33.979, 172.615, 20, 30, 20 }, results);
        }

        [Fact]
        public void AMissingInputParameterIsReportedAndItsSpaceLeftAsItWas()
        {
            var model = new RasModel();
            foreach (var space in new[] { model.OfficeSpace, model.MeetingSpace })
                Parameter(space, "Specified Exhaust Airflow", 1, BuiltInParameter.ROOM_DESIGN_EXHAUST_AIRFLOW_PARAM);
            Parameter(model.OfficeSpace, "Exhaust Air per Space", 20 / LitersPerSecond);
            Columns("ColumnsExhaustAirflow.xml", "Exhaust Air per Space");
            var shown = Browse(model, new ExhaustAirflowCommand(), (browser, grid) =>
            {
                SelectCells(grid, new[] { "Exhaust Air per Space" }, "101", "102");
                MenuItem(grid, "menuItemCalculateSpecifiedExhaustAirflowBySpace").PerformClick();
            });
            Assert.Single(shown, "RAS Manager");
            var airflow = new[] { model.OfficeSpace, model.MeetingSpace }.Select(s => Math.Round(s.get_Parameter(BuiltInParameter.ROOM_DESIGN_EXHAUST_AIRFLOW_PARAM).AsDouble() * LitersPerSecond, 3));
            Assert.Equal(new[] { 20, Math.Round(LitersPerSecond, 3) }, airflow);
        }

        private static void Text(Element element, string name, string value) =>
            element.AddParameter(new Parameter(name, StorageType.String, value));

        [Fact]
        public void RoomsAreUpdatedFromTheRowsOfTheirHvacIdInTheDataFile()
        {
            var model = new RasModel();
            Text(model.Office, "HVAC Id", "R-101");
            Text(model.Meeting, "HVAC Id", "R-102");
            var updating = false;
            var shown = Browse(model, new BrowseRoomsCommand(), (browser, grid) =>
            {
                grid.ClearSelection();
                foreach (DataGridViewRow row in grid.Rows) row.Selected = true;
                MenuItem(grid, "menuItemUpdateRoomSpace").PerformClick();
            }, form =>
            {
                if (form.Name != "GeneralParameterCreatorForm") form.Close();
                else if (!updating && (updating = true)) form.BeginInvoke((Action)(() => RasModel.Find<Button>(form, "buttonUpdate").PerformClick()));
            });
            Assert.Contains("Update Rooms/Spaces", shown);
            Assert.Equal(new[] { "Administration", "Administration" }, new[] { model.Office, model.Meeting }.Select(r => r.LookupParameter("Department").AsString()));
            Assert.Equal(new[] { 2700 / 304.8, 3000 / 304.8 }, new[] { model.Office, model.Meeting }.Select(r => r.LookupParameter("Ceiling Height").AsDouble()));
        }

        [Fact]
        public void RoomsAreUpdatedByCopyingTheParametersOfAPickedRoom()
        {
            var model = new RasModel();
            ApplicationData.SerializeXml(new DataLoadConfigurationFields { RoomFromProject = true }, "DataLoadConfiguration.xml");
            Text(model.Office, "Department", "Administration");
            Text(model.Meeting, "Department", "");
            var picked = false;
            Browse(model, new BrowseRoomsCommand(), (browser, grid) =>
            {
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                MenuItem(grid, "menuItemUpdateRoomSpace").PerformClick();
            }, form =>
            {
                if (!(form is MODIFY2_TEST picker)) { form.Close(); return; }
                if (picked) return;
                picked = true;
                picker.BeginInvoke((Action)(() =>
                {
                    var grid = picker.elementBrowser.bidBrowser.dataGridView;
                    grid.ClearSelection();
                    grid.Rows[1].Selected = true;
                    picker.DialogResult = DialogResult.OK;
                }));
            });
            Assert.Equal(("Administration", "Office", "102"), (model.Meeting.LookupParameter("Department").AsString(), model.Meeting.Name, model.Meeting.Number));
        }

        [Fact]
        public void SpacesAreSplitByLevelWhenConfirmedAndLeftWhole()
        {
            var model = new RasModel();
            foreach (var answer in new[] { DialogResult.Cancel, DialogResult.OK })
                Browse(model, new BrowseSpacesCommand(), (browser, grid) =>
                {
                    SelectCells(grid, new[] { "Number" }, "101");
                    MenuItem(grid, "menuItemSplitSpaceBySelectedLevel").PerformClick();
                }, form => form.DialogResult = answer);
            var spaces = model.Doc.AllElements.OfType<Space>().Select(s => $"{s.Number} {s.Name} {s.Level.Name}-{s.UpperLimit.Name}");
            Assert.Equal(new[] { "101 Office Level 1-Level 2", "102 Meeting Level 1-Level 3", "101.1 Office Level 2-Level 3" }, spaces);
        }

        [Fact]
        public void OnlyTheSpacesReachingPastALevelAreSplitAndCounted()
        {
            var model = new RasModel();
            int divided = 0;
            var cancelled = false;
            using (var transaction = new Transaction(model.Doc, "Split"))
            {
                transaction.Start();
                model.MeetingSpace.UpperLimit = model.Level2;
                JalvoFen.Revit.RAS.Functions.CommonFunctions.SpaceDivisionInvokation(model.Doc, new List<Space> { model.OfficeSpace, model.MeetingSpace }, ref divided, ref cancelled);
                transaction.Commit();
            }
            Assert.Equal((1, false, 3), (divided, cancelled, model.Doc.AllElements.OfType<Space>().Count()));
        }

        [Fact]
        public void SpacesAreInsertedForTheSelectedRooms()
        {
            var model = new RasModel();
            using (var transaction = new Transaction(model.Doc, "No spaces"))
            {
                transaction.Start();
                model.Doc.Delete(new[] { model.OfficeSpace.Id, model.MeetingSpace.Id });
                transaction.Commit();
            }
            var shown = Browse(model, new BrowseRoomsCommand(), (browser, grid) =>
            {
                SelectCells(grid, new[] { "Number" }, "101", "102");
                MenuItem(grid, "menuItemInsertSpaceBySelectedRooms").PerformClick();
            });
            // With no placement settings saved, they reach the level nearest 4000 mm above.
            Assert.Equal(new[] { "102 Meeting Level 2", "101 Office Level 2" }, model.Doc.AllElements.OfType<Space>().Select(s => s.Number + " " + s.Name + " " + s.UpperLimit.Name));
            Assert.Contains("Log", shown);
            Assert.Contains("RAS Manager", shown);
        }
    }
}
