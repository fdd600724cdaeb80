using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using JalvoFen.Revit.Extentions.Common.Controls;
using JalvoFen.Revit.RAS.Command;
using JalvoFen.Revit.RAS.Forms;
using JalvoFen.Utilities.AppDomainUtils;
using Xunit;

namespace JalvoFen.Tests
{
    public class RasTests
    {
        /// <summary>
        /// Runs the areas command; the dialog is given to the job once, then closed; other dialogs are
        /// answered by other, else closed. The job runs from the dialog's message loop, not from the
        /// timer, so that the dialogs it opens are handled meanwhile.
        /// </summary>
        private static List<string> WithAreasDialog(RasModel model, Action<AreasInsertConfigurationForm> job, Action<Form> other = null)
        {
            var state = 0;
            Exception failure = null;
            var shown = Dialogs.Handle(() => model.Run(new AreasInsertConfigurationCommand()), form =>
            {
                if (form is AreasInsertConfigurationForm areas)
                {
                    if (state == 0)
                    {
                        state = 1;
                        areas.BeginInvoke((Action)(() =>
                        {
                            try { job(areas); }
                            catch (Exception e) { failure = e; }
                            state = 2;
                        }));
                    }
                    else if (state == 2) areas.Close();
                }
                else if (other != null) other(form);
                else form.Close();
            });
            if (failure != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            return shown;
        }

        private static RulesParametrsSerializationInfo SavedPresets() =>
            (RulesParametrsSerializationInfo)ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), "RuleList.xml");

        [Fact]
        public void CreateAreasMakesAnAreaForEachSelectedRoomByThePreset()
        {
            var model = new RasModel();
            model.App.ActiveUIDocument.Selection.SetElementIds(new[] { model.Office.Id });
            var shown = WithAreasDialog(model, areas => areas.buttonInsertArea.PerformClick());
            var area = model.Doc.AllElements.OfType<Area>().Single();
            // Gross Area: to the exterior faces of the 1 ft exterior walls and the centre of the interior wall.
            Assert.Equal(20.5 * 21, area.Area, 6);
            Assert.Equal(("Office", "101", model.AreaPlan.Id), (area.Name, area.Number, area.OwnerViewId));
            Assert.Single(shown, "RAS Manager");

            model.App.ActiveUIDocument.Selection.SetElementIds(new ElementId[0]);
            WithAreasDialog(model, areas =>
            {
                areas.dimensionPresetComboBox.SelectedItem = "Net Area";
                areas.buttonInsertArea.PerformClick();
            });
            // Net Area on all rooms of the level: the rooms themselves, up to the wall faces.
            Assert.Equal(new[] { 19.25 * 19, 19.25 * 19 }, model.Doc.AllElements.OfType<Area>().Skip(1).Select(a => Math.Round(a.Area, 6)));
        }

        [Fact]
        public void CreateAreasNeedsAnAreaPlanOfAnotherSchemeThanGross()
        {
            var model = new RasModel();
            model.AreaPlan.AreaScheme.IsGrossBuildingArea = true;
            var shown = WithAreasDialog(model, areas => areas.buttonInsertArea.PerformClick());
            model.Doc.ActiveView = model.FloorPlan;
            shown.AddRange(WithAreasDialog(model, areas => areas.buttonInsertArea.PerformClick()));
            Assert.Empty(model.Doc.AllElements.OfType<Area>());
            Assert.Equal(2, shown.Count(t => t == "RAS Manager"));
        }

        [Fact]
        public void PresetsAreWrittenSavedAsRenamedDeletedAndTheSelectedOneBecomesDefault()
        {
            var model = new RasModel();
            var name = "";
            var snapshots = new List<string>();
            string Snapshot() => string.Join(",", SavedPresets().rules.Select(r => r.name + "=" + r.rulesParameters.GetValueString(BuiltInParameter.WALL_ATTR_WIDTH_PARAM)));
            WithAreasDialog(model, areas =>
            {
                snapshots.Add(Snapshot());
                areas.dimensionPresetComboBox.SelectedItem = "Usable Area";
                areas.dgData[4, 1].Value = "250";
                name = "Mine";
                areas.buttonSaveAs.PerformClick();
                snapshots.Add(Snapshot() + "|" + areas.dimensionPresetComboBox.SelectedItem);
                name = "Ours";
                areas.buttonRename.PerformClick();
                snapshots.Add(Snapshot() + "|" + areas.dimensionPresetComboBox.SelectedItem);
                areas.buttonDelete.PerformClick();
                snapshots.Add(Snapshot());
                areas.dimensionPresetComboBox.SelectedItem = "Net Area";
            }, form =>
            {
                RasModel.Find<TextBox>(form, "textBoxValue").Text = name;
                RasModel.Find<Button>(form, "buttonOk").PerformClick();
            });
            Assert.Equal(new[]
            {
                "Gross Area=0,Usable Area=300,Net Area=0",
                "Gross Area=0,Usable Area=300,Net Area=0,Mine=250|Mine",
                "Gross Area=0,Usable Area=300,Net Area=0,Ours=250|Ours",
                "Gross Area=0,Usable Area=300,Net Area=0",
            }, snapshots);
            Assert.Equal("Net Area", SavedPresets().defaultRuleName);
        }

