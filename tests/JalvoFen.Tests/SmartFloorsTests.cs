using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using JalvoFen.ElementUtils;
using JalvoFen.Revit.SmartFloors.Commands;
using JalvoFen.Revit.SmartFloors.Common;
using JalvoFen.Revit.SmartFloors.Functions;
using JalvoFen.Utilities.AppDomainUtils;
using Xunit;

namespace JalvoFen.Tests
{
    public class SmartFloorsTests
    {
        // A bay of 30 x 20 ft between four walls 300 mm thick, on a level with its floor plan, and beams.
        private static UIApplication Model(bool familyDocument = false)
        {
            var doc = new Document { IsFamilyDocument = familyDocument };
            using (var t = new Transaction(doc, "model"))
            {
                t.Start();
                var level = doc.AddElement(new Level { Name = "Level 1" });
                doc.ActiveView = doc.AddElement(new Autodesk.Revit.DB.View { Name = "Level 1", LevelId = level.Id });
                var wallType = doc.AddElement(new WallType { Name = "Concrete 300", Width = 300 / 304.8 });
                doc.AddElement(new FloorType { Name = "Hollow core 200" });
                doc.AddElement(new FloorType { Name = "Cast in place 200" });
                Wall(doc, wallType, level, 20, 0, 0, 30, 0);
                Wall(doc, wallType, level, 21, 0, 20, 30, 20);
                Wall(doc, wallType, level, 22, 0, 0, 0, 20);
                Wall(doc, wallType, level, 23, 30, 0, 30, 20);
                foreach (var (id, material, y) in new[] { (30, StructuralMaterialType.Concrete, 10.0), (31, StructuralMaterialType.Wood, 12.0) })
                {
                    var beam = doc.AddElement(new FamilyInstance { Name = material + " beam", StructuralMaterialType = material }, id);
                    beam.Category = doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralFraming);
                    beam.LevelId = level.Id;
                    beam.Location = new LocationCurve(Line.CreateBound(new XYZ(0, y, 0), new XYZ(30, y, 0)));
                }
                doc.AddElement(new Grid { Name = "A", Location = new LocationCurve(Line.CreateBound(new XYZ(15, -5, 0), new XYZ(15, 25, 0))) }, 32);
                doc.AddElement(new Element { Name = "Door" }, 33).Category = doc.Settings.Categories.get_Item(BuiltInCategory.OST_Doors);
                t.Commit();
            }
            return new UIApplication(new UIDocument(doc));
        }

        private static void Wall(Document doc, WallType type, Level level, long id, double x1, double y1, double x2, double y2)
        {
            var wall = doc.AddElement(new Wall { Name = "Wall " + id }, id);
            wall.ChangeTypeId(type.Id);
            wall.LevelId = level.Id;
            wall.Location = new LocationCurve(Line.CreateBound(new XYZ(x1, y1, 0), new XYZ(x2, y2, 0)));
        }

        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        private static (Result result, List<string> shown) Execute(IExternalCommand command, UIApplication app, string picks, Action<Form> handler)
        {
            var result = Result.Failed;
            Console.SetIn(new StringReader(picks));
            var shown = Dialogs.Handle(() =>
            {
                var message = "";
                result = command.Execute(new ExternalCommandData(app), ref message, new ElementSet());
            }, handler);
            return (result, shown);
        }

        /// <summary>Runs the place/update command, answering the picks with the lines and each showing of the dialog with the next step.</summary>
        private static (Result result, List<string> shown) Run(UIApplication app, string picks, params Action<Form>[] rounds) =>
            Run(new InsertUpdateFloorsCommand(), app, picks, rounds);

        /// <summary>Runs the command so, each step in the dialog's own loop, so that the message boxes a step opens are closed meanwhile.</summary>
        private static (Result result, List<string> shown) Run(IExternalCommand command, UIApplication app, string picks, params Action<Form>[] rounds)
        {
            var round = 0;
            var busy = false;
            return Execute(command, app, picks, form =>
            {
                if (form.Name != "InsertSmartFloorsForm" || !busy && round == rounds.Length) form.Close();
                else if (!busy)
                {
                    busy = true;
                    var step = rounds[round++];
                    form.BeginInvoke((Action)(() => { step(form); busy = false; }));
                }
            });
        }

