using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using JalvoFen.Revit.FramingExtensions4D.Classes.Mark;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Services.GetFrameElement
{
    public static class TotalFrameUtils
    {
        private const double ParallelTolerance = 1e-6;

        /// <summary>The main frame of the host that another frame aligns with; null when there is none.</summary>
        public static TotalFrame GetMainFrameForAlignWithMainFrame(FramingHost frameHost, TotalFrame frame)
        {
            return frameHost.Frames.FirstOrDefault(f => f.IsMainFrame && f != frame);
        }

        /// <summary>
        /// The members of the frame that run from its bottom to its top and whose beams are still in the
        /// document, of the given stud types (all when null), without the members marked "Build In Place" when
        /// the settings say so; ordered from left to right when asked.
        /// </summary>
        public static List<LineBeamAndSegmentUID> GetVerticalLinesAndBeams(TotalFrame frame, Document doc, ICollection<StudType> studTypes,
            VerticalFreeNoggingSettings settings, bool orderLeftToRight)
        {
            var vertical = frame.Members.Where(m => m.SegmentBeam != null && doc.GetElement(m.SegmentBeam.Id) != null
                    && (studTypes == null || studTypes.Contains(m.StudsType))
                    && Math.Abs(Math.Abs(m.SegmentLine.Direction.DotProduct(frame.Vectors.BottomToTop)) - 1) < ParallelTolerance
                    && !(settings.OpeningSettings.DontTakeBuildInPlace && m.SegmentBeam.LookupParameter(FramingParameterUtils.BuildInPlaceParameterName)?.AsInteger() == 1))
                .ToList();
            return orderLeftToRight ? vertical.OrderBy(m => m.SegmentLine.GetEndPoint(0).DotProduct(frame.Vectors.LeftToRight)).ToList() : vertical;
        }
    }
}
