/*
 * Implements an opening-curve validator that never rejects any curve passed to it.
 */
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Update
{
    public class EmptyValidator : IOpeningCurveValidator
    {
        public bool IsCurveValidForFrame(Curve c)
        {
            // The curve is never read, so null also passes.
            return true;
        }
    }
}
