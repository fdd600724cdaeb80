/*
 * Defines two Prism pub/sub event types that carry a CustomConnectionBase payload, one for top
 * cover blocks and one for bottom pad blocks.
 */
using Prism.Events;
using JalvoFen.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.ViewModel
{
    public class TopCoverBlockItemsAddedOrRemovedEvent : PubSubEvent<CustomConnectionBase>
    {
    }

    public class BottomPadBlockItemsAddedOrRemovedEvent : PubSubEvent<CustomConnectionBase>
    {
    }
}