        [Fact]
        public void TheRuleGridRefusesNegativeAndNonNumericValuesAndLocksTheCentreline()
        {
            var model = new RasModel();
            var seen = new List<object>();
            var shown = WithAreasDialog(model, areas =>
            {
                var grid = areas.dgData;
                areas.dimensionPresetComboBox.SelectedItem = "Usable Area";
                // Typed as the user does; a refused edit is 0, and taken when the cell is left again.
                void Type(int row, string text)
                {
                    grid.CurrentCell = grid[4, row];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = text;
                    grid.NotifyCurrentCellDirty(true);
                    seen.Add(grid.EndEdit());
                    grid.EndEdit();
                    seen.Add(grid[4, row].Value);
                }
                Type(1, "-5");
                Type(1, "abc");
                seen.Add(grid[4, 2].ReadOnly);
                Type(3, "1200");
                seen.Add(grid[4, 2].ReadOnly);
                Type(3, "-5");
                grid[4, 2].Value = true;
                seen.Add(grid[4, 1].ReadOnly);
                areas.buttonSave.PerformClick();
            });
            Assert.Equal(new object[] { false, "0", false, "0", false, true, "1200", true, false, "0", true }, seen);
            Assert.Equal(3, shown.Count(t => t == "RAS Manager"));
            var saved = SavedPresets().rules.Single(r => r.name == "Usable Area").rulesParameters;
            Assert.Equal(("0", "0"), (saved.GetValueString(BuiltInParameter.WALL_ATTR_WIDTH_PARAM), saved.GetValueString(BuiltInParameter.CURTAINGRIDCOL_INNER_ANGLE)));
        }

        /// <summary>The dark pixels the grid draws in the value cell of the row: a tick adds some.</summary>
        private static int Ink(DataGridView grid, int row)
        {
            var cell = grid.GetCellDisplayRectangle(4, row, false);
            using (var bitmap = new Bitmap(grid.Width, grid.Height))
            {
                grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
                var ink = 0;
                for (var x = cell.Left; x < cell.Right; x++)
                    for (var y = cell.Top; y < cell.Bottom; y++)
                        if (bitmap.GetPixel(x, y).GetBrightness() < 0.3) ink++;
                return ink;
            }
        }