        /// <summary>
        /// Presses the buttons of the given texts in the windows as they come, once each and from the window's own loop, so
        /// that a window the press opens is answered too; leaves the progress window be.
        /// </summary>
        private static Action<Form> Answer(params string[] buttons)
        {
            var next = 0;
            var answered = new HashSet<Form>();
            return form =>
            {
                if (form.Name == "Progress" || !answered.Add(form)) return;
                var button = next < buttons.Length ? Buttons(form).FirstOrDefault(b => b.Text == buttons[next]) : null;
                next++;
                if (button != null) form.BeginInvoke((Action)button.PerformClick); else form.Close();
            };
        }

        private static IEnumerable<Button> Buttons(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => c is Button b ? new[] { b } : Buttons(c));

        /// <summary>The model with a group of seven panels and a cast-in-place floor at its end placed, and the floors selected.</summary>
        private static UIApplication Placed(params int[] selected)
        {
            var app = Model();
            Run(app, "20\n21\n22\n23\n", PickAllFour.Concat(new[] { Click("buttonOk") }).ToArray());
            var floors = Records(app).OrderBy(r => r.floorGeneralInformation.floorDistance).Select(r => new ElementId(r.floorGeneralInformation.smartFloorId)).ToList();
            app.ActiveUIDocument.Selection.SetElementIds(selected.Select(i => floors[i]).ToList());
            return app;
        }

        private static Action<Form> Click(string button) => form => Find<Button>(form, button).PerformClick();

        private static readonly Action<Form>[] PickAllFour =
            { Click("buttonBaseSupport"), Click("buttonEndSupport"), Click("buttonBaseDirection"), Click("buttonEndPoint") };

        private static double Mm(double feet) => Math.Round(feet * 304.8, 3);

        private static List<SmartFloor> Records(UIApplication app) => GeneralSmartFloorFuctions.GetExistingSmartFloors(app.ActiveUIDocument.Document);

        [Fact]
        public void PlacesAGroupOfPanelsBetweenTheFourSupportsAndCommitsItOnOk()
        {
            var app = Model();
            var figures = new List<string>();
            var (result, _) = Run(app, "20\n21\n22\n23\n", PickAllFour.Concat(new Action<Form>[]
            {
                form =>
                {
                    figures.AddRange(new[] { "labelHole", "labelLayoutLengthText", "textBoxNumberOfFloorsToInsert", "labelPanelLength" }
                        .Select(name => form.Controls.Find(name, true)[0].Text));
                    Find<Button>(form, "buttonAdd").PerformClick();
                    figures.Add(Find<TextBox>(form, "textBoxNumberOfFloorsToInsert").Text);
                    Find<RadioButton>(form, "radioButtonBegining").Checked = true;
                    Find<TextBox>(form, "textBoxWidth").Text = "1000";
                    Find<Button>(form, "buttonDecrease").PerformClick();
                    Find<ComboBox>(form, "comboBoxCastInPlaceFloortType").SelectedIndex = 1;
                    figures.Add(Find<Label>(form, "labelHole").Text);
                    Click("buttonOk")(form);
                },
            }).ToArray());

            Assert.Equal(Result.Succeeded, result);
            // 30 ft less a wall is 8844 mm: seven 1200 mm panels and a gap of 444 mm, spanning 20 ft less a wall;
            // "+" stops at the seven that fit; then seven 1000 mm panels leave 1844 mm.
            Assert.Equal(new[] { "444", "8844", "7", "5796", "7", "1844" }, figures);
            var records = Records(app);
            Assert.Equal(8, records.Count);
            Assert.All(records, r => Assert.Equal("Smart Floors 1", r.floorGeneralInformation.groupName));
            var cast = records.Single(r => r.floorGeneralInformation.castFloor);
            Assert.Equal((0.0, 1844.0, "begining"), (Mm(cast.floorGeneralInformation.floorDistance), Mm(cast.floorGeneralInformation.floorWidth), cast.originalSupports.castInPlacePosition));
            Assert.Equal("Cast in place 200", app.ActiveUIDocument.Document.GetElement(new ElementId(cast.floorGeneralInformation.smartFloorId)).Name);
        }

