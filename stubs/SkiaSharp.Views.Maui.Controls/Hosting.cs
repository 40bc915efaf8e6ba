// Stands in for SkiaSharp.Views.Maui.Controls (not served). The app only registers it; no Skia view is used,
// so there are no canvas handlers to add on this host.
namespace SkiaSharp.Views.Maui.Controls.Hosting
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder UseSkiaSharp(this MauiAppBuilder builder) => builder;
    }
}

namespace SkiaSharp.Views.Maui.Controls
{
    // The app imports this namespace (Controls/GlyphRound.xaml.cs) without using a type from it.
    internal static class Namespace { }
}
