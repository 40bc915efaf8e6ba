// Stands in for the Syncfusion.Maui.Core package (not served): the app-builder hook and the drop-down entry base.
namespace Syncfusion.Maui.Core.Hosting
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder ConfigureSyncfusionCore(this MauiAppBuilder builder) => builder;
    }
}

namespace Syncfusion.Maui.Core
{
    public enum DropDownPlacement { Auto, Bottom, None, Top }

    /// <summary>
    /// An entry with a text: the typing is done by a MAUI Entry whose Text is bound two-way to <see cref="Text"/>.
    /// </summary>
    public abstract class SfDropdownEntry : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SfDropdownEntry), null, BindingMode.TwoWay);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SfDropdownEntry), 14d);

        protected SfDropdownEntry()
        {
            var entry = new Entry();
            entry.SetBinding(Entry.TextProperty, new Binding(nameof(Text), BindingMode.TwoWay, source: this));
            entry.SetBinding(Entry.FontSizeProperty, new Binding(nameof(FontSize), source: this));
            Content = entry;
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
    }
}
