using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using JalvoFen.Utilities.AppDomainUtils;

namespace JalvoFen.Tests
{
    /// <summary>
    /// The test model of part 006: three levels 10 ft apart; on Level 1 a 40 × 20 ft box of 1 ft exterior
    /// walls split at x = 20 by a 0.5 ft interior wall, rooms 101 Office and 102 Meeting and spaces of the
    /// same names (reaching to Level 3) in its halves; a floor plan and an area plan of Level 1. Each
    /// model gets its own settings folder.
    /// </summary>
    internal class RasModel
    {
        public readonly Document Doc = new Document("RAS");
        public readonly Level Level1, Level2, Level3;
        public readonly Room Office, Meeting;
        public readonly Space OfficeSpace, MeetingSpace;
        public readonly ViewPlan FloorPlan, AreaPlan;
        public readonly UIApplication App;

        public RasModel()
        {
            ApplicationData.Folder = Path.Combine(Path.GetTempPath(), "ras-tests-" + Guid.NewGuid().ToString("N"));
            Doc.AddElement(new Phase { Name = "New Construction" });
            (Level1, Level2, Level3) = (Level("Level 1", 0), Level("Level 2", 10), Level("Level 3", 20));
            var exterior = Doc.AddElement(new WallType { Name = "Exterior", Width = 1, Function = WallFunction.Exterior });
            var interior = Doc.AddElement(new WallType { Name = "Interior", Width = 0.5, Function = WallFunction.Interior });
            Wall(exterior, 0, 0, 40, 0);
            Wall(exterior, 40, 0, 40, 20);
            Wall(exterior, 40, 20, 0, 20);
            Wall(exterior, 0, 20, 0, 0);
            Wall(interior, 20, 0, 20, 20);
            Office = Spatial(new Room(), 10, "101", "Office");
            Meeting = Spatial(new Room(), 30, "102", "Meeting");
            OfficeSpace = Spatial(new Space(), 10, "101", "Office");
            MeetingSpace = Spatial(new Space(), 30, "102", "Meeting");
            FloorPlan = View(ViewType.FloorPlan, null);
            AreaPlan = View(ViewType.AreaPlan, Doc.AddElement(new AreaScheme { Name = "Rentable" }));
            Doc.ActiveView = AreaPlan;
            App = new UIApplication(new UIDocument(Doc));
            using (var transaction = new Transaction(Doc, "Spaces reach Level 3"))
            {
                transaction.Start();
                OfficeSpace.UpperLimit = MeetingSpace.UpperLimit = Level3;
                OfficeSpace.LimitOffset = MeetingSpace.LimitOffset = 0;
                transaction.Commit();
            }
        }

        public Result Run(IExternalCommand command)
        {
            var message = "";
            return command.Execute(new ExternalCommandData(App), ref message, new ElementSet());
        }

        public static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        private Level Level(string name, double elevation) => Doc.AddElement(new Level { Name = name, Elevation = elevation });

        private void Wall(WallType type, double x0, double y0, double x1, double y1)
        {
            var wall = new Wall { LevelId = Level1.Id, Location = new LocationCurve(Line.CreateBound(new XYZ(x0, y0, 0), new XYZ(x1, y1, 0))) };
            wall.ChangeTypeId(type.Id);
            Doc.AddElement(wall);
        }

        private T Spatial<T>(T element, double x, string number, string name) where T : SpatialElement
        {
            element.LevelId = Level1.Id;
            element.Location = new LocationPoint(new XYZ(x, 10, 0));
            Doc.AddElement(element);
            element.AddParameter(new Parameter(new InternalDefinition("Number", BuiltInParameter.ROOM_NUMBER), StorageType.String, number));
            element.AddParameter(new Parameter(new InternalDefinition("Name", BuiltInParameter.ROOM_NAME), StorageType.String, name));
            return element;
        }

        private ViewPlan View(ViewType type, AreaScheme scheme)
        {
            var view = new ViewPlan { Name = "Level 1 " + type, ViewType = type, AreaScheme = scheme, LevelId = Level1.Id };
            return Doc.AddElement(view);
        }
    }
}
