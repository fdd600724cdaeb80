using Autodesk.Revit.DB;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Mark
{
    /// <summary>The marks of a framing member, written to its parameters.</summary>
    public class MarkParameters
    {
        public string Mark { get; set; } = "";
        public string WoodGrade { get; set; } = "";

        /// <summary>Writes "Mark", and "Wood Grade" when asked.</summary>
        public void Apply(Element element, bool applyFmWoodGrade)
        {
            FramingParameterUtils.SetParameterValue(element, "Mark", Mark);
            if (applyFmWoodGrade) FramingParameterUtils.SetParameterValue(element, "Wood Grade", WoodGrade);
        }
    }
}
