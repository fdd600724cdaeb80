using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using JalvoFen.ElementUtils;
using JalvoFen.Revit.RAS.Forms;

namespace JalvoFen.Revit.RAS.Command
{
    /// <summary>The placement settings of rooms and spaces; Set Level by Element lets the user pick an element and reopens them on its level.</summary>
    [Transaction(TransactionMode.Manual)]
    public class ConfigurationPlaceRoomSpaceCommand : IExternalCommand
    {
        public const string ConfigurationFile = "RoomSpaceConfiguration.xml";

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var uiDocument = commandData.Application.ActiveUIDocument;
            Level level = null;
            while (true)
            {
                using (var form = new ConfigurationPlaceRoomSpaceForm(commandData.Application,
                    Ac.Mui.Localization.GetString("ConfigurationPlaceRoomSpaceForm"), ConfigurationFile) { InsertionLevel = level })
                {
                    var result = form.ShowDialog();
                    if (result != DialogResult.Yes) return result == DialogResult.OK ? Result.Succeeded : Result.Cancelled;
                    level = form.InsertionLevel;
                }
                try
                {
                    var picked = uiDocument.Document.GetElement(uiDocument.Selection.PickObject(ObjectType.Element, Ac.Mui.Localization.GetString("promptPickElementForLevel")));
                    level = LevelUtils.Level(picked) ?? level;
                }
                catch (Autodesk.Revit.Exceptions.OperationCanceledException) { }
            }
        }
    }
}
