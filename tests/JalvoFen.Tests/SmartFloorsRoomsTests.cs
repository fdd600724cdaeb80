using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using JalvoFen.Revit.Extentions.Common.Controls.Modify2;
using JalvoFen.Revit.Extentions.Common.Forms;
using JalvoFen.Revit.RAS.Forms;
using JalvoFen.Revit.SmartFloors.Commands;
using JalvoFen.Revit.SmartFloors.FloorCreationManager;
using JalvoFen.Revit.SmartFloors.Persistance;
using JalvoFen.Utilities.AppDomainUtils;
using Xunit;

namespace JalvoFen.Tests
{
    public class SmartFloorsRoomsTests
    {
        /// <summary>The model of part 006 with a floor type and a room outside the walls, which has no boundary.</summary>
        private static RasModel Model()
        {
            var model = new RasModel();
            model.Doc.AddElement(new FloorType { Name = "Generic 150" });
            model.Doc.AddElement(new Room { Name = "Terrace", LevelId = model.Level1.Id, Location = new LocationPoint(new XYZ(60, 10, 0)) });
            model.Doc.ActiveView = model.FloorPlan;
            return model;
        }

        /// <summary>
        /// Runs the command, then goes idle as Revit does; its dialog (the floor presets or the browser) is given
        /// to the job once, from the dialog's own message loop so that the windows the job opens are answered
        /// meanwhile by other.
        /// </summary>
        private static List<string> WithDialog<T>(RasModel model, Autodesk.Revit.UI.IExternalCommand command, Action<T> job, Action<Form> other) where T : Form
        {
            var started = false;
            Exception failure = null;
            var shown = Dialogs.Handle(() =>
            {
                model.Run(command);
                while (model.App.RaiseIdling()) Application.DoEvents();
            }, form =>
            {
                if (form is T dialog)
                {
                    if (started) return;
                    started = true;
                    dialog.BeginInvoke((Action)(() =>
                    {
                        try { job(dialog); }
                        catch (Exception e) { failure = e; }
                        if (dialog.Visible) dialog.Close();
                    }));
                }
                else other(form);
            });
            if (failure != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            return shown;
        }

        /// <summary>Presses the buttons of the given texts in the message boxes as they come.</summary>
        private static Action<Form> Answer(params string[] buttons)
        {
            var next = 0;
            return form =>
            {
                if (form.Name == "Progress") return;
                var text = next < buttons.Length ? buttons[next++] : null;
                var button = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == text);
                if (button != null) button.PerformClick(); else form.Close();
            };
        }

        private static void PlaceFloors(FloorInsertionConfiguration dialog)
        {
            dialog.dgData[4, 6].Value = "Generic 150";
            dialog.dgData[4, 7].Value = "100";
            dialog.buttonDefault.PerformClick();
        }

        private static List<XYZ> Outline(Floor floor) => SmartFloorsInsertionData.GetInfoFromElement(floor).Outline.GetPoints();

        [Fact]
        public void PlacesFloorsForTheRoomsThatHaveNoneByThePresetAndListsTheRoomsSkipped()
        {
            var model = Model();
            Assert.Contains("JalvoFen.Revit.SmartFloors", WithDialog<FloorInsertionConfiguration>(model, new FloorsFromRoomsCommand(), PlaceFloors, Answer("OK", "No")));
            var floors = model.Doc.AllElements.OfType<Floor>().ToList();
            Assert.Equal(new[] { model.Office.Id.Value, model.Meeting.Id.Value }, floors.Select(f => SmartFloorsInsertionData.GetInfoFromElement(f).RoomId));
            // The rooms' own outlines, up to the wall faces; the offset of 100 mm is kept in feet.
            Assert.Equal(new[] { (0.5, 0.5), (19.75, 0.5), (19.75, 19.5), (0.5, 19.5) }, Outline(floors[0]).Select(p => (Math.Round(p.X, 6), Math.Round(p.Y, 6))));
            Assert.Equal(100 / 304.8, floors[0].get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM).AsDouble(), 9);

