/*
 * Declares the application's notification event types, each an empty subclass of PubSubEvent whose
 * generic argument fixes the payload type. Saved events carry the affected entity. Deleted events
 * and RemoveTrackerEvent carry a string. The invalidation, refresh, sync and premium-state events
 * carry no payload.
 */
using Dradavex.MyBoardGameCollection.Models.User;

namespace Dradavex.MyBoardGameCollection.Events
{
    /// <summary>
    /// Payload-free events are raised through the base Publish(), which sends only the event object
    /// itself.
    /// </summary>
    public class BoardGameCountInvalidatedEvent : PubSubEvent
    {
    }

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

    public class CollectionSavedEvent : PubSubEvent<Collection>
    {
    }

    public class DatabaseRefreshEvent : PubSubEvent
    {
    }

    public class LanguageDeletedEvent : PubSubEvent<string>
    {
    }

    public class LanguageSavedEvent : PubSubEvent<Language>
    {
    }

    public class LocationSavedEvent : PubSubEvent<Location>
    {
    }

    public class LocationDeletedEvent : PubSubEvent<string>
    {
    }

    /// <summary>
    /// Unlike the other saved events, this payload is a detail view-model type, not a user model.
    /// </summary>
    public class MainImageUpdatedEvent : PubSubEvent<ViewModels.BoardGameDetail.MediaForDetail>
    {
    }

    public class MediaSavedEvent : PubSubEvent<Media>
    {
    }

    public class MediaDeletedEvent : PubSubEvent<string>
    {
    }

    public class PersonSavedEvent : PubSubEvent<Person>
    {
    }

    public class PersonDeletedEvent : PubSubEvent<string>
    {
    }

    public class PlaySessionSavedEvent : PubSubEvent<PlaySession>
    {
    }

    public class PlaySessionDeletedEvent : PubSubEvent<string>
    {
    }

    public class PlaySessionPlayerSavedEvent : PubSubEvent<PlaySessionPlayer>
    {
    }

    public class PurchasePremiumStateChangedEvent : PubSubEvent
    {
    }

    public class RemoveTrackerEvent : PubSubEvent<string>
    {
    }

    public class SyncBoardGameChangesEvent : PubSubEvent
    {
    }

    public class SyncCollectionChangesEvent : PubSubEvent
    {
    }

    public class SyncPlaySessionChangesEvent : PubSubEvent
    {
    }

    public class TagSavedEvent : PubSubEvent<Tag>
    {
    }

    public class TagDeletedEvent : PubSubEvent<string>
    {
    }
}
