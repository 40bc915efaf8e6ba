using System.Reflection;
using CommunityToolkit.Mvvm.Messaging;

namespace Dradavex.MyBoardGameCollection.Maui.Helpers;

/// <summary>
/// Publishes and receives app messages through the toolkit's WeakReferenceMessenger.
/// </summary>
public static class MessageHelper
{
    private static readonly MethodInfo SendMethod = typeof(MessageHelper).GetMethod(nameof(Send), BindingFlags.NonPublic | BindingFlags.Static);

    /// <summary>
    /// Sends with the message's runtime type, because receivers register for the concrete type.
    /// </summary>
    public static void Publish(object message) => SendMethod.MakeGenericMethod(message.GetType()).Invoke(null, [message]);

    private static void Send<T>(T message) where T : class => WeakReferenceMessenger.Default.Send(message);

    public static void Register<T>(object recipient, Action handler) where T : class => Register<T>(recipient, _ => handler());

    /// <summary>
    /// A second registration of the same recipient and type replaces the first.
    /// </summary>
    public static void Register<T>(object recipient, Action<T> handler) where T : class
    {
        WeakReferenceMessenger.Default.Unregister<T>(recipient);
        WeakReferenceMessenger.Default.Register<T>(recipient, (_, message) => handler(message));
    }

    public static void Unregister<T>(object recipient) where T : class => WeakReferenceMessenger.Default.Unregister<T>(recipient);
}
