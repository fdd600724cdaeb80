/*
 * Compares Revit lines only by their Direction vectors, handing both equality and hashing to one
 * XYZ comparer so that lines it judges equal also share a hash code.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality
{
    public class ParallelLinesDirectionEqualityComparer : IEqualityComparer<Line>
    {
        private IEqualityComparer<XYZ> _parallelVectorEqualityComparer;

        public ParallelLinesDirectionEqualityComparer()
        {
            // The comparer field stays null until Initialize runs, so Equals and GetHashCode
            // depend on this call.
            Initialize();
        }

        public void Initialize()
        {
            _parallelVectorEqualityComparer = new ParallelVectorEqualityComparer();
        }

        public bool Equals(Line line1, Line line2)
        {
            // Endpoints and position are ignored, so lines in different places can still count as
            // equal.
            return _parallelVectorEqualityComparer.Equals(line1.Direction, line2.Direction);
        }

        public int GetHashCode(Line line)
        {
            return _parallelVectorEqualityComparer.GetHashCode(line.Direction);
        }
    }
}
