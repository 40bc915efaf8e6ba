// Stands in for the Android platform (Mono.Android, not available without the Android workload): only the
// Android and Java types the app's Android files and its start classes name. The app's folders map to the
// phone's data folder (see Phone.DataFolder).
namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer, TransferLocalRef, TransferGlobalRef }
}

namespace Android.OS
{
    public class Bundle { }

    public class Environment { }
}

namespace Android.Net
{
    // The app imports this namespace (Dependencies/Android/PlatformSpecific.cs) without using a type from it.
    internal static class Namespace { }
}

namespace Java.IO
{
    public class File(string path)
    {
        public string AbsolutePath { get; } = System.IO.Path.GetFullPath(path);
    }
}

namespace Android.Content.PM
{
    public enum PackageInfoFlags { Activities = 1 }

    public enum LaunchMode { Multiple, SingleTop, SingleTask, SingleInstance }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80, ScreenLayout = 0x100, UiMode = 0x200, ScreenSize = 0x400, SmallestScreenSize = 0x800,
        Density = 0x1000, KeyboardHidden = 0x20, Keyboard = 0x10, Locale = 0x4,
    }

    public class PackageInfo { }

    /// <summary>Knows the packages installed on this phone: the app alone.</summary>
    public class PackageManager
    {
        private readonly HashSet<string> _installed;

        internal PackageManager(params string[] installed) => _installed = new HashSet<string>(installed);

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) =>
            _installed.Contains(packageName) ? new PackageInfo() : throw new NameNotFoundException(packageName);

        public class NameNotFoundException(string name) : Exception(name) { }
    }
}

namespace Android.Content
{
    using Android.Content.PM;

    public class Intent { }

    public class Context
    {
        public string PackageName => AppDomain.CurrentDomain.FriendlyName.ToLowerInvariant();

        public Java.IO.File FilesDir => new(Microsoft.Maui.Storage.FileSystem.AppDataDirectory);

        public PackageManager PackageManager => new(PackageName);

        public Java.IO.File[] GetExternalFilesDirs(string type)
        {
            var dir = System.IO.Path.Combine(Android.StandIn.Phone.DataFolder, "external", type ?? "");
            Directory.CreateDirectory(dir);
            return [new Java.IO.File(dir)];
        }
    }
}

namespace Android.App
{
    using Android.Content.PM;

    public class Application : Android.Content.Context
    {
        public virtual void OnCreate() { }
    }

    public class Activity : Android.Content.Context
    {
        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState) { }

        internal void PerformCreate(Android.OS.Bundle savedInstanceState) => OnCreate(savedInstanceState);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }
}

namespace _Microsoft.Android.Resource.Designer
{
    // The base of the app's generated Resource class; this host has no Android resource ids.
    public class ResourceConstant { }
}
