using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Update
{
    /// <summary>Tells whether an opening's curve is framed.</summary>
    public interface IOpeningCurveValidator
    {
        bool IsCurveValidForFrame(Curve c);
    }
}
