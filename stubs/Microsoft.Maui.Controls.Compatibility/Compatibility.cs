// Stands in for the Microsoft.Maui.Controls.Compatibility package's hosting (not served). The compatibility
// layouts themselves come with Microsoft.Maui.Controls and refuse to be built until compatibility is switched
// on (MAUI's internal hook); there are no legacy renderers to register here.
using System.Reflection;

namespace Microsoft.Maui.Controls.Compatibility.Hosting;

public static class AppHostBuilderExtensions
{
    public static MauiAppBuilder UseMauiCompatibility(this MauiAppBuilder builder)
    {
        typeof(Button).Assembly.GetType("Microsoft.Maui.Controls.Hosting.CompatibilityCheck")!
            .GetMethod("UseCompatibility", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)!.Invoke(null, null);
        return builder;
    }
}
