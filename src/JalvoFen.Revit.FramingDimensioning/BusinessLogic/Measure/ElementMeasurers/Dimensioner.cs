using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers
{
    /// <summary>Places dimensions of its dimension type in a document.</summary>
    public class Dimensioner
    {
        private readonly Document _document;

        public Dimensioner(Document document) { _document = document; }

        public DimensionType DimensionType { get; set; }

        public Dimension Create(View view, Line line, ReferenceArray references)
        {
            return _document.Create.NewDimension(view, line, references, DimensionType);
        }
    }
}
