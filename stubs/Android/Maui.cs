// Stands in for MAUI's Android layer (Microsoft.Maui on net-android, not available here): the application
// builds the MauiApp, and the activity makes the app's window, gives it its handler (Dialogs.cs) and sends the
// window's created and activated events, as on a phone (so App.OnStart runs).
using Android.Runtime;
using Microsoft.Extensions.DependencyInjection;

namespace Microsoft.Maui
{
    public abstract class MauiApplication : Android.App.Application, IPlatformApplication
    {
        protected MauiApplication(IntPtr handle, JniHandleOwnership ownership) { }

        public static MauiApplication Current { get; private set; }

        public IServiceProvider Services { get; protected set; }

        public IApplication Application { get; protected set; }

        protected abstract MauiApp CreateMauiApp();

        public override void OnCreate()
        {
            Current = this;
            IPlatformApplication.Current = this;
            var mauiApp = CreateMauiApp();
            Services = mauiApp.Services;
            Application = Services.GetRequiredService<IApplication>();
            base.OnCreate();
        }
    }

    public class MauiAppCompatActivity : Android.App.Activity
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var platformApplication = MauiApplication.Current;
            var context = new MauiContext(new Android.StandIn.PlatformServices(platformApplication.Services));
            var window = platformApplication.Application.CreateWindow(new ActivationState(context));
            window.Handler = new Android.StandIn.PhoneHandler(context);
            window.Created();
            window.Activated();
        }
    }
}
