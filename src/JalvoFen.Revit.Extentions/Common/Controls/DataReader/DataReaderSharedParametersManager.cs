using System.Collections.Generic;
using Autodesk.Revit.DB;
using JalvoFen.Revit.Extentions.Utilities;

namespace JalvoFen.Revit.Extentions.Common.Controls.DataReader
{
    public static class DataReaderSharedParametersManager
    {
        /// <summary>Creates the shared parameters of the columns for the category and binds them; regenerates the document when asked.</summary>
        public static void CreateSharedParametersFromColumns(Document document, BuiltInCategory category, string sharedParameterFile,
            string groupName, Dictionary<string, SharedParameters.Definition> definitions, bool regenerate)
        {
            foreach (var definition in definitions.Values)
                definition.Categories.Insert(document.Settings.Categories.get_Item(category));
            SharedParameters.CheckSharedParameters(document, sharedParameterFile, groupName, definitions, true, false);
            if (regenerate) document.Regenerate();
        }
    }
}
