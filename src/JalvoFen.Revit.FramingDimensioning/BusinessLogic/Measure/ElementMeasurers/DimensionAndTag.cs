/*
 * Pairs a Revit dimension with an independent tag, so both can be passed or returned together as
 * one object.
 */
namespace JalvoFen.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers
{
    public class DimensionAndTag
    {
        public Autodesk.Revit.DB.Dimension Dimension { get; set; }
        public Autodesk.Revit.DB.IndependentTag Tag { get; set; }
        /// <summary>
        /// Stores both arguments exactly as given, without checks, so either property may be null.
        /// </summary>
        public DimensionAndTag(Autodesk.Revit.DB.Dimension dimension, Autodesk.Revit.DB.IndependentTag tag)
        {
            Dimension = dimension;
            Tag = tag;
        }
    }
}
