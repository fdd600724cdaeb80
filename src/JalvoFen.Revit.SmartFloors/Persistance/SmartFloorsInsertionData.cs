using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.ExtensibleStorage;
using JalvoFen.ElementExtentions;
using JalvoFen.Revit.RAS.Classes.Area;
using JalvoFen.Revit.SmartFloors.Common;
using JalvoFen.Utilities.SerializationUtils;

namespace JalvoFen.Revit.SmartFloors.Persistance
{
    /// <summary>
    /// What a floor was made from by room boundaries: the room, the preset's rules (in internal units) and
    /// the outline that came of them. It is kept as XML in the floor's extensible storage.
    /// </summary>
    public class SmartFloorsInsertionData
    {
        private const string SchemaGuid = "7dc22abc-bb22-44eb-a5a0-6d980c31f129";
        private const string FieldName = "SmartFloorsInsertionData";

        public long RoomId;
        public RuleParameterSet ParameterSet;
        public PointCollection Outline = new PointCollection();

        /// <summary>The data the floor keeps; null for a floor not made from a room.</summary>
        public static SmartFloorsInsertionData GetInfoFromElement(Element floor)
        {
            var schema = Schema.Lookup(new Guid(SchemaGuid));
            var entity = schema == null || floor == null ? null : floor.GetEntity(schema);
            return entity != null && entity.IsValid()
                ? Serializer.DeserializeXml(entity.Get<string>(FieldName), typeof(SmartFloorsInsertionData), true) as SmartFloorsInsertionData
                : null;
        }

        public void SetToElement(Element floor)
        {
            var schema = Schema.Lookup(new Guid(SchemaGuid));
            if (schema == null)
            {
                var builder = new SchemaBuilder(new Guid(SchemaGuid));
                builder.SetSchemaName(FieldName);
                builder.AddSimpleField(FieldName, typeof(string));
                schema = builder.Finish();
            }
            var entity = new Entity(schema);
            entity.Set(FieldName, Serializer.SerializeXml(this));
            floor.SetEntity(entity);
        }

        /// <summary>Whether a floor made from the room's boundary stands in the model.</summary>
        public static bool ContainsFloor(Room room)
        {
            return new FilteredElementCollector(room.Document).OfClass(typeof(Floor))
                .Any(floor => GetInfoFromElement(floor)?.RoomId == room.Id.Value);
        }

        /// <summary>
        /// Whether the row's floor no longer has the outline that its room and rules give now; the same
        /// outline from any corner and in either direction is not a difference.
        /// </summary>
        public static bool CheckForDifference(ElementInfoCS info)
        {
            var data = GetInfoFromElement(info.Floor);
            if (data == null || info.Room == null)
            {
                return false;
            }
            var now = FloorCreationManager.FloorCreationManager.GetOutline(info.Room, data.ParameterSet);
            var then = data.Outline.GetPoints();
            var count = then.Count;
            return now == null || now.Count != count || !Enumerable.Range(0, count).Any(start => new[] { 1, -1 }.Any(step =>
                Enumerable.Range(0, count).All(i => then[i].IsAlmostEqualTo(now[((start + step * i) % count + count) % count], 1e-6))));
        }
    }
}
