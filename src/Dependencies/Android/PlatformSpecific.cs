/*
 * Answers platform queries on Android through the running MainActivity instance: where the
 * database and application files live, and whether the Chrome package is installed. A package
 * counts as installed when PackageManager can resolve its name.
 */
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Dradavex.MyBoardGameCollection.Interfaces;

using Path = System.IO.Path;
using Environment = Android.OS.Environment;
using Dradavex.MyBoardGameCollection.Maui;
using Intent = Android.Content.Intent;
using Android.App;

namespace Dradavex.MyBoardGameCollection.Dependencies.Android
{
    public class PlatformSpecific : IPlatformSpecific
    {
        public static Context Context { get; set; }
        public bool IsChromeInstalled()
        {
            return IsAppInstalled("com.android.chrome");
        }

        public string GetDatabaseOldLocation()
        {
            return System.IO.Path.Combine(MainActivity.Instance.FilesDir.AbsolutePath, "abcdef5.db");
        }

        public string GetApplicationFolder()
        {
            var dirList = MainActivity.Instance.GetExternalFilesDirs(null);
            // GetExternalFilesDirs can return one entry per storage volume, and the first is
            // taken. A null or empty list yields null instead of an exception.
            var dir = dirList?.FirstOrDefault();
            return dir?.AbsolutePath;
        }

        private bool IsAppInstalled(string packageName)
        {
            // A missing package is reported as NameNotFoundException, which maps to false. Any
            // other exception propagates to the caller.
            try
            {
                MainActivity.Instance.PackageManager.GetPackageInfo(packageName, PackageInfoFlags.Activities);
                return true;
            }
            catch (PackageManager.NameNotFoundException)
            {
                return false;
            }
        }

        public void OpenBackupFolder()
        {
            
        }
    }
}
