// Stands in for the Microsoft.Maui.Controls.Compatibility package's hosting (not served). The compatibility
// layouts themselves come with Microsoft.Maui.Controls, which lets them be made once compatibility is switched
// on through its internal hook; there are no legacy renderers to register here.
namespace Microsoft.Maui.Controls.Compatibility.Hosting;

public static class AppHostBuilderExtensions
{
    public static MauiAppBuilder UseMauiCompatibility(this MauiAppBuilder builder)
    {
        typeof(Application).Assembly.GetType("Microsoft.Maui.Controls.Hosting.CompatibilityCheck")!
            .GetMethod("UseCompatibility", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)!
            .Invoke(null, null);
        return builder;
    }
}
