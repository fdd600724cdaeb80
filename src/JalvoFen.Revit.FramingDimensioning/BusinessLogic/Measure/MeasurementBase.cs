using Autodesk.Revit.DB;
using System.Collections.Generic;
using JalvoFen.Geometry.Extensions;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Measure.Enums;

namespace JalvoFen.Revit.FramingDimensioning.BusinessLogic.Measure
{
    public class MeasurementBase
    {
        /// <summary>
        /// Specific to Sloped Structural Framing, we want to keep track of the true position (calculated through its opening).
        /// This is because Sloped Structural Framing's measurement direction does not work as you might assume. It is not entirely parallel to
        /// its Y-axis.
        /// </summary>
        public XYZ RealMeasurementDirectionInSlopedStrFraming { get; set; }

        /// <summary>
        /// Specific to Sloped Structural Framing.
        /// </summary>
        public XYZ PerpendicularToRealMeasurementDirectionInSlopedStrFraming { get; set; }

        /// <summary>
        /// Specific to Sloped Structural Framing. This happens when a picked face's ZDirection is negative.
        /// </summary>
        public bool FlipDimension { get; set; }
        /// <summary>
        /// We'll create a line object that will serve as a foothold of sorts
        /// for measuring between elements, views, and when measuring in-place
        /// families.
        /// </summary>
        public virtual Line MeasureLine { get; set; }
        public virtual ReferenceArray References { get; set; }
        /// <summary>
        /// Adding an existing key throws; the indexer overwrites instead.
        /// </summary>
        public virtual Dictionary<string, Reference> DuplicateReferences { get; set; }
        public virtual XYZ Direction { get; set; }
        public MeasurementCategory MeasurementCategoryType { get; set; }
        public string Tag { get; set; }

        public MeasurementBase()
        {
            Initialize();
        }

        private void Initialize()
        {
            References = new ReferenceArray();
            DuplicateReferences = new Dictionary<string, Reference>();
            // Starts as the zero vector, which has no direction, until a real one is assigned.
            Direction = XYZ.Zero;
        }

        /// <summary>
        /// Assigns the line returned by the extension back to MeasureLine. The constructor leaves
        /// MeasureLine unset, so it has to be assigned before moving.
        /// </summary>
        public virtual void MoveTo(XYZ point) => MeasureLine = MeasureLine.MoveTo(point);

        /// <summary>
        /// Only the Sloped category counts; the sloped-only direction, perpendicular and flip
        /// values apply just when this is true.
        /// </summary>
        public bool IsSlopedStrFraming() => MeasurementCategoryType == MeasurementCategory.Sloped;
    }
}
