using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace JalvoFen.ElementUtils
{
    public static class ViewUtils
    {
        public static List<ViewPlan> GetFloorPlanViewsFromDocument(Document document) =>
            new FilteredElementCollector(document).OfClass(typeof(ViewPlan)).Cast<ViewPlan>().Where(v => v.ViewType == ViewType.FloorPlan).ToList();
    }
}
