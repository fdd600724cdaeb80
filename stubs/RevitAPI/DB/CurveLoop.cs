// Stand-in for Revit's Autodesk.Revit.DB.CurveLoop: curves joined end to end.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class CurveLoop : IEnumerable<Curve>
    {
        private readonly List<Curve> _curves = new List<Curve>();

        public void Append(Curve curve)
        {
            if (_curves.Count > 0 && !_curves[_curves.Count - 1].GetEndPoint(1).IsAlmostEqualTo(curve.GetEndPoint(0), 1e-6))
                throw new Exceptions.ArgumentException("The curve does not start where the loop ends.");
            _curves.Add(curve);
        }

        public bool IsOpen() => _curves.Count < 2 || !_curves[_curves.Count - 1].GetEndPoint(1).IsAlmostEqualTo(_curves[0].GetEndPoint(0), 1e-6);
        public IEnumerator<Curve> GetEnumerator() => _curves.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
