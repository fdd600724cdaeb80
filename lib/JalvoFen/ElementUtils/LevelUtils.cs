using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace JalvoFen.ElementUtils
{
    public static class LevelUtils
    {
        /// <summary>The levels of the document from the lowest up.</summary>
        public static List<Level> GetLevelsFromDocument(Document document) =>
            new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).ToList();

        /// <summary>The level nearest to the height above the elevation.</summary>
        public static Level GetNearestLevel(double elevation, double height, Document document) =>
            GetLevelsFromDocument(document).OrderBy(l => Math.Abs(l.Elevation - (elevation + height))).FirstOrDefault();

        /// <summary>The level the element stands on, or null.</summary>
        public static Level Level(Element element) => element.Document?.GetElement(element.LevelId) as Level;

        /// <summary>
        /// The level at the elevation, else (unless exactOnly) the nearest one; searched among the given
        /// levels or, when they are null, the document's, limited to those at or above (aboveOnly) or at
        /// or below (belowOnly) the elevation.
        /// </summary>
        public static Level GetLevelByElevationOrNearest(double elevation, bool exactOnly, Document document, List<Level> levels, bool aboveOnly, bool belowOnly)
        {
            const double tolerance = 1e-6;
            var candidates = (levels ?? GetLevelsFromDocument(document))
                .Where(l => (!aboveOnly || l.Elevation >= elevation - tolerance) && (!belowOnly || l.Elevation <= elevation + tolerance))
                .OrderBy(l => Math.Abs(l.Elevation - elevation)).ToList();
            var nearest = candidates.FirstOrDefault();
            return nearest == null || (exactOnly && Math.Abs(nearest.Elevation - elevation) > tolerance) ? null : nearest;
        }
    }
}
