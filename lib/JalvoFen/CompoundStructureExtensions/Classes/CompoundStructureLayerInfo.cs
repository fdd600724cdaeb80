using Autodesk.Revit.DB;

namespace JalvoFen.CompoundStructureExtensions.Classes
{
    /// <summary>One layer of a host's compound structure: its place (exterior first), width and material.</summary>
    public class CompoundStructureLayerInfo
    {
        public CompoundStructureLayerInfo(int index, CompoundStructureLayer layer)
        {
            Index = index;
            Width = layer.Width;
            MaterialId = layer.MaterialId;
        }

        public int Index { get; }
        public double Width { get; }
        public ElementId MaterialId { get; }
    }
}
