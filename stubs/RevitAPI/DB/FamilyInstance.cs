// Stand-in for Revit's family instances: placed at a point or along a line, maybe in a host or on its face,
// facing a way, with the references of their family's end planes, and in the space that encloses their point.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Mechanical;

namespace Autodesk.Revit.DB
{
    public enum FamilyInstanceReferenceType { Left, Right }

    public class FamilyInstance : Element
    {
        public Element Host { get; internal set; }

        /// <summary>The face of the host that a face-based instance stands on; null for any other instance.</summary>
        public Reference HostFace { get; internal set; }

        public XYZ FacingOrientation { get; internal set; } = new XYZ(0, 1, 0);

        public FamilySymbol Symbol => Document?.GetElement(GetTypeId()) as FamilySymbol;

        public Space Space => Location is LocationPoint point
            ? Document.AllElements.OfType<Space>().FirstOrDefault(s => s.LevelId == LevelId && s.Encloses(point.Point)) : null;

        public Structure.StructuralMaterialType StructuralMaterialType { get; internal set; }

        /// <summary>
        /// The references of the family's planes of that type: the Left and Right planes of a line-based
        /// instance stand at the start and the end of its location line. Null when the family has none.
        /// </summary>
        public IList<Reference> GetReferences(FamilyInstanceReferenceType referenceType) => Location is LocationCurve location
            ? new List<Reference> { new Reference(this) { Position = location.Curve.GetEndPoint(referenceType == FamilyInstanceReferenceType.Left ? 0 : 1) } }
            : null;

        /// <summary>A hosted instance goes with its host.</summary>
        internal override bool DependsOn(ElementId id) => Host != null && Host.Id == id;
    }
}
