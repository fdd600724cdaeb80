using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Dimensions
{
    /// <summary>A family symbol with its width and depth (its "Width" and "Depth" parameters; 0 when it has none).</summary>
    public class FamilySymbolAndDimensionData
    {
        public FamilySymbolAndDimensionData(FamilySymbol symbol)
        {
            Symbol = symbol;
            Width = symbol?.LookupParameter("Width")?.AsDouble() ?? 0;
            Depth = symbol?.LookupParameter("Depth")?.AsDouble() ?? 0;
        }

        public FamilySymbol Symbol { get; }
        public double Width { get; }
        public double Depth { get; }
    }
}
