// Stand-in for Revit's host types (wall, floor, roof types) and their compound structure of layers.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum WallKind { Unknown = -1, Basic = 0, Curtain = 1, Stacked = 2 }

    public enum MaterialFunctionAssignment { None = 0, Structure = 1, Substrate = 2, Insulation = 3, Finish1 = 4, Finish2 = 5, Membrane = 100, StructuralDeck = 200 }

    public class HostObjAttributes : ElementType
    {
        private CompoundStructure _structure;

        public CompoundStructure GetCompoundStructure() => _structure;

        public void SetCompoundStructure(CompoundStructure structure)
        {
            var old = _structure;
            Change(() => _structure = old);
            _structure = structure;
        }

        /// <summary>The stand-in has no renderer: the preview is a blank image of the asked size.</summary>
        public Bitmap GetPreviewImage(Size size) => new Bitmap(size.Width, size.Height);
    }

    public class WallType : HostObjAttributes
    {
        public WallKind Kind { get; internal set; } = WallKind.Basic;
        public double Width { get; internal set; }
        public WallFunction Function { get; set; }
    }

    public class RoofType : HostObjAttributes { }

    public class CompoundStructureLayer
    {
        public CompoundStructureLayer(double width, MaterialFunctionAssignment function, ElementId materialId)
        {
            Width = width;
            Function = function;
            MaterialId = materialId;
        }

        public double Width { get; set; }
        public MaterialFunctionAssignment Function { get; set; }
        public ElementId MaterialId { get; set; }
    }

    /// <summary>The layers of a host type, exterior first.</summary>
    public class CompoundStructure
    {
        private readonly List<CompoundStructureLayer> _layers;

        private CompoundStructure(IEnumerable<CompoundStructureLayer> layers) { _layers = layers.ToList(); }

        public static CompoundStructure CreateSimpleCompoundStructure(IList<CompoundStructureLayer> layers) => new CompoundStructure(layers);

        public IList<CompoundStructureLayer> GetLayers() => _layers.ToList();

        public ElementId GetMaterialId(int layerIdx) => _layers[layerIdx].MaterialId;

        /// <summary>The layer whose material gives the structural properties of the type: the first structure layer, else -1.</summary>
        public int StructuralMaterialIndex => _layers.FindIndex(layer => layer.Function == MaterialFunctionAssignment.Structure);
    }

    /// <summary>A part made from one layer of a host; its "Material" parameter names the layer's material.</summary>
    public class Part : Element { }
}
