using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using JalvoFen.CompoundStructureExtensions.Classes;

namespace JalvoFen.CompoundStructureExtensions.Utilities
{
    public static class HostObjectProfileUtilities
    {
        /// <summary>The layers of the host's type, exterior first; none when the type has no compound structure.</summary>
        public static List<CompoundStructureLayerInfo> GetAllLayers(Element host)
        {
            var structure = (host.Document.GetElement(host.GetTypeId()) as HostObjAttributes)?.GetCompoundStructure();
            return structure == null ? new List<CompoundStructureLayerInfo>()
                : structure.GetLayers().Select((layer, index) => new CompoundStructureLayerInfo(index, layer)).ToList();
        }

        /// <summary>
        /// Each layer with the parts made of its material (a part's "Material" parameter), ordered from the bottom
        /// to the top: the exterior layer, listed first, is the top one when bottomToTop points up.
        /// </summary>
        public static List<Tuple<CompoundStructureLayerInfo, List<Part>>> BindLayersWithParts(List<CompoundStructureLayerInfo> layers, List<Part> parts, XYZ bottomToTop)
        {
            var ordered = bottomToTop.Z > 0 ? Enumerable.Reverse(layers) : layers;
            return ordered.Select(layer => Tuple.Create(layer,
                parts.Where(p => p.LookupParameter("Material")?.AsElementId() == layer.MaterialId).ToList())).ToList();
        }
    }
}
