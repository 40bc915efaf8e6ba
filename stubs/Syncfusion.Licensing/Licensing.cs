// Stands in for the Syncfusion.Licensing package (not served): the licence provider the app registers its key with.
namespace Syncfusion.Licensing;

public static class SyncfusionLicenseProvider
{
    public static string LicenseKey { get; private set; }

    // Keeps the key; nothing here checks it.
    public static void RegisterLicense(string licenseKey) => LicenseKey = licenseKey;
}
