// Stands in for the Microsoft.Maui.Controls.Compatibility package's hosting (not served). The compatibility
// layouts themselves come with Microsoft.Maui.Controls; there are no legacy renderers to register here.
namespace Microsoft.Maui.Controls.Compatibility.Hosting;

public static class AppHostBuilderExtensions
{
    public static MauiAppBuilder UseMauiCompatibility(this MauiAppBuilder builder) => builder;
}
