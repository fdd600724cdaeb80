/*
 * Bundles a Revit XYZ point with a flag saying whether an element that opening protection boxes
 * created at that point must be kept; the constructor copies both into public, writable fields.
 */
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Update
{
    public class InersectionResult
    {
        public XYZ Point;
        public bool DoNotDeleteElementCreatedInThisPositionByOpeningProtectionBoxes;
        
        public InersectionResult(XYZ point,
            bool doNotDeleteElementCreatedInThisPositionByOpeningProtectionBoxes)
        {
            Point = point;
            DoNotDeleteElementCreatedInThisPositionByOpeningProtectionBoxes = doNotDeleteElementCreatedInThisPositionByOpeningProtectionBoxes;
        }
    }
}
