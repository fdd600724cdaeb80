using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using JalvoFen.Revit.FramingExtensions4D.Classes.Mark;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>The frame generated in one layer of a host: its directions, its members, and its free nogging settings.</summary>
    public class TotalFrame
    {
        public TotalFrame(FrameVectors vectors) { Vectors = vectors; }

        public FrameVectors Vectors { get; }

        public List<LineBeamAndSegmentUID> Members { get; } = new List<LineBeamAndSegmentUID>();

        /// <summary>The frame of the host's main layer, which the other frames align with.</summary>
        public bool IsMainFrame { get; set; }

        public VerticalFreeNoggingManager VerticalFreeNoggingManager { get; } = new VerticalFreeNoggingManager();

        /// <summary>The beams of the members of the given stud types that are still in the document.</summary>
        public List<FamilyInstance> GetBeams(Document doc, List<StudType> studTypes)
        {
            return Members.Where(m => studTypes.Contains(m.StudsType) && m.SegmentBeam != null)
                .Select(m => doc.GetElement(m.SegmentBeam.Id) as FamilyInstance).Where(b => b != null).ToList();
        }
    }
}
