// Stand-in for Revit's command entry: what Revit hands an add-in command when the user starts it.
namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, DB.ElementSet elements);
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) { Application = application; }
        public UIApplication Application { get; }
        public DB.View View => Application.ActiveUIDocument?.ActiveView;
    }
}
