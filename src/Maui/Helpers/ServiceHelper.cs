using Microsoft.Extensions.DependencyInjection;

namespace Dradavex.MyBoardGameCollection.Maui.Helpers;

/// <summary>
/// Gives code that is not built by the container (pages, controls) access to the app's services.
/// </summary>
public static class ServiceHelper
{
    public static IServiceProvider Services { get; private set; }

    public static void Initialize(IServiceProvider services) => Services = services;

    public static T GetService<T>() => Services.GetService<T>();

    public static T GetViewModel<T>() where T : class => Services.GetRequiredService<T>();
}
