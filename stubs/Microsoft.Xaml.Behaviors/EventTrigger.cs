// Stand-in for Microsoft.Xaml.Behaviors.EventTrigger: a trigger on the named event of its element; the
// suite's XAML gives it no actions.
namespace Microsoft.Xaml.Behaviors
{
    public class EventTrigger
    {
        public string EventName { get; set; }
    }
}