            // Once more: the two rooms have floors and the terrace no boundary; the list of them shows each room.
            var reasons = new List<string>();
            Element shownElement = null;
            var answer = Answer("OK", "Yes");
            WithDialog<FloorInsertionConfiguration>(model, new FloorsFromRoomsCommand(), PlaceFloors, form =>
            {
                if (form is FormShowData problems)
                {
                    reasons.AddRange(problems.dataGrid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value));
                    problems.dataGrid.ClearSelection();
                    problems.dataGrid.Rows[0].Selected = true;
                    shownElement = (Element)problems.dataGrid.Rows[0].Cells["Element"].Value;
                    ((Button)problems.TableLayoutPanelOkCancel.Controls.Find("buttonShowElement", false).Single()).PerformClick();
                    problems.Close();
                }
                else answer(form);
            });
            Assert.Equal(2, model.Doc.AllElements.OfType<Floor>().Count());
            Assert.Equal(new[] { "The room already has a floor.", "The room already has a floor.", "The room has no closed boundary." }, reasons.OrderBy(r => r));
            Assert.Equal(new[] { shownElement.Id }, model.App.ActiveUIDocument.Selection.GetElementIds());
        }

        /// <summary>The default floor preset with the floor type chosen, as the presets dialog saves it.</summary>
        private static void DefaultPreset()
        {
            PreselectedRulesXML.xmlFileName = FloorInsertionConfiguration.FileNameForRules;
            FloorInsertionConfiguration.InitializeDefaultConfigurationForFloors();
            var presets = (RulesParametrsSerializationInfo)ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), FloorInsertionConfiguration.FileNameForRules);
            presets.rules[0].rulesParameters.RuleParameters.Single(r => r.Id == BuiltInParameter.ELEM_TYPE_PARAM).ValueString = "Generic 150";
            ApplicationData.SerializeXml(presets, FloorInsertionConfiguration.FileNameForRules);
        }

        /// <summary>Selects the row of the element and opens the grid menu; the names of the floor commands it enables.</summary>
        private static string Menu(MODIFY2_TEST browser, Element element)
        {
            var grid = browser.elementBrowser.bidBrowser.dataGridView;
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().Single(r => ((ElementExtentions.ElementInfoCS)browser.elementBrowser.GetBoundRow(r)["AGAElementHid"]).Element.Id == element.Id).Selected = true;
            var menu = browser.elementBrowser.bidBrowser.GridContextMenu;
            menu.Show(grid, 0, 0);
            menu.Close();
            return string.Join(",", new[] { "menuItemPlaceFloors", "menuItemUpdateFloorGeometry", "menuItemUpdateFloorByCurrentConfiguration" }.Where(n => menu.Items[n]?.Enabled == true));
        }

        [Fact]
        public void TheRoomBrowserPlacesTheFloorOfARoomAndRebuildsItWhenTheRoomChanged()
        {
            var model = Model();
            DefaultPreset();
            var menus = new List<string>();
            WithDialog<MODIFY2_TEST>(model, new BrowseRoomFloorsCommand(), browser =>
            {
                var menu = browser.elementBrowser.bidBrowser.GridContextMenu;
                menus.Add(Menu(browser, model.Office));
                menu.Items["menuItemPlaceFloors"].PerformClick();
                menus.Add(Menu(browser, model.Office));
                // The wall drawn again: the room's boundary starts at another corner, its outline is the same.
                var wall = model.Doc.AllElements.OfType<Wall>().First();
                using (var transaction = new Transaction(model.Doc, "Wall drawn again"))
                {
                    transaction.Start();
                    model.Doc.Delete(wall.Id);
                    model.Doc.AddElement(wall);
                    transaction.Commit();
                }
                menus.Add(Menu(browser, model.Office));
                model.Doc.AllElements.OfType<Wall>().Single(w => w.WallType.Function == WallFunction.Interior)
                    .Location = new LocationCurve(Line.CreateBound(new XYZ(22, 0, 0), new XYZ(22, 20, 0)));
                menus.Add(Menu(browser, model.Office));
                menu.Items["menuItemUpdateFloorGeometry"].PerformClick();
            }, Answer("OK"));
            Assert.Equal(new[]
            {
                "menuItemPlaceFloors",
                "menuItemUpdateFloorByCurrentConfiguration",
                "menuItemUpdateFloorByCurrentConfiguration",
                "menuItemUpdateFloorGeometry,menuItemUpdateFloorByCurrentConfiguration",
            }, menus);
            var floor = model.Doc.AllElements.OfType<Floor>().Single();
            Assert.Equal(21.75, Outline(floor).Max(p => p.X), 6);
        }

        [Fact]
        public void WithoutAFloorTypeInTheDefaultPresetTheBrowsersSaySoAndChangeNothing()
        {
            var model = Model();
            var boxes = 0;
            var seen = new List<string>();
            void Close(Form form)
            {
                if (form.Name == "Progress") return;
                boxes++;
                form.Close();
            }
            string State() => boxes + ":" + string.Join(",", model.Doc.AllElements.OfType<Floor>().Select(f => f.Id.Value));
            void Click(MODIFY2_TEST browser, Element element, string item)
            {
                Menu(browser, element);
                browser.elementBrowser.bidBrowser.GridContextMenu.Items[item].PerformClick();
                // The browser follows the model again after each.
                seen.Add(State() + "|" + browser.elementBrowser.ExecuteUpdater);
            }
            PreselectedRulesXML.xmlFileName = FloorInsertionConfiguration.FileNameForRules;
            FloorInsertionConfiguration.InitializeDefaultConfigurationForFloors();
            WithDialog<MODIFY2_TEST>(model, new BrowseRoomFloorsCommand(), browser =>
            {
                Click(browser, model.Office, "menuItemPlaceFloors");
                DefaultPreset();
                Click(browser, model.Office, "menuItemPlaceFloors");
                FloorInsertionConfiguration.InitializeDefaultConfigurationForFloors();
                Click(browser, model.Office, "menuItemUpdateFloorByCurrentConfiguration");
            }, Close);
            var floor = model.Doc.AllElements.OfType<Floor>().Single();
            WithDialog<MODIFY2_TEST>(model, new BrowseFloorsCommand(), browser => Click(browser, floor, "menuItemUpdateFloorByCurrentConfiguration"), Close);
            Assert.Equal(new[] { "1:|True", "2:" + floor.Id.Value + "|True", "3:" + floor.Id.Value + "|True", "4:" + floor.Id.Value + "|True" }, seen);
        }

        [Fact]
        public void PresetsAreSavedAsRenamedAndDeleted()
        {
            var model = Model();
            var name = "";
            var snapshots = new List<string>();
            string Snapshot() => string.Join(",", ((RulesParametrsSerializationInfo)ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), FloorInsertionConfiguration.FileNameForRules))
                .rules.Select(r => r.name + "=" + r.rulesParameters.GetValueString(BuiltInParameter.ELEM_TYPE_PARAM) + "/" + r.rulesParameters.GetValueString(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM)));
            string Shown(FloorInsertionConfiguration dialog) =>
                "|" + dialog.dimensionPresetComboBox.SelectedItem + "|" + dialog.dgData[4, 7].Value + "|" + dialog.buttonDelete.Enabled + dialog.buttonRename.Enabled;
            void EnterName(Form form)
            {
                RasModel.Find<TextBox>(form, "textBoxValue").Text = name;
                RasModel.Find<Button>(form, "buttonOk").PerformClick();
            }
            WithDialog<FloorInsertionConfiguration>(model, new FloorsFromRoomsCommand(), dialog =>
            {
                snapshots.Add(Snapshot() + Shown(dialog));
                dialog.dgData[4, 6].Value = "Generic 150";
                dialog.dgData[4, 7].Value = "304.8";
                name = "Tiles";
                dialog.buttonSaveAs.PerformClick();
                snapshots.Add(Snapshot() + "|" + dialog.dimensionPresetComboBox.SelectedItem);
                name = "Tile floors";
                dialog.buttonRename.PerformClick();
                snapshots.Add(Snapshot() + "|" + dialog.dimensionPresetComboBox.SelectedItem);
                dialog.buttonDelete.PerformClick();
                dialog.buttonSave.PerformClick();
                snapshots.Add(Snapshot() + Shown(dialog));
            }, EnterName);
            // A file left without presets, as deleting the last one leaves it, starts again from the default preset.
            ApplicationData.SerializeXml(new RulesParametrsSerializationInfo(), FloorInsertionConfiguration.FileNameForRules);
            WithDialog<FloorInsertionConfiguration>(model, new FloorsFromRoomsCommand(), dialog => snapshots.Add(Snapshot() + Shown(dialog)), EnterName);
            Assert.Equal(new[]
            {
                "<Default>=/0|<Default>|0|FalseFalse",
                "<Default>=/0,Tiles=Generic 150/1|Tiles",
                "<Default>=/0,Tile floors=Generic 150/1|Tile floors",
                "<Default>=/0|<Default>|0|FalseFalse",
                "<Default>=/0|<Default>|0|FalseFalse",
            }, snapshots);
        }
    }
}
