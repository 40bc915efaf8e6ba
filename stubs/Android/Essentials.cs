// Stands in for the Essentials that Android provides (MAUI's Essentials throw on plain net10.0): installed
// through MAUI's internal SetDefault/SetCurrent hooks by Phone.Install. Preferences live in a JSON file and
// the app's folders under the phone's data folder; the network is the internet; the device is an Android
// phone (with its named font sizes); what would open in another app is printed; a file is picked by typing
// its path.
using System.Globalization;
using System.Reflection;
using System.Reflection.Emit;
using System.Text.Json;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;

namespace Android.StandIn;

/// <summary>
/// Replaces MAUI's Essentials on plain net10.0 through their internal setter hooks, with fixed
/// values or the console in place of the device, then registers the named font sizes with
/// DependencyService.
/// </summary>
internal static class Essentials
{
    public static void Install(string dataFolder)
    {
        Phone.Hook(typeof(Preferences), "SetDefault", new JsonPreferences(Path.Combine(dataFolder, "preferences.json")));
        Phone.Hook(typeof(FileSystem), "SetCurrent", new PhoneFileSystem(dataFolder));
        Phone.Hook(typeof(Connectivity), "SetCurrent", new PhoneConnectivity());
        Phone.Hook(typeof(DeviceInfo), "SetCurrent", new PhoneDeviceInfo());
        var openers = new Openers();
        Phone.Hook(typeof(Browser), "SetDefault", openers);
        Phone.Hook(typeof(Launcher), "SetDefault", openers);
        Phone.Hook(typeof(Share), "SetDefault", openers);
        Phone.Hook(typeof(Email), "SetDefault", openers);
        Phone.Hook(typeof(FilePicker), "SetDefault", new ConsoleFilePicker());
        Microsoft.Maui.Controls.DependencyService.Register<Microsoft.Maui.Controls.Internals.IFontNamedSizeService, NamedFontSizes>();
    }
}

/// <summary>The named font sizes ("Small", "Large", ...) in Android's units.</summary>
internal sealed class NamedFontSizes : Microsoft.Maui.Controls.Internals.IFontNamedSizeService
{
    public double GetNamedSize(Microsoft.Maui.Controls.NamedSize size, Type targetElementType, bool useOldSizes) => size switch
    {
        Microsoft.Maui.Controls.NamedSize.Micro => 10,
        Microsoft.Maui.Controls.NamedSize.Medium => 17,
        Microsoft.Maui.Controls.NamedSize.Large => 22,
        Microsoft.Maui.Controls.NamedSize.Body or Microsoft.Maui.Controls.NamedSize.Subtitle => 16,
        Microsoft.Maui.Controls.NamedSize.Caption => 12,
        Microsoft.Maui.Controls.NamedSize.Title => 24,
        Microsoft.Maui.Controls.NamedSize.Header => 96,
        _ => 14,
    };
}

/// <summary>Preferences by container (sharedName) and key, saved to one JSON file on every change.</summary>
internal sealed class JsonPreferences : IPreferences
{
    private readonly string _file;
    private readonly Dictionary<string, Dictionary<string, string>> _containers;

