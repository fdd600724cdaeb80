using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using JalvoFen.Common.Filtering.Interfaces;
using JalvoFen.Repository.Repositories.Interfaces;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Filtering;

namespace JalvoFen.Revit.FramingDimensioning.DataAccess.Repositories
{
    /// <summary>A filter for each parameter name that the document's elements of a category have (-1: of all elements).</summary>
    public class ParameterFiltersRepository : IRepositoryGetForCategory<IFilterBy<Element, Parameter, object>>
    {
        private readonly Document _document;

        public ParameterFiltersRepository(Document document) { _document = document; }

        public IEnumerable<IFilterBy<Element, Parameter, object>> GetForCatagory(int categoryId)
        {
            var elements = new FilteredElementCollector(_document).WhereElementIsNotElementType()
                .Where(e => categoryId == -1 || e.Category?.Id.IntegerValue == categoryId);
            return elements.SelectMany(e => e.Parameters.Cast<Parameter>()).Select(p => p.Definition.Name).Distinct().OrderBy(n => n)
                .Select(n => new ParameterFilter(n)).ToList();
        }
    }
}
