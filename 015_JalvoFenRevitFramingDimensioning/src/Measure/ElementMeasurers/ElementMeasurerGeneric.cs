using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.Common.ValueProviders.Interfaces;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule;

namespace JalvoFen.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers
{
    /// <summary>
    /// Dimensions an element along its location line, from end to end, in the given view, else the view of
    /// the provider, else the active view. Needs an open transaction.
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
            var dimensions = new List<Dimension>();
            if (!(element.Location is LocationCurve location) || !(location.Curve is Line line)) return dimensions;
            var references = new ReferenceArray();
            for (var end = 0; end < 2; end++)
                references.Append(new Reference(element) { GlobalPoint = line.GetEndPoint(end) });
            dimensions.Add(Dimensioner.Create(view ?? _viewProvider?.Provide() ?? _uiDoc.ActiveView, line, references));
            return dimensions;
        }
    }
}
