// Stands in for the Mopups package (not served): popup pages shown over the app on a popup stack.
namespace Mopups.Hosting
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder ConfigureMopups(this MauiAppBuilder builder) => builder;
    }
}

namespace Mopups.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

        public bool CloseWhenBackgroundIsClicked
        {
            get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
            set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
        }
    }
}

namespace Mopups.Interfaces
{
    using Mopups.Pages;

    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
    }
}

namespace Mopups.Services
{
    using Mopups.Interfaces;
    using Mopups.Pages;

    public static class MopupService
    {
        public static IPopupNavigation Instance { get; set; } = new PopupNavigation();
    }

    /// <summary>
    /// The popup stack, in push order (top = last). A pushed page joins the app's window (so its resources
    /// resolve and it can appear) and appears; a popped page leaves the stack and disappears before the pop returns.
    /// </summary>
    public class PopupNavigation : IPopupNavigation
    {
        private readonly List<PopupPage> _stack = new();

        public IReadOnlyList<PopupPage> PopupStack => _stack.ToList();

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            ArgumentNullException.ThrowIfNull(page);
            return MainThread.InvokeOnMainThreadAsync(() =>
            {
                page.Parent ??= (Element)Application.Current?.Windows.FirstOrDefault() ?? Application.Current;
                _stack.Add(page);
                page.SendAppearing();
            });
        }

        public Task PopAsync(bool animate = true)
        {
            return MainThread.InvokeOnMainThreadAsync(() =>
            {
                var page = _stack.LastOrDefault() ?? throw new InvalidOperationException("No popup to pop.");
                _stack.Remove(page);
                page.SendDisappearing();
                page.Parent = null;
            });
        }
    }
}