    public JsonPreferences(string file)
    {
        _file = file;
        _containers = File.Exists(file)
            ? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(file))
            : new();
    }

    private Dictionary<string, string> Container(string sharedName)
    {
        sharedName ??= "";
        if (!_containers.TryGetValue(sharedName, out var container))
            _containers[sharedName] = container = new();
        return container;
    }

    private void Save() => File.WriteAllText(_file, JsonSerializer.Serialize(_containers));

    public bool ContainsKey(string key, string sharedName = null)
    {
        lock (_containers)
            return Container(sharedName).ContainsKey(key);
    }

    public void Remove(string key, string sharedName = null)
    {
        lock (_containers)
        {
            Container(sharedName).Remove(key);
            Save();
        }
    }

    public void Clear(string sharedName = null)
    {
        lock (_containers)
        {
            Container(sharedName).Clear();
            Save();
        }
    }

    public void Set<T>(string key, T value, string sharedName = null)
    {
        lock (_containers)
        {
            if (value == null)
                Container(sharedName).Remove(key);
            else
                Container(sharedName)[key] = value switch
                {
                    DateTime date => date.ToString("O", CultureInfo.InvariantCulture),
                    DateTimeOffset date => date.ToString("O", CultureInfo.InvariantCulture),
                    _ => Convert.ToString(value, CultureInfo.InvariantCulture),
                };
            Save();
        }
    }

    public T Get<T>(string key, T defaultValue, string sharedName = null)
    {
        lock (_containers)
        {
            if (!Container(sharedName).TryGetValue(key, out var text))
                return defaultValue;
            if (typeof(T) == typeof(DateTime))
                return (T)(object)DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (typeof(T) == typeof(DateTimeOffset))
                return (T)(object)DateTimeOffset.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            // Any type Convert.ChangeType handles is read back here, whereas MAUI's Preferences
            // accepts only a fixed set of types and throws NotSupportedException for others.
            return (T)Convert.ChangeType(text, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), CultureInfo.InvariantCulture);
        }
    }
}

internal sealed class PhoneFileSystem(string dataFolder) : IFileSystem
{
    public string AppDataDirectory => Directory.CreateDirectory(Path.Combine(dataFolder, "files")).FullName;

    public string CacheDirectory => Directory.CreateDirectory(Path.Combine(dataFolder, "cache")).FullName;

    // The app's packaged files are the ones shipped next to the program.
    public Task<Stream> OpenAppPackageFileAsync(string filename) =>
        Task.FromResult<Stream>(File.OpenRead(Path.Combine(AppContext.BaseDirectory, filename)));

    public Task<bool> AppPackageFileExistsAsync(string filename) =>
        Task.FromResult(File.Exists(Path.Combine(AppContext.BaseDirectory, filename)));
}

/// <summary>
/// Always reports WiFi with internet access and never raises ConnectivityChanged, unlike MAUI's
/// Connectivity, which reports the actual network and raises the event when it changes.
/// </summary>
internal sealed class PhoneConnectivity : IConnectivity
{
    public IEnumerable<ConnectionProfile> ConnectionProfiles => [ConnectionProfile.WiFi];
    public NetworkAccess NetworkAccess => NetworkAccess.Internet;
    public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
}

/// <summary>
/// Fixed values, unlike MAUI's DeviceInfo, which reports the actual device's model, manufacturer,
/// name and OS version.
/// </summary>
internal sealed class PhoneDeviceInfo : IDeviceInfo
{
    public string Model => "Phone";
    public string Manufacturer => "Stand-in";
    public string Name => "Phone";
    public string VersionString => "14";
    public Version Version => new(14, 0);
    public DevicePlatform Platform => DevicePlatform.Android;
    public DeviceIdiom Idiom => DeviceIdiom.Phone;
    public DeviceType DeviceType => DeviceType.Virtual;
}

/// <summary>The other apps a phone would open (browser, launcher, share sheet, mail): each prints what it got.</summary>
internal sealed class Openers : IBrowser, ILauncher, IShare, IEmail
{
    private static Task<bool> Print(string text)
    {
        Console.WriteLine(text);
        return Task.FromResult(true);
    }

    /// <summary>
    /// Prints the URI and reports success instead of opening a browser.
    /// </summary>
    public Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options) => Print($"[browser] {uri}");

    /// <summary>
    /// Always true here, whereas MAUI's Launcher on Android checks whether an installed app can
    /// handle the URI.
    /// </summary>
    public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(true);
    public Task<bool> OpenAsync(Uri uri) => Print($"[open] {uri}");
    public Task<bool> OpenAsync(OpenFileRequest request) => Print($"[open] {request.File?.FullPath}");
    public Task<bool> TryOpenAsync(Uri uri) => OpenAsync(uri);

    public Task RequestAsync(ShareTextRequest request) =>
        Print($"[share] {request.Title}: {string.Join(" ", new[] { request.Subject, request.Text, request.Uri }.Where(t => !string.IsNullOrEmpty(t)))}");
    public Task RequestAsync(ShareFileRequest request) => Print($"[share] {request.Title}: {request.File?.FullPath}");
    public Task RequestAsync(ShareMultipleFilesRequest request) =>
        Print($"[share] {request.Title}: {string.Join(", ", request.Files?.Select(f => f.FullPath) ?? [])}");

    /// <summary>
    /// Always true here, whereas MAUI on Android checks whether a mail app is available.
    /// </summary>
    public bool IsComposeSupported => true;
    public Task ComposeAsync(EmailMessage message) =>
        Print($"[email] to {string.Join(", ", message.To ?? [])}: {message.Subject}{System.Environment.NewLine}{message.Body}");
}

