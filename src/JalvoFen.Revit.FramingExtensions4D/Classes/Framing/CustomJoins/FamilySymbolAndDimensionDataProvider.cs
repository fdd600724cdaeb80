/*
 * Picks which layer width is passed to a join item's type symbol lookup and wraps the returned
 * symbol in FamilySymbolAndDimensionData. Rotated items whose depth comes from joining use the
 * connecting layer width, with the type's external-depth flag forced on for that call; others use
 * the core width.
 */
using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Dimensions;
using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.JoinDefinitions;
using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Symbols;
using JalvoFen.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins;
using JalvoFen.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using JalvoFen.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model.JoinOption;
using JalvoFen.Utilities;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.CustomJoins
{
    public class FamilySymbolAndDimensionDataProvider : IFamilySymbolAndDimensionDataProvider
    {
        public FamilySymbolAndDimensionData GetCustomItemSymbol(CustomJoinItemWithType groupItem, Document doc,
             double coreLayerWidth, double connectingLayerWidth)
        {
            // All three checks must pass; a connecting width equal to 0 falls through to the
            // core-width lookup.
            if (groupItem.JoinItemDefinition.Rotate90 &&
                groupItem.JoinItemDefinition.RotatedPosition ==
                JoinItemRotatedPositionType.AutomaticDepthByJoining &&
                !DoubleUtilities.IsDoublesEqual(connectingLayerWidth, 0))
            {
                // The flag lives on the item's type definition, so its old value is saved here and
                // restored after GetSymbol.
                bool isDepthDefinedByExternalSources = groupItem.TypeDefinition.IsDepthDefinedByExternalSources;
                groupItem.TypeDefinition.IsDepthDefinedByExternalSources =
                    true;
                FamilySymbolAndDimensionData symbolAndDimensionData =
                    new FamilySymbolAndDimensionData(groupItem.TypeDefinition.GetSymbol(doc,
                       connectingLayerWidth));
                groupItem.TypeDefinition.IsDepthDefinedByExternalSources = isDepthDefinedByExternalSources;
                return symbolAndDimensionData;
            }

            // Reached by unrotated items and by other rotated positions too.
            return new FamilySymbolAndDimensionData(groupItem.TypeDefinition.GetSymbol(doc,
                coreLayerWidth));
        }
    }
}
