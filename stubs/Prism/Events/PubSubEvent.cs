// Stand-in for Prism's Prism.Events events: an event without payload calls its subscribers on Publish.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    public abstract class EventBase { }

    public class PubSubEvent : EventBase
    {
        private readonly List<Action> _subscribers = new List<Action>();

        public void Subscribe(Action action) => _subscribers.Add(action);

        public void Publish()
        {
            foreach (var action in _subscribers.ToArray()) action();
        }
    }

    public class PubSubEvent<TPayload> : EventBase { }
}
