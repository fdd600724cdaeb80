using Prism.Events;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    /// <summary>The category whose parameters the filters offer has changed.</summary>
    public class CategoriesForParametersChangedEvent : PubSubEvent
    {
    }
}
