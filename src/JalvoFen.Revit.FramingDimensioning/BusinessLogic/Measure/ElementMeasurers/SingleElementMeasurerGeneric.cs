/*
 * Adapts one element to a generic measurer: each Measure call builds a new ElementMeasurerGeneric
 * from the stored document container and optional view, applies the rule's dimension type, then
 * hands dimension creation to it.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

using JalvoFen.ElementExtentions;
using JalvoFen.Common.ValueProviders.Interfaces;
using JalvoFen.Common.ValueProviders.Implementations;


using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using JalvoFen.Revit.FramingDimensioning.DataAccess.Repositories;

namespace JalvoFen.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers
{
    public class SingleElementMeasurerGeneric : IElementMeasurer<Element>
    {
        private DocumentContainer _docH;
        private ElementMeasureRule _measurementRule;
        private DimensionTypesRepository _dimensionTypeProvider;
        private View _view;


        public SingleElementMeasurerGeneric(DocumentContainer docH, ElementMeasureRule rule, DimensionTypesRepository dimensionTypeProvider, View view)
        {
            _docH = docH;
            _measurementRule = rule;
            _dimensionTypeProvider = dimensionTypeProvider;
            _view = view;
        }
       
        public IEnumerable<Dimension> Measure(Element item)
        {
            // Stays null when item is null, so callers get null rather than an empty sequence.
            IList<Dimension> createdDimension = null;
            if (item != null)
            {
                ElementMeasurerGeneric elementMeasurer = null;
                // Without a view, the measurer is built from the UI document alone, and the null
                // view is still passed to MeasureElement below.
                if (_view != null)
                {
                    elementMeasurer = new ElementMeasurerGeneric(_docH.UiDoc, new QuickProvider<View>(_view));
                }
                else
                {
                    elementMeasurer = new ElementMeasurerGeneric(_docH.UiDoc);
                }


                // Set before MeasureElement so the new dimensions use the type the rule names,
                // looked up in the repository by id.
                elementMeasurer.Dimensioner.DimensionType = _dimensionTypeProvider.GetDimensionType(_measurementRule.DimensionType.Id);
                createdDimension = elementMeasurer.MeasureElement(item, _measurementRule, _view);
            }
            return createdDimension;
        }
    }
}
