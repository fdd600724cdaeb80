using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using JalvoFen.Revit.SmartFloors.Common;
using JalvoFen.Utilities.SerializationUtils;

namespace JalvoFen.Revit.SmartFloors.Functions
{
    public partial class InsertionFunction
    {
        /// <summary>
        /// Makes the floors of the layout in the open transaction, one for each contour: precast panels of
        /// the precast type and the cast-in-place floor of its own type, each raised by the floor offset,
        /// given the panel's width and length where it has those parameters, and its smart-floor record; where
        /// void spacings are asked for, each precast panel gets one of the family VoidName.
        /// </summary>
        public ElementSet InsertFloors()
        {
            var floors = new ElementSet();
            var info = _insertionInformation;
            noSupports = info.baseSupport == null || info.endSupport == null || info.layoutBeginingSupport == null || info.layoutEndSupport == null;
            if (noSupports)
            {
                return floors;
            }
            var schema = GeneralSmartFloorFuctions.SchemaForFloors(_document) ?? CreateSchema();
            for (var i = 0; i < _floorContourPointsCollection.Count; i++)
            {
                var castFloor = i == _floorInformation.castInPlaceIndex;
                var points = _floorContourPointsCollection[i].GetPoints();
                var loop = new CurveLoop();
                for (var p = 0; p < points.Count; p++)
                {
                    loop.Append(Line.CreateBound(points[p], points[(p + 1) % points.Count]));
                }
                var type = castFloor ? info.castInPlaceFloorType : info.precastFloorType;
                insertedFloor = Floor.Create(_document, new List<CurveLoop> { loop }, type.Id, info.level.Id);
                insertedFloor.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM)?.Set(info.floorOffset);
                var width = points[0].DistanceTo(points[1]);
                var length = points[1].DistanceTo(points[2]);
                GeneralSmartFloorFuctions.GetSharedParameterFromElementByName(insertedFloor, info.widthParameterName)?.Set(width);
                GeneralSmartFloorFuctions.GetSharedParameterFromElementByName(insertedFloor, info.lengthParameterName)?.Set(length);

                var record = Record(castFloor, width, length, _floorContourPointsCollection[i]);
                var entity = new Entity(schema);
                entity.Set("SmartFloorInformation", Serializer.SerializeXml(record));
                insertedFloor.SetEntity(entity);
                if (info.inserVoidSpaces && !castFloor)
                {
                    VoidSpacingExtractor.PlaceVoidSpacing(_document, VoidName, insertedFloor, points);
                }
                floors.Insert(insertedFloor);
            }
            return floors;
        }

        private static Schema CreateSchema()
        {
            var builder = new SchemaBuilder(new Guid(GlobalParameters.SchemaGuid));
            builder.SetSchemaName("SmartFloorInformation");
            builder.AddSimpleField("SmartFloorInformation", typeof(string));
            return builder.Finish();
        }

        private SmartFloor Record(bool castFloor, double width, double length, PointCollection contour)
        {
            var info = _insertionInformation;
            var record = new SmartFloor();
            record.floorGeneralInformation.smartFloorId = insertedFloor.Id.Value;
            record.floorGeneralInformation.groupName = _groupId;
            record.floorGeneralInformation.numberOfFloors = _floorInformation.stripWidths.Count - (_floorInformation.castInPlaceIndex >= 0 ? 1 : 0);
            record.floorGeneralInformation.castFloor = castFloor;
            record.floorGeneralInformation.floorWidth = width;
            record.floorGeneralInformation.floorLength = length;
            record.floorGeneralInformation.floorDistance = (contour.GetPoints()[0] - _floorInformation.origin).DotProduct(_layoutDirection);
            record.floorGeneralInformation.contour = contour;
            record.baseSupport.baseSupportOffset = info.baseImposition;
            record.endSupport.endSupportOffset = info.endImposition;
            record.layoutBeginingSupport.layoutBeginingOffset = info.layoutBeginingImposition;
            record.layoutEndSupport.layoutEndOffset = info.layoutEndImposition;

            var original = record.originalSupports;
            original.newFloors = true;
            original.castInPlacePosition = _floorInformation.castInPlacePosition;
            Describe(info.baseSupport, out original.originalBaseSupportId, out original.originalBaseSupportTypeId, out original.originalBaseSupportThickness,
                out original.originalBaseSupportX1, out original.originalBaseSupportY1, out original.originalBaseSupportZ1,
                out original.originalBaseSupportX2, out original.originalBaseSupportY2, out original.originalBaseSupportZ2);
            Describe(info.endSupport, out original.originalEndSupportId, out original.originalEndSupportTypeId, out original.originalEndSupportThickness,
                out original.originalEndSupportX1, out original.originalEndSupportY1, out original.originalEndSupportZ1,
                out original.originalEndSupportX2, out original.originalEndSupportY2, out original.originalEndSupportZ2);
            Describe(info.layoutBeginingSupport, out original.originalLayoutBeginingId, out original.originalLayoutBeginingTypeId, out original.originalLayoutBeginingThickness,
                out original.originalLayoutBeginingX1, out original.originalLayoutBeginingY1, out original.originalLayoutBeginingZ1,
                out original.originalLayoutBeginingX2, out original.originalLayoutBeginingY2, out original.originalLayoutBeginingZ2);
            Describe(info.layoutEndSupport, out original.originalLayoutEndId, out original.originalLayoutEndTypeId, out original.originalLayoutEndThickness,
                out original.originalLayoutEndX1, out original.originalLayoutEndY1, out original.originalLayoutEndZ1,
                out original.originalLayoutEndX2, out original.originalLayoutEndY2, out original.originalLayoutEndZ2);
            return record;
        }

        /// <summary>A support as the record keeps it: id, type id, wall thickness and location-line end points.</summary>
        private static void Describe(Element support, out long id, out long typeId, out double thickness,
            out double x1, out double y1, out double z1, out double x2, out double y2, out double z2)
        {
            Line line = null;
            LayoutDistributionCalculations.GetLocationLineForSupport(support, ref line);
            id = support.Id.Value;
            typeId = support.GetTypeId().Value;
            thickness = JalvoFen.ElementUtils.Parameters.GetWallWidthByParam(support);
            x1 = line.GetEndPoint(0).X; y1 = line.GetEndPoint(0).Y; z1 = line.GetEndPoint(0).Z;
            x2 = line.GetEndPoint(1).X; y2 = line.GetEndPoint(1).Y; z2 = line.GetEndPoint(1).Z;
        }
    }
}
