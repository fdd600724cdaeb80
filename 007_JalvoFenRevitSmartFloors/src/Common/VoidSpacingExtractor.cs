using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using JalvoFen.ElementUtils;

namespace JalvoFen.Revit.SmartFloors.Common
{
    /// <summary>The void spacings of the model: instances of the void-spacing families, each hosted by a floor.</summary>
    public static class VoidSpacingExtractor
    {
        public static List<FamilyInstance> GetVoidSpacesInstancec(Document doc)
        {
            var families = DirectoryVoidSpacingsExtractor.GetFileNames();
            return new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Where(instance => instance.Symbol != null && families.Contains(instance.Symbol.FamilyName)).ToList();
        }

        /// <summary>A void spacing of the type made for the floor's type (named as it); null when there is none.</summary>
        public static FamilyInstance FindAppropriateVoidSymbolForFloor(List<FamilyInstance> voidSpacings, Floor floor)
        {
            return voidSpacings.FirstOrDefault(instance => instance.Symbol.Name == floor?.FloorType?.Name);
        }

        /// <summary>The void spacing that the floor hosts; null when there is none.</summary>
        public static FamilyInstance FindAppropriateVoidInstanceForFloor(List<FamilyInstance> voidSpacings, Floor floor)
        {
            return voidSpacings.FirstOrDefault(instance => instance.Host != null && instance.Host.Id == floor?.Id);
        }
    }
}
