/*
 * Events are handed to MessageHelper by passing the event object itself; the generic form first
 * stores its payload in Parameter so the receiver reads it from there.
 */
using System;
using Dradavex.MyBoardGameCollection.Maui.Helpers;

namespace Dradavex.MyBoardGameCollection.Events
{
    public class PubSubEvent
    {
        public void Subscribe(System.Action o)
        {
        }

        public void Publish()
        {
            MessageHelper.Publish(this);
        }
    }

    public class PubSubEvent<T> : PubSubEvent
    {
        public T Parameter { get; set; }

        public void Publish(T p)
        {
            Parameter = p;
            MessageHelper.Publish(this);
        }
    }
}
