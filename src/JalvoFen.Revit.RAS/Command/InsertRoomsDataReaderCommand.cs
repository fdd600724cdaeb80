using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.ElementUtils;
using JalvoFen.Revit.Extentions.Common.Controls.DataReader.DataReaderForRooms;
using JalvoFen.Revit.RAS.Forms;

namespace JalvoFen.Revit.RAS.Command
{
    /// <summary>A room from a row of the rooms' data file, placed where the user picks on the active view's level with the placement settings.</summary>
    [Transaction(TransactionMode.Manual)]
    public class InsertRoomsDataReaderCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var uiDocument = commandData.Application.ActiveUIDocument;
            var document = uiDocument.Document;
            string file = string.Empty, folder = string.Empty;
            var cancel = false;
            Functions.CommonFunctions.GetInitialFile("room", ref file, ref folder, ref cancel);
            var title = Ac.Mui.Localization.GetString("InsertRoomsDataReaderForm");
            using (var transaction = new Transaction(document, title))
            using (var form = new InsertRoomsDataReaderForm(commandData.Application, title, folder, file))
            {
                transaction.Start();
                if (form.ShowDialog() != DialogResult.Yes || form.ExitCode != FormExitCodes.ExitCode_Go_To_Add_Rooms)
                {
                    transaction.Commit();
                    return Result.Succeeded;
                }
                try
                {
                    var point = uiDocument.Selection.PickPoint(Ac.Mui.Localization.GetString("promptPickRoomPoint"));
                    var level = uiDocument.ActiveView?.GenLevel ?? LevelUtils.GetLevelsFromDocument(document).First();
                    var room = document.Create.NewRoom(level, new UV(point.X, point.Y));
                    Functions.CommonFunctions.ApplyPlacementSettings(room);
                    form.SetValuesFromDataGridViewForRoom(room);
                }
                catch (Autodesk.Revit.Exceptions.OperationCanceledException)
                {
                    transaction.RollBack();
                    return Result.Cancelled;
                }
                transaction.Commit();
                return Result.Succeeded;
            }
        }
    }
}
