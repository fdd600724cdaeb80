using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace JalvoFen.Revit.SmartFloors.FloorCreationManager
{
    public static class NotInsertedElementsViewer
    {
        /// <summary>The rooms that got no floor, with the reasons, in the problem window of the floor presets; nothing when there are none.</summary>
        public static void ShowNotInsertedElementsReport(UIApplication uiApp, List<Tuple<Element, FloorInsertionConfiguration.FloorInsertionError>> notInserted)
        {
            if (notInserted != null && notInserted.Count > 0)
            {
                new FloorInsertionConfiguration { uiApp = uiApp, revitApp = uiApp }.ShowFormWithProblematicElements(notInserted);
            }
        }
    }
}
