using Autodesk.Revit.DB;
using JalvoFen.Revit.FramingExtensions4D.Classes.Mark;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>A member of a frame: its axis line, the id of its profile segment, its beam and its stud type.</summary>
    public class LineBeamAndSegmentUID
    {
        public LineBeamAndSegmentUID(Line segmentLine, string segmentUid, FamilyInstance segmentBeam, StudType studType)
        {
            SegmentLine = segmentLine;
            SegmentUID = segmentUid;
            SegmentBeam = segmentBeam;
            StudsType = studType;
        }

        public Line SegmentLine { get; }
        public string SegmentUID { get; }
        public FamilyInstance SegmentBeam { get; }
        public StudType StudsType { get; }
    }
}
