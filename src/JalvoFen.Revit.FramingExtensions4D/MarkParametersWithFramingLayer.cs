/*
 * A mark parameter set that also writes the "Framing" and "Framing Layer" parameter values onto a
 * Revit element.
 */
using Autodesk.Revit.DB;
using JalvoFen.Revit.FramingExtensions4D.Classes.Mark;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;

namespace JalvoFen.Revit.FramingExtensions4D
{
    public class MarkParametersWithFramingLayer : MarkParameters
    {
        public string Framing { get; set; }
        /// <summary>
        /// Starts as an empty string while Framing starts null, so an unset layer is written as an
        /// empty string.
        /// </summary>
        public string FramingLayer { get; set; } = "";

        public MarkParametersWithFramingLayer()
        {
        }

        public void Apply(Element element, bool applyFmWoodGrade = false)
        {
            // The two framing values are written before the base mark parameters are applied.
            FramingParameterUtils.SetParameterValue(element, "Framing", Framing);
            FramingParameterUtils.SetParameterValue(element, "Framing Layer", FramingLayer);
            base.Apply(element, applyFmWoodGrade);
        }
    }

}
