/*
 * Extends the base segment record (line, identifier, beam instance and stud type) with a gap value
 * and an optional join view-model item.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses;
using JalvoFen.Revit.FramingExtensions4D.Classes.Mark;
using Autodesk.Revit.UI.Selection;
using System.Windows;
using JalvoFen.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.ViewModel;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Nogging
{
    public class ElementToSplitInfo : LineBeamAndSegmentUID
    {
        public ItemInJoinVm CustomItemRepresentingBeam { get; set; }
        public double Gap { get; set;}
        /// <summary>
        /// Passes line, identifier, beam and stud type to the base constructor. Callers that omit
        /// the last two get StudType.INVALID and a null item, so code reading
        /// CustomItemRepresentingBeam must allow for null.
        /// </summary>
        public ElementToSplitInfo(Line segmentLine, string segmentUid, FamilyInstance segmentBeam, double gap, StudType studType = StudType.INVALID, ItemInJoinVm item = null) : base(segmentLine, segmentUid, segmentBeam, studType)
        {
            CustomItemRepresentingBeam = item;
            Gap = gap;
        }
    }
}
