using System.Linq;
using Autodesk.Revit.DB;

namespace JalvoFen.ElementUtils
{
    public static class SpatialElementUtils
    {
        /// <summary>
        /// Gives the target the values of the source's parameters that it has under the same name and
        /// storage type and can write; the number, which names each room or space, stays.
        /// </summary>
        public static void MatchSpaceRoomParameters(Element source, Element target)
        {
            foreach (var parameter in source.Parameters.Cast<Parameter>().Where(p => p.HasValue))
            {
                var own = target.GetParameters(parameter.Definition.Name).FirstOrDefault(p => p.StorageType == parameter.StorageType);
                if (own == null || own.IsReadOnly || own.Id == new ElementId(BuiltInParameter.ROOM_NUMBER)) continue;
                switch (parameter.StorageType)
                {
                    case StorageType.Double: own.Set(parameter.AsDouble()); break;
                    case StorageType.Integer: own.Set(parameter.AsInteger()); break;
                    case StorageType.String: own.Set(parameter.AsString()); break;
                    case StorageType.ElementId: own.Set(parameter.AsElementId()); break;
                }
            }
        }
    }
}