/// <summary>Picks a file by the path typed on standard input; an empty line or end of input cancels.</summary>
internal sealed class ConsoleFilePicker : IFilePicker
{
    /// <summary>
    /// Reads a typed path instead of showing the system picker, and Path.GetFullPath does not check
    /// that the file exists, so a wrong path fails only when the file is opened.
    /// </summary>
    public Task<FileResult> PickAsync(PickOptions options = null)
    {
        Console.WriteLine($"[file picker] {options?.PickerTitle ?? "path of the file"} (empty = cancel):");
        var path = Console.In.ReadLine()?.Trim();
        return Task.FromResult(string.IsNullOrEmpty(path) ? null : PickedFile.Create(Path.GetFullPath(path)));
    }

    /// <summary>
    /// Returns at most one file, while MAUI's picker lets the user choose several.
    /// </summary>
    public async Task<IEnumerable<FileResult>> PickMultipleAsync(PickOptions options = null)
    {
        var file = await PickAsync(options);
        return file == null ? [] : [file];
    }
}

/// <summary>
/// A picked file that opens for reading, as the phone's picked files do. Essentials for plain net10.0 read no
/// file (their internal PlatformOpenReadAsync throws), so the phone makes a FileResult type at run time that
/// overrides it with a read of the file's path; the runtime allows it for an assembly that names
/// IgnoresAccessChecksTo the Essentials.
/// </summary>
internal static class PickedFile
{
    private static readonly Lazy<Type> type = new(Make);

    public static FileResult Create(string path) => (FileResult)Activator.CreateInstance(type.Value, path);

    private static Type Make()
    {
        var assembly = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("Phone.PickedFiles"), AssemblyBuilderAccess.Run);
        var module = assembly.DefineDynamicModule("Phone.PickedFiles");
        var attribute = module.DefineType("System.Runtime.CompilerServices.IgnoresAccessChecksToAttribute", TypeAttributes.Public, typeof(Attribute));
        var il = attribute.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, [typeof(string)]).GetILGenerator();
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Call, typeof(Attribute).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes));
        il.Emit(OpCodes.Ret);
        assembly.SetCustomAttribute(new CustomAttributeBuilder(attribute.CreateType().GetConstructor([typeof(string)]), [typeof(FileBase).Assembly.GetName().Name]));

        var file = module.DefineType("Phone.PickedFiles.PickedFile", TypeAttributes.Public, typeof(FileResult));
        il = file.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, [typeof(string)]).GetILGenerator();
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldarg_1);
        il.Emit(OpCodes.Call, typeof(FileResult).GetConstructor([typeof(string)]));
        il.Emit(OpCodes.Ret);
        var open = file.DefineMethod("PlatformOpenReadAsync", MethodAttributes.Assembly | MethodAttributes.Virtual | MethodAttributes.HideBySig, typeof(Task<Stream>), Type.EmptyTypes);
        il = open.GetILGenerator();
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Call, typeof(FileBase).GetProperty(nameof(FileBase.FullPath)).GetGetMethod());
        il.Emit(OpCodes.Call, typeof(File).GetMethod(nameof(File.OpenRead), [typeof(string)]));
        il.Emit(OpCodes.Call, typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(typeof(Stream)));
        il.Emit(OpCodes.Ret);
        file.DefineMethodOverride(open, typeof(FileBase).GetMethod("PlatformOpenReadAsync", BindingFlags.NonPublic | BindingFlags.Instance));
        return file.CreateType();
    }
}
