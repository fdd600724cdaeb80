using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.Common.ValueProviders.Interfaces;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule;

namespace JalvoFen.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers
{
    /// <summary>
    /// Dimensions a family instance along its location line, from end to end, in the given view, else the view
    /// of the provider, else the active view. Needs an open transaction.
    /// </summary>
    public class ElementMeasurerGeneric
    {
        private readonly UIDocument _uiDoc;
        private readonly IProvider<View> _viewProvider;

        public ElementMeasurerGeneric(UIDocument uiDoc) : this(uiDoc, null) { }

        public ElementMeasurerGeneric(UIDocument uiDoc, IProvider<View> viewProvider)
        {
            _uiDoc = uiDoc;
            _viewProvider = viewProvider;
            Dimensioner = new Dimensioner(uiDoc.Document);
        }

        public Dimensioner Dimensioner { get; }

        public IList<Dimension> MeasureElement(Element element, ElementMeasureRule rule, View view)
        {
            return MeasureJoined(new[] { element }, view);
        }

        /// <summary>
        /// One dimension along each line that the elements' location lines lie on, through the ends (the family's
        /// left and right references) of all the elements on it, in order; an end that another shares is taken once.
        /// </summary>
        public IList<Dimension> MeasureJoined(IEnumerable<Element> elements, View view)
        {
            var dimensions = new List<Dimension>();
            var ends = new List<(Line Line, XYZ Point, Reference Reference)>();
            foreach (var instance in elements.OfType<FamilyInstance>())
            {
                if (!(instance.Location is LocationCurve location) || !(location.Curve is Line line)) continue;
                var left = instance.GetReferences(FamilyInstanceReferenceType.Left)?.FirstOrDefault();
                var right = instance.GetReferences(FamilyInstanceReferenceType.Right)?.FirstOrDefault();
                if (left == null || right == null) continue;
                ends.Add((line, line.GetEndPoint(0), left));
                ends.Add((line, line.GetEndPoint(1), right));
            }
            while (ends.Count > 0)
            {
                var line = ends[0].Line;
                var onLine = ends.Where(e => e.Line.Direction.CrossProduct(line.Direction).IsZeroLength()
                    && (e.Point - line.Origin).CrossProduct(line.Direction).IsZeroLength()).ToList();
                ends.RemoveAll(onLine.Contains);
                var references = new ReferenceArray();
                XYZ first = null, last = null;
                foreach (var end in onLine.OrderBy(e => (e.Point - line.Origin).DotProduct(line.Direction)))
                {
                    if (last != null && last.IsAlmostEqualTo(end.Point)) continue;
                    references.Append(end.Reference);
                    first = first ?? end.Point;
                    last = end.Point;
                }
                if (references.Size > 1)
                    dimensions.Add(Dimensioner.Create(view ?? _viewProvider?.Provide() ?? _uiDoc.ActiveView, Line.CreateBound(first, last), references));
            }
            return dimensions;
        }
    }
}
