using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers
{
    /// <summary>Places the dimensions of one item.</summary>
    public interface IElementMeasurer<T>
    {
        IEnumerable<Dimension> Measure(T item);
    }
}
