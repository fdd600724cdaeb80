namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Host
{
    using System.Collections.Generic;
    using System.Linq;

    using JalvoFen.CompoundStructureExtensions.Classes;
    using JalvoFen.CompoundStructureExtensions.Utilities;
    using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.FramingServices;

    using Autodesk.Revit.DB;


    /// <summary>
    /// Part utilities
    /// </summary>
    public static class FramingPartUtils
    {
        /// <summary>
        /// Gets the part layer.
        /// </summary>
        /// <param name="frameHost">The frame host.</param>
        /// <returns>The framing part layer.</returns>
        public static CompoundStructureLayerInfo GetPartLayer(FramingHost frameHost)
        {
            // Casts the host's direct frame host to Part, so this overload only works when the
            // framing host is itself hosted on a part; any other element type throws an invalid
            // cast here.
            return GetPartLayer(frameHost, (Part)frameHost.DirectFrameHost);
        }

        /// <summary>
        /// The get part layer.
        /// </summary>
        /// <param name="frameHost">The frame host.</param>
        /// <param name="part">The part.</param>
        /// <returns>The <see cref="CompoundStructureLayerInfo" />. the layer</returns>
        public static CompoundStructureLayerInfo GetPartLayer(FramingHost frameHost, Part part)
        {
            try
            {
                // Binds all layers of the parent host against a single-part list, so at most one
                // layer can end up holding the part.
                var layersToPartsTuples = HostObjectProfileUtilities.BindLayersWithParts(
                    HostObjectProfileUtilities.GetAllLayers(frameHost.ParentHost),
                    new List<Part> { part },
                    frameHost.Fv.BottomToTop);
                if (layersToPartsTuples != null && layersToPartsTuples.Any())
                {
                    // Find returns the first layer whose part list is non-empty; if none match,
                    // Find yields null and reading Item1 throws, which the catch turns into a null
                    // result.
                    return
                        layersToPartsTuples.Find(x => x.Item2.Any())
                            .Item1;
                }
            }
            catch
            {
            }

            // Reached when binding returns null or empty, or any step throws.
            return null;
        }
    }
}
