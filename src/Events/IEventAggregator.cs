/*
 * Creates a new event of the requested type on every call; nothing is cached or shared.
 */
namespace Dradavex.MyBoardGameCollection.Events
{ 
    public class IEventAggregator
    {
        public TEvent GetEvent<TEvent>() where TEvent : PubSubEvent, new()
        {
            return new TEvent();
        }
    }
}
