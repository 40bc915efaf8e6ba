using Android.Runtime;
using Android.StandIn;
using Controls.UserDialogs.Maui;
using Dradavex.MyBoardGameCollection.Maui.Extensions;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Hosting;
using Xunit;

namespace MyBoardGameCollection.Tests;

/// <summary>
/// The app's text prompt, shown through the window's page on the phone: it answers the typed line, and
/// cancel at the end of input.
/// </summary>
[Collection("phone")]
public class DialogsTests
{
    [Fact]
    public async Task PromptAnswersTheTypedLineAndCancelsAtEndOfInput()
    {
        Phone.Install(Path.Combine(Path.GetTempPath(), "dialogs-tests", Guid.NewGuid().ToString("N")));
        var (application, input) = (Application.Current, Console.In);
        try
        {
            Phone.Launch<PromptApplication, MauiAppCompatActivity>();
            Console.SetIn(new StringReader("Wingspan\n"));

            var typed = await UserDialogs.Instance.PromptAsync(title: "Name").WaitAsync(TimeSpan.FromSeconds(10));
            var ended = await UserDialogs.Instance.PromptAsync(title: "Name").WaitAsync(TimeSpan.FromSeconds(10));

            Assert.True(typed.Ok);
            Assert.Equal("Wingspan", typed.Text);
            Assert.False(ended.Ok);
            Assert.Null(ended.Text);
        }
        finally
        {
            Application.Current = application;
            Console.SetIn(input);
        }
    }

    // An application whose window shows a plain page, launched as Android launches the app's own.
    private sealed class PromptApplication(IntPtr handle, JniHandleOwnership ownership) : MauiApplication(handle, ownership)
    {
        protected override MauiApp CreateMauiApp() => MauiApp.CreateBuilder().UseMauiApp<PromptApp>().Build();
    }

    private sealed class PromptApp : Application
    {
        protected override Window CreateWindow(IActivationState activationState) => new(new ContentPage());
    }
}
