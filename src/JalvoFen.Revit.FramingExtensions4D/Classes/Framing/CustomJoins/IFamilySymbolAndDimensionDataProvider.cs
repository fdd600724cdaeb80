using Autodesk.Revit.DB;
using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Dimensions;
using JalvoFen.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.CustomJoins
{
    /// <summary>Chooses the family symbol of a custom join item for the widths of the layers it joins.</summary>
    public interface IFamilySymbolAndDimensionDataProvider
    {
        FamilySymbolAndDimensionData GetCustomItemSymbol(CustomJoinItemWithType groupItem, Document doc, double coreLayerWidth, double connectingLayerWidth);
    }
}
