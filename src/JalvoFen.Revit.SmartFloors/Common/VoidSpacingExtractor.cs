using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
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

        /// <summary>
        /// Places a void spacing of the family in the middle of the floor's outline, hosted by the floor: of the
        /// type named as the floor's type where there is one, else of the family's first; null when the model
        /// holds no type of the family.
        /// </summary>
        public static FamilyInstance PlaceVoidSpacing(Document doc, string family, Floor floor, List<XYZ> outline)
        {
            var symbols = new FilteredElementCollector(doc).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>().Where(symbol => symbol.FamilyName == family).ToList();
            var chosen = symbols.FirstOrDefault(symbol => symbol.Name == floor.FloorType?.Name) ?? symbols.FirstOrDefault();
            if (chosen == null)
            {
                return null;
            }
            var middle = outline.Aggregate(XYZ.Zero, (sum, point) => sum + point) / outline.Count;
            return doc.Create.NewFamilyInstance(middle, chosen, floor, StructuralType.NonStructural);
        }

        /// <summary>The void spacing that the floor hosts; null when there is none.</summary>
        public static FamilyInstance FindAppropriateVoidInstanceForFloor(List<FamilyInstance> voidSpacings, Floor floor)
        {
            return voidSpacings.FirstOrDefault(instance => instance.Host != null && instance.Host.Id == floor?.Id);
        }
    }
}
