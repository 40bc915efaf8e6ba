using Dradavex.MyBoardGameCollection.Models.User;

namespace Dradavex.MyBoardGameCollection.Events
{
    public class BoardGameCountInvalidatedEvent : PubSubEvent
    {
    }

    /// <summary>
    /// The payload string is passed to Publish as the event Parameter.
    /// </summary>
    public class BoardGameDeletedEvent : PubSubEvent<string>
    {
    }

    public class BoardGameListInvalidatedEvent : PubSubEvent
    {

    }

    public class BoardGameSavedEvent : PubSubEvent<BoardGame>
    {
    }

    public class CollectionDeletedEvent : PubSubEvent<string>
    {
    }

    /// <summary>
    /// Published by CheckForNew after a new collection is saved.
    /// </summary>
    public class CollectionSavedEvent : PubSubEvent<Collection>
    {
    }

    public class DatabaseRefreshEvent : PubSubEvent
    {
    }

    public class LanguageDeletedEvent : PubSubEvent<string>
    {
    }
}