        [Fact]
        public void CancelOrEscapeLeavesTheModelAsItWas()
        {
            var app = Model();
            var doc = app.ActiveUIDocument.Document;
            var before = doc.AllElements.Count();
            Assert.Equal(Result.Succeeded, Run(app, "20\n21\n22\n23\n", PickAllFour.Concat(new[] { Click("buttonCancel") }).ToArray()).result);
            Assert.Equal(before, doc.AllElements.Count());
            Assert.Equal(Result.Succeeded, Run(app, "20\n21\n22\n23\n", PickAllFour.Concat(new[] { Click("buttonAdjustView"), Click("buttonCancel") }).ToArray()).result);
            Assert.Equal(before, doc.AllElements.Count());
            Assert.Equal(Result.Succeeded, Run(app, "20\n\n", PickAllFour).result);
            Assert.Equal(before, doc.AllElements.Count());
            Assert.False(doc.IsModifiable);
        }

        [Fact]
        public void AFamilyDocumentIsRefused()
        {
            var (result, shown) = Run(Model(familyDocument: true), "");
            Assert.Equal((Result.Cancelled, "JalvoFen"), (result, string.Join("|", shown)));
        }

        [Fact]
        public void ASecondRunOnAGroupRebuildsItForItsMovedSupport()
        {
            var app = Model();
            var doc = app.ActiveUIDocument.Document;
            Run(app, "20\n21\n22\n23\n", PickAllFour.Concat(new[] { Click("buttonOk") }).ToArray());
            var oldIds = Records(app).Select(r => r.floorGeneralInformation.smartFloorId).ToList();
            doc.GetElement(new ElementId(21)).Location = new LocationCurve(Line.CreateBound(new XYZ(0, 22, 0), new XYZ(30, 22, 0)));
            app.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(oldIds[3]) });

            var number = "";
            Assert.Equal(Result.Succeeded, Run(app, "", form =>
            {
                number = Find<TextBox>(form, "textBoxNumberOfFloorsToInsert").Text;
                Click("buttonOk")(form);
            }).result);

            var records = Records(app);
            Assert.Equal("7", number);
            Assert.Equal(8, records.Count);
            Assert.DoesNotContain(records, r => oldIds.Contains(r.floorGeneralInformation.smartFloorId));
            Assert.All(records, r => Assert.Equal((6405.6, "Smart Floors 1"), (Mm(r.floorGeneralInformation.floorLength), r.floorGeneralInformation.groupName)));
        }

        private static (LayoutDistributionCalculations calculations, bool ok) Layout(string placement, int count, Action<InsertionSupportInformation> change = null,
            bool offsetChanged = false, long baseId = 20, long endId = 21, long beginId = 22)
        {
            var app = Model();
            var doc = app.ActiveUIDocument.Document;
            var information = new InsertionSupportInformation
            {
                baseSupport = doc.GetElement(new ElementId(baseId)), endSupport = doc.GetElement(new ElementId(endId)),
                layoutBeginingSupport = doc.GetElement(new ElementId(beginId)), layoutEndSupport = doc.GetElement(new ElementId(23)),
                level = doc.ActiveView.GenLevel, panelWidth = 1200 / 304.8, panelLength = 12000 / 304.8,
            };
            change?.Invoke(information);
            var calculations = new LayoutDistributionCalculations();
            return (calculations, calculations.CalculateDistributionForWall(app, placement, count, information, false, offsetChanged, true));
        }

        [Fact]
        public void TheLayoutCountsThePanelsThatFitAndPutsTheGapWhereAsked()
        {
            var (all, _) = Layout("end", 0);
            Assert.Equal((7, 7, 444.0, 8844.0), (all.GetNumberOfFloorsToInsert, all.GetMaxNumberOfFloorsToInsert, Mm(all.GetHole), Mm(all.GetLength)));
            Assert.Equal(7, Layout("end", 9).calculations.GetNumberOfFloorsToInsert);
            Assert.Equal(7, Layout("end", 5, offsetChanged: true).calculations.GetNumberOfFloorsToInsert);
            var five = new[] { "begining", "middle", "end" }.Select(p => Layout(p, 5).calculations).ToList();
            Assert.Equal(2844.0, Mm(five[0].GetHole));
            Assert.Equal(new[] { 0, 2, 5 }, five.Select(c => c.GetFloorInformation.castInPlaceIndex));
            Assert.Equal(2844.0, Mm(five[1].GetFloorInformation.stripWidths[2]));
            // A beam as the end support has no thickness: the panels reach its line at 10 ft.
            Assert.Equal(3048 - 150, Mm(Layout("end", 0, endId: 30).calculations.GetFloorInformation.spanLength));
        }

        [Fact]
        public void TheLayoutRefusesSupportsThatCantCarryIt()
        {
            Assert.True(Layout("end", 0, endId: 22) is (var crossing, false) && crossing._WrongSelection);
            Assert.True(Layout("end", 0, beginId: 21) is (var along, false) && along._WrongSelection);
            Assert.True(Layout("end", 0, i => i.baseImposition = 400 / 304.8) is (var deep, false) && deep.StartOffsetError && !deep.EndOffsetError);
            Assert.False(Layout("end", 0, i => i.panelLength = 5000 / 304.8).ok);
            Assert.True(Layout("end", 0, endId: 20) is (var same, true) && !same.GetOrderOK);
        }

        [Fact]
        public void CutsTheSelectedSmartFloorsAlongTheCutterAndMarksThemCut()
        {
            var app = Placed(0, 3);
            ((FamilyInstance)app.ActiveUIDocument.Document.GetElement(new ElementId(30))).StructuralMaterialType = StructuralMaterialType.PrecastConcrete;
            var (result, shown) = Execute(new CutFloorsCommand(), app, "30\n", Answer("OK", "OK"));
            // The two messages, whether or not a tick caught the progress window between them.
            Assert.Equal((Result.Succeeded, 2), (result, shown.Count(text => text != Ac.Mui.Localization.GetString("messageBoxCaptionProcessingData"))));
            var records = Records(app);
            Assert.Equal((10, 4), (records.Count, records.Count(r => r.floorGeneralInformation.cut)));
            Assert.All(records.Where(r => r.floorGeneralInformation.cut), r => Assert.Equal(1200.0, Mm(r.floorGeneralInformation.floorWidth)));
            Assert.Equal(new[] { 150.0, 3048.0 }, records.Where(r => r.floorGeneralInformation.cut)
                .Select(r => Mm(r.floorGeneralInformation.contour.GetPoints().Min(p => p.Y))).Distinct().OrderBy(y => y));
        }

        [Fact]
        public void OnlyWallsLinesGridsAndConcretePrecastOrSteelBeamsCut()
        {
            // The timber beam and the door are refused; the grid crosses only the fourth panel.
            var app = Placed(0, 3);
            var (result, _) = Execute(new CutFloorsCommand(), app, "31\n33\n32\n", Answer("OK", "OK", "OK", "OK"));
            Assert.Equal((Result.Succeeded, 2), (result, Records(app).Count(r => r.floorGeneralInformation.cut)));
        }

        [Fact]
        public void AnyCancelOfTheCutLeavesTheModelAsItWas()
        {
            var app = Placed(0, 3);
            var doc = app.ActiveUIDocument.Document;
            var before = doc.AllElements.Count();
            Assert.Equal(Result.Cancelled, Execute(new CutFloorsCommand(), app, "30\n", Answer("Cancel")).result);
            Assert.Equal(Result.Cancelled, Execute(new CutFloorsCommand(), app, "31\n", Answer("OK", "Cancel")).result);
            Assert.Equal((before, false), (doc.AllElements.Count(), doc.IsModifiable));
            Assert.Equal(Result.Cancelled, Execute(new CutFloorsCommand(), Model(), "", Answer("OK")).result);
        }

        /// <summary>Runs the job with the void-spacing family "Void spacing" defined, in application data of its own.</summary>
        private static void WithVoidSpacingDefinition(Action job)
        {
            var folder = ApplicationData.Folder;
            ApplicationData.Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(DirectoryVoidSpacingsExtractor.VoidSpacingsFolder);
            File.WriteAllText(Path.Combine(DirectoryVoidSpacingsExtractor.VoidSpacingsFolder, "Void spacing.rfa"), "");
            try { job(); }
            finally
            {
                Directory.Delete(ApplicationData.Folder, true);
                ApplicationData.Folder = folder;
            }
        }

        [Fact]
        public void PlacesTheChosenVoidSpacingInTheSelectedSmartFloorsOnlyOnceConfirmed()
        {
            WithVoidSpacingDefinition(() =>
            {
                var app = Placed(0, 3);
                var doc = app.ActiveUIDocument.Document;
                using (var t = new Transaction(doc, "family"))
                {
                    t.Start();
                    doc.AddElement(new FamilySymbol { Name = "Other", FamilyName = "Void spacing" });
                    doc.AddElement(new FamilySymbol { Name = "Hollow core 200", FamilyName = "Void spacing" });
                    t.Commit();
                }
                // A plain floor selected with them gets none.
                var smart = app.ActiveUIDocument.Selection.GetElementIds().OrderBy(id => id.Value).ToList();
                using (var t = new Transaction(doc, "plain floor"))
                {
                    t.Start();
                    app.ActiveUIDocument.Selection.SetElementIds(smart.Append(doc.AddElement(new Floor { Name = "Plain" }).Id).ToList());
                    t.Commit();
                }
                Assert.Equal(Result.Cancelled, Execute(new InsertVoidSpacingCommand(), app, "", Answer("OK", "Cancel")).result);
                Assert.Empty(VoidSpacingExtractor.GetVoidSpacesInstancec(doc));

                Assert.Equal(Result.Succeeded, Execute(new InsertVoidSpacingCommand(), app, "", Answer("OK", "OK")).result);
                var voids = VoidSpacingExtractor.GetVoidSpacesInstancec(doc);
                Assert.Equal(smart, voids.Select(v => v.Host.Id).OrderBy(id => id.Value));
                Assert.All(voids, v => Assert.Equal("Hollow core 200", v.Symbol.Name));
            });
        }

        [Fact]
        public void TheVoidSpacingSettingsRemoveADefinitionAndSucceedOnlyOnOk()
        {
            WithVoidSpacingDefinition(() =>
            {
                Assert.Equal(Result.Cancelled, Execute(new VoidSpacingSettingsCommand(), Model(), "", Answer("Cancel")).result);
                Assert.Contains("Void spacing", DirectoryVoidSpacingsExtractor.GetFileNames());
                Assert.Equal(Result.Succeeded, Execute(new VoidSpacingSettingsCommand(), Model(), "", form =>
                {
                    var list = Find<ListBox>(form, "listBoxVoidSpacings");
                    list.SelectedItem = "Void spacing";
                    Click("buttonRemove")(form);
                    Click("buttonOk")(form);
                }).result);
                Assert.DoesNotContain("Void spacing", DirectoryVoidSpacingsExtractor.GetFileNames());
            });
        }

        private static Action<Form> Type(string box, string text) => form => Find<TextBox>(form, box).Text = text;

        private static List<long> Ids(UIApplication app) => Records(app).Select(r => r.floorGeneralInformation.smartFloorId).OrderBy(id => id).ToList();

        [Fact]
        public void EditPicksASupportAndKeepsTheChangedGroupOnOk()
        {
            var app = Placed(3);
            var doc = app.ActiveUIDocument.Document;
            var level1 = doc.ActiveView.GenLevel.Id;
            using (var t = new Transaction(doc, "plan"))
            {
                t.Start();
                doc.ActiveView = doc.AddElement(new Autodesk.Revit.DB.View { Name = "Level 2", LevelId = doc.AddElement(new Level { Name = "Level 2", Elevation = 10 }).Id });
                t.Commit();
            }
            var kept = "";
            var (result, _) = Run(new EditSmartFloorCommand(), app, "30\n", form =>
            {
                Find<RadioButton>(form, "radioButtonBegining").Checked = true;
                Type("textBoxNumberOfFloorsToInsert", "5")(form);
                Click("buttonEndSupport")(form);
            }, form =>
            {
                kept = Find<RadioButton>(form, "radioButtonBegining").Checked + "|" + Find<TextBox>(form, "textBoxNumberOfFloorsToInsert").Text;
                Click("buttonOk")(form);
            });
            // What was chosen before the pick is still chosen when the dialog comes back.
            Assert.Equal((Result.Succeeded, "True|5"), (result, kept));
            // Five panels from the base wall to the concrete beam at 10 ft, the cast-in-place floor first.
            var records = Records(app).OrderBy(r => r.floorGeneralInformation.floorDistance).ToList();
            Assert.Equal((6, true, 0.0), (records.Count, records[0].floorGeneralInformation.castFloor, Mm(records[0].floorGeneralInformation.floorDistance)));
            Assert.All(records, r => Assert.Equal(3048 - 150, Mm(r.floorGeneralInformation.floorLength)));
            // Edited in the plan of Level 2, the group stays on its own level.
            Assert.All(doc.AllElements.OfType<Floor>(), f => Assert.Equal(level1, f.LevelId));
        }

        [Fact]
        public void LoadSettingsReadsBackWhatSaveSettingsKept()
        {
            WithVoidSpacingDefinition(() =>
            {
                var app = Model();
                Run(app, "20\n21\n22\n23\n", PickAllFour.Concat(new[]
                {
                    Type("textBoxWidth", "1000"), Click("buttonSaveSettings"), Type("textBoxWidth", "1500"), Click("buttonLoadSettings"), Click("buttonOk"),
                }).ToArray());
                // Eight panels of 1000 mm and the cast-in-place rest of 844 mm.
                Assert.Equal(new[] { 844.0, 1000.0 }, Records(app).Select(r => Mm(r.floorGeneralInformation.floorWidth)).Distinct().OrderBy(w => w));
                Assert.Equal(9, Records(app).Count);
            });
        }

        /// <summary>
        /// The model with the void-spacing types of the floor type of two families, and a group of seven panels placed with
        /// void spacings of the second, "Void spacing B".
        /// </summary>
        private static void WithVoidSpacings(Action<UIApplication, Document> job) => WithVoidSpacingDefinition(() =>
        {
            var app = Model();
            var doc = app.ActiveUIDocument.Document;
            File.WriteAllText(Path.Combine(DirectoryVoidSpacingsExtractor.VoidSpacingsFolder, "Void spacing B.rfa"), "");
            using (var t = new Transaction(doc, "family"))
            {
                t.Start();
                doc.AddElement(new FamilySymbol { Name = "Hollow core 200", FamilyName = "Void spacing" });
                doc.AddElement(new FamilySymbol { Name = "Hollow core 200", FamilyName = "Void spacing B" });
                t.Commit();
            }
            var listEnabled = false;
            Run(app, "20\n21\n22\n23\n", PickAllFour.Concat(new Action<Form>[]
            {
                form =>
                {
                    Find<CheckBox>(form, "checkBoxInserHolesPrecast").Checked = true;
                    listEnabled = Find<ComboBox>(form, "comboBoxSlectVoidSpacing").Enabled;
                    Find<ComboBox>(form, "comboBoxSlectVoidSpacing").SelectedItem = "Void spacing B";
                    Click("buttonOk")(form);
                },
            }).ToArray());
            Assert.True(listEnabled);
            job(app, doc);
        });

        private static List<long> Hosts(Document doc) => VoidSpacingExtractor.GetVoidSpacesInstancec(doc).Select(v => v.Host.Id.Value).OrderBy(id => id).ToList();

        private static List<long> PrecastIds(UIApplication app) =>
            Records(app).Where(r => !r.floorGeneralInformation.castFloor).Select(r => r.floorGeneralInformation.smartFloorId).OrderBy(id => id).ToList();

        [Fact]
        public void TickedVoidSpacingsArePlacedInThePanelsKeptOnUpdateAndGoWithTheDeletedGroup()
        {
            WithVoidSpacings((app, doc) =>
            {
                Assert.Equal(7, Hosts(doc).Count);
                Assert.Equal(PrecastIds(app), Hosts(doc));
                app.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(PrecastIds(app)[0]) });
                var old = Ids(app);
                Run(app, "", Click("buttonOk"));
                Assert.DoesNotContain(Ids(app), old.Contains);
                Assert.Equal(PrecastIds(app), Hosts(doc));
                // The update keeps the group's own void-spacing family.
                Assert.All(VoidSpacingExtractor.GetVoidSpacesInstancec(doc), v => Assert.Equal("Void spacing B", v.Symbol.FamilyName));

                app.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(PrecastIds(app)[0]) });
                Assert.Equal(Result.Succeeded, Run(app, "", Click("buttonDeleteGroup")).result);
                Assert.Equal((0, 0), (Records(app).Count, Hosts(doc).Count));
            });
        }

        [Fact]
        public void ALongestPanelShorterThanTheSpanIsRefusedAndItsLayoutCantBeKept()
        {
            var app = Model();
            Run(app, "20\n21\n22\n23\n", PickAllFour.Concat(new[] { Type("textBoxInpositionBase", "100"), Type("textBoxInpositionEnd", "100"), Click("buttonOk") }).ToArray());
            app.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(Ids(app)[3]) });
            var during = "";
            var (result, _) = Run(app, "", Type("textBoxlFloorPanelMaxLength", "5000"), Click("buttonOk"), form =>
            {
                during = Records(app).Count + "|" + Find<TextBox>(form, "textBoxInpositionBase").Text + "|" + Find<TextBox>(form, "textBoxInpositionEnd").Text;
                Type("textBoxlFloorPanelMaxLength", "6000")(form);
                Click("buttonOk")(form);
            });
            // The span is 5996 mm with its bearings: 5000 leaves no floors, keeps the bearings, and OK keeps the dialog
            // open; 6000 lays the group out again on its bearings.
            Assert.Equal((Result.Succeeded, "0|100|100", 8), (result, during, Records(app).Count));
            Assert.All(Records(app), r => Assert.Equal((100.0, 5996.0), (Mm(r.baseSupport.baseSupportOffset), Mm(r.floorGeneralInformation.floorLength))));
        }

        [Fact]
        public void ARefusedBearingLeavesNoFloorsOfTheNewGroup()
        {
            var app = Model();
            var during = -1;
            Run(app, "20\n21\n22\n23\n20\n21\n22\n23\n", PickAllFour.Concat(new[] { Type("textBoxInpositionBase", "-5"), form => { during = Records(app).Count; Click("buttonOk")(form); } })
                .Concat(new[] { Type("textBoxInpositionBase", "100") }).Concat(PickAllFour).Concat(new[] { Click("buttonOk") }).ToArray());
            // Corrected, the bearing lays out the group that the four picks ask for.
            Assert.Equal((0, 8), (during, Records(app).Count));
            Assert.All(Records(app), r => Assert.Equal(100.0, Mm(r.baseSupport.baseSupportOffset)));
        }

        [Fact]
        public void ANewGroupCantTakeTheNameOfAnother()
        {
            var app = Placed();
            var (_, shown) = Run(app, "20\n21\n22\n23\n", PickAllFour.Concat(new[] { Type("textBoxSmartFloorGroupId", "smart floors 1"), Click("buttonOk") }).ToArray());
            Assert.Equal(8, Records(app).Count);
            Assert.Equal(2, shown.Count(text => text == "JalvoFen"));
        }

        [Fact]
        public void AVoidSpacingOnTheCutLineGoesToOneHalf()
        {
            WithVoidSpacings((app, doc) =>
            {
                var floor = Records(app).OrderBy(r => r.floorGeneralInformation.floorDistance).First().floorGeneralInformation.smartFloorId;
                app.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(floor) });
                Execute(new CutFloorsCommand(), app, "30\n", Answer("OK", "OK"));
                Assert.Equal((9, 2), (Records(app).Count, Records(app).Count(r => r.floorGeneralInformation.cut)));
                Assert.Equal(PrecastIds(app).Count - 1, Hosts(doc).Count);
                Assert.All(Hosts(doc), id => Assert.Contains(id, PrecastIds(app)));
            });
        }
    }
}
