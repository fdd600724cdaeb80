using System.Collections.Generic;
using System.Linq;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Mirror.Persistance
{
    /// <summary>The hosts made as mirror copies of a host (their unique ids).</summary>
    public class MirrorHostInfo
    {
        public List<string> MirroredHostUniqueIds { get; set; } = new List<string>();

        /// <summary>Adds the other's hosts that are not listed yet.</summary>
        public void Add(MirrorHostInfo other)
        {
            MirroredHostUniqueIds.AddRange(other.MirroredHostUniqueIds.Where(id => !MirroredHostUniqueIds.Contains(id)).Distinct().ToList());
        }
    }
}
