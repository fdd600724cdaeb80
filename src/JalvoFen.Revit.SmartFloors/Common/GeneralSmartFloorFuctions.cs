using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using JalvoFen.Revit.UnitUtilities;
using JalvoFen.Utilities.SerializationUtils;

namespace JalvoFen.Revit.SmartFloors.Common
{
    public static class GeneralSmartFloorFuctions
    {
        /// <summary>The schema of the smart-floor records; null while no smart floor was ever made.</summary>
        public static Schema SchemaForFloors(Document doc)
        {
            return Schema.Lookup(new Guid(GlobalParameters.SchemaGuid));
        }

        /// <summary>The records of all smart floors of the document.</summary>
        public static List<SmartFloor> GetExistingSmartFloors(Document doc)
        {
            var schema = SchemaForFloors(doc);
            if (schema == null)
            {
                return new List<SmartFloor>();
            }
            return new FilteredElementCollector(doc).OfClass(typeof(Floor))
                .Select(floor => floor.GetEntity(schema))
                .Where(entity => entity.IsValid())
                .Select(entity => Serializer.DeserializeXml(entity.Get<string>(schema.GetField("SmartFloorInformation")), typeof(SmartFloor), true) as SmartFloor)
                .Where(smartFloor => smartFloor != null)
                .ToList();
        }

        /// <summary>The element's shared parameter of the name; null when it has none.</summary>
        public static Parameter GetSharedParameterFromElementByName(Element element, string name)
        {
            return element.GetParameters(name).FirstOrDefault(p => p.IsShared);
        }

        /// <summary>The thickness of the floor type ("Default Thickness") in the document's display unit.</summary>
        public static string GetFloorThicness(Document doc, FloorType floorType)
        {
            return MyUnit.CovertFromApiWithRoundingLengthOnly(floorType.LookupParameter("Default Thickness")?.AsDouble() ?? 0, doc).ToString();
        }
    }
}
