// Stand-in for Revit's Autodesk.Revit.UI.Events.IdlingEventArgs: what the Idling event hands its handlers.
namespace Autodesk.Revit.UI.Events
{
    public class IdlingEventArgs : System.EventArgs { }
}
