using System.Linq;
using Autodesk.Revit.DB;
using JalvoFen.Utilities;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Symbols
{
    /// <summary>
    /// The framing family type an item is made of: a symbol of the family with the definition's width, and its
    /// depth, unless the depth comes from outside (then the depth is the width asked for).
    /// </summary>
    public class FramingTypeDefinition
    {
        public string FamilyName { get; set; }
        public double Width { get; set; }
        public double Depth { get; set; }
        public bool IsDepthDefinedByExternalSources { get; set; }

        /// <summary>The symbol of the family with those sizes; null when the document has none.</summary>
        public FamilySymbol GetSymbol(Document doc, double width)
        {
            var depth = IsDepthDefinedByExternalSources ? width : Depth;
            return new FilteredElementCollector(doc).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>()
                .FirstOrDefault(s => s.FamilyName == FamilyName && Size(s, "Width", Width) && Size(s, "Depth", depth));
        }

        private static bool Size(FamilySymbol symbol, string name, double value) =>
            DoubleUtilities.IsDoublesEqual(symbol.LookupParameter(name)?.AsDouble() ?? double.NaN, value);
    }
}
