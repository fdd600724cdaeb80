using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using JalvoFen.ProgressBar;
using JalvoFen.Revit.SmartFloors.Common;
using JalvoFen.Utilities.SerializationUtils;

namespace JalvoFen.Revit.SmartFloors.Functions
{
    /// <summary>
    /// Cuts one smart floor in two along the location line of the cutter, in the open transaction: two
    /// floors of its type on its level and offset take its place, each with the floor's record marked cut
    /// and its own outline; a void spacing of the floor goes to the part that holds it.
    /// </summary>
    public class CutFloorClass
    {
        private const double Tolerance = 1e-6;

        /// <summary>The user stopped the cutting in the progress window.</summary>
        public bool CancelCut { get; private set; }

        /// <summary>The cutter crossed the floor and the floor was cut.</summary>
        public bool CutOK { get; private set; }

        public CutFloorClass(UIApplication uiApp, SmartFloor smartFloor, Element cutter, Floor floor, ref List<FamilyInstance> voidSpacings)
        {
            CancelCut = Progress.WasTerminatedByUser;
            Line line = null;
            LayoutDistributionCalculations.GetLocationLineForSupport(cutter, ref line);
            var outline = smartFloor.floorGeneralInformation.contour.GetPoints();
            if (CancelCut || line == null || outline.Count < 3)
            {
                return;
            }
            var parts = new[] { Part(outline, line, 1), Part(outline, line, -1) };
            if (parts.Any(part => Area(part) < Tolerance))
            {
                return;
            }

            var document = floor.Document;
            var schema = GeneralSmartFloorFuctions.SchemaForFloors(document);
            var offset = floor.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM)?.AsDouble() ?? 0;
            var hosted = voidSpacings.Where(v => v.Host != null && v.Host.Id == floor.Id).ToList();
            foreach (var part in parts)
            {
                var loop = new CurveLoop();
                for (var i = 0; i < part.Count; i++)
                {
                    loop.Append(Line.CreateBound(part[i], part[(i + 1) % part.Count]));
                }
                var newFloor = Floor.Create(document, new List<CurveLoop> { loop }, floor.GetTypeId(), floor.LevelId);
                newFloor.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM)?.Set(offset);

                var record = (SmartFloor)Serializer.DeserializeXml(Serializer.SerializeXml(smartFloor), typeof(SmartFloor), false);
                record.floorGeneralInformation.smartFloorId = newFloor.Id.Value;
                record.floorGeneralInformation.cut = true;
                record.floorGeneralInformation.contour = new PointCollection();
                part.ForEach(record.floorGeneralInformation.contour.Add);
                var entity = new Entity(schema);
                entity.Set("SmartFloorInformation", Serializer.SerializeXml(record));
                newFloor.SetEntity(entity);

                // A void spacing on the cut line lies in both parts; it goes to the first only.
                foreach (var voidSpacing in hosted.Where(v => Inside(part, ((LocationPoint)v.Location).Point)).ToList())
                {
                    var moved = document.Create.NewFamilyInstance(((LocationPoint)voidSpacing.Location).Point, voidSpacing.Symbol, newFloor, StructuralType.NonStructural);
                    voidSpacings[voidSpacings.IndexOf(voidSpacing)] = moved;
                    hosted.Remove(voidSpacing);
                }
            }
            voidSpacings.RemoveAll(v => hosted.Contains(v));
            document.Delete(floor.Id);
            CutOK = true;
        }

        /// <summary>The part of the convex outline on one side of the line, in plan (side 1 left, -1 right of its direction).</summary>
        private static List<XYZ> Part(List<XYZ> outline, Line line, int side)
        {
            double Side(XYZ p) => side * (line.Direction.X * (p.Y - line.Origin.Y) - line.Direction.Y * (p.X - line.Origin.X));
            var part = new List<XYZ>();
            for (var i = 0; i < outline.Count; i++)
            {
                XYZ a = outline[i], b = outline[(i + 1) % outline.Count];
                double sa = Side(a), sb = Side(b);
                if (sa >= 0)
                {
                    part.Add(a);
                }
                if (sa > Tolerance && sb < -Tolerance || sa < -Tolerance && sb > Tolerance)
                {
                    part.Add(a + (b - a) * (sa / (sa - sb)));
                }
            }
            return part;
        }

        private static double Area(List<XYZ> polygon)
        {
            var area = 0.0;
            for (var i = 0; i < polygon.Count; i++)
            {
                XYZ a = polygon[i], b = polygon[(i + 1) % polygon.Count];
                area += a.X * b.Y - b.X * a.Y;
            }
            return Math.Abs(area) / 2;
        }

        /// <summary>Whether the point lies in the convex polygon, in plan.</summary>
        private static bool Inside(List<XYZ> polygon, XYZ point)
        {
            var signs = polygon.Select((a, i) =>
            {
                var b = polygon[(i + 1) % polygon.Count];
                return Math.Sign(Math.Round((b.X - a.X) * (point.Y - a.Y) - (b.Y - a.Y) * (point.X - a.X), 9));
            }).Where(s => s != 0).Distinct().ToList();
            return signs.Count <= 1;
        }
    }
}
