using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.Utilities.AppDomainUtils;

namespace JalvoFen.Revit.SmartFloors.FloorCreationManager
{
    public static class HelperClass
    {
        /// <summary>
        /// Whether the document computes room areas and volumes at the wall finish, which the floors follow;
        /// otherwise the user may have it set so, and false when not.
        /// </summary>
        public static bool CheckIfProjectVolumeCalculationSettingsAreSetToWallFinish(UIApplication uiApp)
        {
            var settings = AreaVolumeSettings.GetAreaVolumeSettings(uiApp.ActiveUIDocument.Document);
            if (settings.GetSpatialElementBoundaryLocation(SpatialElementType.Room) == SpatialElementBoundaryLocation.Finish)
            {
                return true;
            }
            if (MessageBox.Show(Ac.Mui.Localization.GetString("messageSetRoomBoundaryToWallFinish"), ConfigAppDomain.GetComponentDisplayName(),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return false;
            }
            settings.SetSpatialElementBoundaryLocation(SpatialElementBoundaryLocation.Finish, SpatialElementType.Room);
            return true;
        }
    }
}