        [Fact]
        public void AListValuePickedInTheRuleGridIsSavedAsItsKeyAndShownAsItsText()
        {
            var model = new RasModel();
            model.App.ActiveUIDocument.Selection.SetElementIds(new[] { model.Office.Id });
            var shown = "";
            var centreline = new List<string>();
            WithAreasDialog(model, areas =>
            {
                var grid = areas.dgData;
                grid.CurrentCell = grid[4, 0];
                grid.BeginEdit(true);
                var list = (ComboBox)grid.EditingControl;
                list.SelectedIndex = list.FindStringExact("Wall Centerline");
                grid.NotifyCurrentCellDirty(true);
                grid.EndEdit();
                areas.buttonSaveAs.PerformClick();
                areas.buttonInsertArea.PerformClick();
            }, form =>
            {
                if (form.Controls.Find("textBoxValue", true).Length == 0) { form.Close(); return; }
                RasModel.Find<TextBox>(form, "textBoxValue").Text = "Test WC";
                RasModel.Find<Button>(form, "buttonOk").PerformClick();
            });
            var saved = SavedPresets().rules.Single(r => r.name == "Test WC").rulesParameters.GetValueString(BuiltInParameter.ELEMHEADER_INSTANCE_PROPERTIES);
            // Reopened, the list shows its text, opens on it, and a pass through the cell keeps the key.
            WithAreasDialog(model, areas =>
            {
                var grid = areas.dgData;
                shown = areas.dimensionPresetComboBox.SelectedItem + "|" + grid[4, 0].FormattedValue;
                grid.CurrentCell = grid[4, 0];
                grid.BeginEdit(true);
                shown += "|" + grid.EditingControl.Text;
                grid.EndEdit();
                grid.CurrentCell = grid[4, 1];
                // The centreline box holds True: it is drawn ticked, a pass through it keeps it, a click unticks it.
                var ticked = Ink(grid, 2);
                grid.CurrentCell = grid[4, 2];
                grid.CurrentCell = grid[4, 3];
                areas.buttonSave.PerformClick();
                centreline.Add(SavedPresets().rules.Single(r => r.name == "Test WC").rulesParameters.GetValueString(BuiltInParameter.WALL_KEY_REF_PARAM));
                grid.CurrentCell = grid[4, 2];
                typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(4, 2) });
                grid.CurrentCell = grid[4, 3];
                areas.buttonSave.PerformClick();
                centreline.Add(SavedPresets().rules.Single(r => r.name == "Test WC").rulesParameters.GetValueString(BuiltInParameter.WALL_KEY_REF_PARAM));
                centreline.Add((ticked > Ink(grid, 2)).ToString());
            });
            Assert.Equal("WC", saved);
            Assert.Equal("Test WC|Wall Centerline|Wall Centerline", shown);
            Assert.Equal("WC", SavedPresets().rules.Single(r => r.name == "Test WC").rulesParameters.GetValueString(BuiltInParameter.ELEMHEADER_INSTANCE_PROPERTIES));
            Assert.Equal(new[] { "True", "False", "True" }, centreline);
            // To the centrelines of the exterior walls and of the interior wall: 20 x 20 ft.
            Assert.Equal(400, model.Doc.AllElements.OfType<Area>().Single().Area, 6);
        }

        [Fact]
        public void ADeletedPresetLeavesTheListAndTheGridAndWithAllDeletedTheBuiltInOnesReturn()
        {
            var model = new RasModel();
            var seen = new List<string>();
            string Shown(AreasInsertConfigurationForm areas) => string.Join(",", areas.dimensionPresetComboBox.Items.Cast<string>())
                + "|" + areas.dimensionPresetComboBox.SelectedItem + "|" + areas.dgData[4, 1].Value;
            WithAreasDialog(model, areas =>
            {
                areas.dimensionPresetComboBox.SelectedItem = "Usable Area";
                areas.buttonSaveAs.PerformClick();
                seen.Add(Shown(areas));
                areas.buttonDelete.PerformClick();
                seen.Add(Shown(areas));
                for (var i = 0; i < 3; i++) areas.buttonDelete.PerformClick();
                seen.Add(Shown(areas));
            }, form =>
            {
                RasModel.Find<TextBox>(form, "textBoxValue").Text = "A copy";
                RasModel.Find<Button>(form, "buttonOk").PerformClick();
            });
            Assert.Empty(SavedPresets().rules);
            WithAreasDialog(model, areas => seen.Add(Shown(areas)));
            Assert.Equal(new[]
            {
                "A copy,Gross Area,Net Area,Usable Area|A copy|300",
                "Gross Area,Net Area,Usable Area|Gross Area|0",
                "||0",
                "Gross Area,Net Area,Usable Area|Gross Area|0",
            }, seen);
        }

        /// <summary>
        /// Runs the placement settings: the first dialog types its height, if any, and sets the level by
        /// the picked element; the second types its height and presses OK. The rows are kept as seen
        /// before and after each typing.
        /// </summary>
        private static List<string> Place(RasModel model, Element pick, string first, string second)
        {
            Console.SetIn(new StringReader(pick.Id + "\n"));
            var seen = new List<string>();
            Result result = Result.Failed;
            var handled = new HashSet<Form>();
            Dialogs.Handle(() => result = model.Run(new ConfigurationPlaceRoomSpaceCommand()), form =>
            {
                if (!(form is ConfigurationPlaceRoomSpaceForm placement)) { form.Close(); return; }
                if (!handled.Add(form)) return;
                var grid = RasModel.Find<DataGridView>(placement, "dataGridViewParameters");
                string Rows() => string.Join("|", Enumerable.Range(0, 6).Select(r => Convert.ToString(grid[1, r].Value)));
                placement.BeginInvoke((Action)(() =>
                {
                    seen.Add(Rows());
                    var height = handled.Count == 1 ? first : second;
                    if (height != null)
                    {
                        grid.CurrentCell = grid[1, 4];
                        grid.BeginEdit(true);
                        grid.EditingControl.Text = height;
                        grid.NotifyCurrentCellDirty(true);
                        grid.EndEdit();
                        seen.Add(Rows());
                    }
                    if (handled.Count == 1) placement.buttonSelectInsertionLimitByElement.PerformClick();
                    else RasModel.Find<Button>(placement, "buttonOk").PerformClick();
                }));
            });
            Assert.Equal(Result.Succeeded, result);
            return seen;
        }

        private static RoomSpaceConfigurationMembers SavedPlacement() =>
            (RoomSpaceConfigurationMembers)ApplicationData.DeserializeXml(typeof(RoomSpaceConfigurationMembers), ConfigurationPlaceRoomSpaceCommand.ConfigurationFile);

        [Fact]
        public void PlacementSettingsSuggestTheUpperLevelAndReopenOnThePickedElementsLevel()
        {
            var model = new RasModel();
            model.Doc.ActiveView = model.Doc.AddElement(new ViewPlan { Name = "Level 2", LevelId = model.Level2.Id });
            Assert.Equal(new[]
            {
                "Level 2|Level 3|0|0|4000|3048",
                "Level 1|Level 2|0|0|4000|3048",
                "Level 1|Level 3|0|0|7000|6096",
            }, Place(model, model.Doc.AllElements.OfType<Wall>().First(), null, "7000"));
            Assert.Equal(7000 / 304.8, SavedPlacement().DefaultHeight, 9);

            // In feet, from a 3D view: the first level; a height not a number is set back in feet. On the
            // top level, with no level above, the height is the default height, also when typed; the limit
            // offset is kept.
            var feet = new RasModel();
            feet.Doc.DisplayUnitSystem = DisplayUnit.IMPERIAL;
            feet.Doc.ActiveView = feet.Doc.AddElement(new Autodesk.Revit.DB.View { Name = "{3D}", ViewType = ViewType.ThreeD });
            var top = feet.Doc.AddElement(new ViewPlan { Name = "Level 3", LevelId = feet.Level3.Id });
            Assert.Equal(new[]
            {
                "Level 1|Level 2|0|0|13.123|10",
                "Level 1|Level 2|0|0|13.123|10",
                "Level 3||0|0|13.123|13.123",
                "Level 3||0|0|15|15",
            }, Place(feet, top, "abc", "15"));
            Assert.Equal((0.0, 15.0), (SavedPlacement().LimitOffset, SavedPlacement().DefaultHeight));
        }

        [Fact]
        public void ARoomIsPlacedFromTheSelectedRowAndItsRowIsThenMarked()
        {
            var model = new RasModel();
            model.Doc.ActiveView = model.FloorPlan;
            var before = model.Doc.AllElements.OfType<Room>().ToList();
            ApplicationData.SerializeXml(new RoomSpaceConfigurationMembers(0.5, 0.25, 6000 / 304.8), ConfigurationPlaceRoomSpaceCommand.ConfigurationFile);
            Console.SetIn(new StringReader("30 5\n"));
            var headers = new List<Color>();
            var marked = Color.Empty;
            void Run(Action<InsertRoomsDataReaderForm, DataGridView> job)
            {
                var acted = false;
                Exception failure = null;
                Dialogs.Handle(() => model.Run(new InsertRoomsDataReaderCommand()), form =>
                {
                    if (form is InsertRoomsDataReaderForm reader && !acted)
                    {
                        acted = true;
                        reader.BeginInvoke((Action)(() =>
                        {
                            try { job(reader, RasModel.Find<DataReaderControl>(reader, "dataReader").bidBrowser.dataGridView); }
                            catch (Exception e) { failure = e; reader.Close(); }
                        }));
                    }
                    else if (!(form is InsertRoomsDataReaderForm)) form.Close();
                });
                if (failure != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            }
            Run((reader, grid) =>
            {
                headers.AddRange(new[] { "HVAC Id", "Number", "Department" }.Select(c => grid.Columns[c].HeaderCell.Style.BackColor));
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                RasModel.Find<Button>(reader, "buttonCreateProjectParameters").PerformClick();
            });
            var room = model.Doc.AllElements.OfType<Room>().Except(before).Single();
            Assert.Equal(new[] { Color.DarkGray, Control.DefaultBackColor, Control.DefaultBackColor }, headers);
            Assert.Equal(("Meeting", "102", "R-102", "Administration"),
                (room.Name, room.Number, room.LookupParameter("HVAC Id").AsString(), room.LookupParameter("Department").AsString()));
            Assert.Equal(3000 / 304.8, room.LookupParameter("Ceiling Height").AsDouble(), 9);
            Assert.Equal(new XYZ(30, 5, 0).ToString(), ((LocationPoint)room.Location).Point.ToString());
            Assert.Equal(("Level 3", 0.5, 0.25), (room.UpperLimit.Name, room.LimitOffset, room.BaseOffset));

            Run((reader, grid) =>
            {
                marked = grid.Rows[1].Cells["Name"].Style.BackColor;
                reader.Close();
            });
            Assert.Equal(Color.FromArgb(255, 220, 231, 163), marked);
        }
    }
}
