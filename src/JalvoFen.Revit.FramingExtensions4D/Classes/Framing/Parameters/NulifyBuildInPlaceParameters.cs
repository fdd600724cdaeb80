/*
 * Clears a build-in-place parameter on selected members of one frame. The constructor keeps the
 * frame and document, and SetBuildInPlaceToFalse fetches the frame's beams of the listed stud
 * types and writes 0 to each one's parameter.
 */
using System.Collections.Generic;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses;
using JalvoFen.Revit.FramingExtensions4D.Classes.Mark;
using JalvoFen.Revit.FramingExtensions4D.Classes.Services.GetFrameElement;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Parameters
{
    public class NulifyBuildInPlaceParameters
    {
        private readonly TotalFrame _frame;
        private readonly Document _doc;

        public NulifyBuildInPlaceParameters(TotalFrame frame, Document doc)
        {
            _frame = frame;
            _doc = doc;
        }

        public void SetBuildInPlaceToFalse()
        {
            // The null-conditional skips any beam that lacks the parameter, so such beams are left
            // unchanged without an error.
            foreach (var beam in GetBeamsToNulify()) beam.LookupParameter(FramingParameterUtils.BuildInPlaceParameterName)?.Set(0);
        }

        private List<FamilyInstance> GetBeamsToNulify()
        {
            // Only beams of these stud types are changed; other framing in the frame keeps its
            // current value.
            return _frame.GetBeams(_doc, new List<StudType>
                    {
                        StudType.VerticalStud, StudType.RidgeStud, StudType.TopCover,
                        StudType.BottomPad, StudType.TopCrippleStud, StudType.TopCrippleRidgeStud,
                        StudType.BottomCripleStud, StudType.BottomTrimmerStud, StudType.TopTrimmerStud
                    }
                );
        }
    }
}
