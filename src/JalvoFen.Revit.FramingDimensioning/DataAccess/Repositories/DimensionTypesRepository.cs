using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingDimensioning.DataAccess.Repositories
{
    /// <summary>The dimension types of a document.</summary>
    public class DimensionTypesRepository
    {
        private readonly Document _document;

        public DimensionTypesRepository(Document document) { _document = document; }

        public DimensionType GetDimensionType(ElementId id) => _document.GetElement(id) as DimensionType;
    }
}
