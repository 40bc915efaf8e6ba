/*
 * Saves the app's backup data as JSON in the platform application folder, zips it into a .cmbgc
 * file, and reads such data back from a stream to restore it. The async Backup gets the data from
 * the repository and makes sure the folder exists. It then calls the synchronous overload, which
 * writes, compresses and returns the zip path. Restoring picks zip or plain JSON by file
 * extension, migrates the parsed data and hands it to the repository.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Data.Objects;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Interfaces;

namespace Dradavex.MyBoardGameCollection
{
  public class BackupRestoreHelper
  {
    public static void EnsureBackupLocationExists()
    {
      string location = GetBackupRestoreLocation();
      if (!Directory.Exists(location))
        Directory.CreateDirectory(location);
    }

    /// <summary>
    /// The folder check has to come before the write, because File.CreateText does not create
    /// missing directories.
    /// </summary>
    public static async Task<string> Backup(DataRepository dataRepository, string backupFilename = null)
    {
      Stopwatch sw = Stopwatch.StartNew();

      EnsureBackupLocationExists();

      string filepath = BackupRestoreHelper.Backup(await dataRepository.GetBackupDataAsync(), backupFilename);

      Helper.LogDebug($"Backup took: {sw.ElapsedMilliseconds} ms. Saved to {filepath}");

      return filepath;
    }

    public static string GenerateBackupFilename()
    {
      // Uses local time to the second, so two backups made in the same second get the same name
      // and the later one replaces the earlier.
      return "backup_" + DateTime.Now.ToString("yyyy-MM-dd_HHmmss");
    }

    public static string Backup(BackupData data, string backupFilename = null)
    {
      if (string.IsNullOrEmpty(backupFilename))
        backupFilename = BackupRestoreHelper.GenerateBackupFilename();
      string filename = backupFilename + ".mbgc";
      string fullPath = Path.Combine(BackupRestoreHelper.GetBackupRestoreLocation(), filename);

      using (TextWriter textWriter = File.CreateText(fullPath))
      {
        new JsonSerializer()
        {
          // Default and null values are left out of the JSON, so on restore those members keep
          // whatever defaults the deserializer gives them.
          DefaultValueHandling = DefaultValueHandling.Ignore,
          NullValueHandling = NullValueHandling.Ignore
        }.Serialize(textWriter, data);
      }
      string zipFilename = backupFilename + ".cmbgc";
      string zipFullPath = Path.Combine(BackupRestoreHelper.GetBackupRestoreLocation(), zipFilename);
      // The plain JSON file is deleted only when compression reports success; if it fails, the
      // JSON stays on disk and the returned zip path may not exist.
      if (CompressionHelper.Compress(new string[1]
      {
        fullPath
      }, zipFullPath))
        File.Delete(fullPath);
      return zipFullPath;
    }

    public static async Task<bool> RestoreFromStream(
      DataRepository dataRepository,
      IEventAggregator eventAggregator,
      Stream zipStream,
      string filename)
    {
      Helper.LogDebug("A");
      BackupData backupData = null;
      // Only a name ending in .cmbgc, compared case-sensitively, is read as a zip; any other name
      // is read as uncompressed UTF-8 JSON.
      if (filename.EndsWith(".cmbgc"))
      {
        // If the zip has no entries or cannot be read, the helper returns null and the
        // StreamReader below throws.
        using (Stream stream = CompressionHelper.GetStreamFromCompressedStream(zipStream))
        {
          using (StreamReader streamReader = new StreamReader(stream, Encoding.UTF8))
            backupData = JsonConvert.DeserializeObject<BackupData>(streamReader.ReadToEnd());
        }
      }
      else
      {
        using (StreamReader streamReader = new StreamReader(zipStream, Encoding.UTF8))
          backupData = JsonConvert.DeserializeObject<BackupData>(streamReader.ReadToEnd());
      }

      // Empty input or a JSON null body deserializes to null, so the method returns false without
      // touching the repository.
      if (backupData == null)
        return false;

      backupData.Migrate();
      return await dataRepository.RestoreBackupAsync(backupData, true);
    }

    private static string CleanFilename(string filename)
    {
      int index = filename.LastIndexOf('/');
      if (index < 0)
        index = filename.LastIndexOf('\\');
      filename = filename.Substring(index + 1);
      index = filename.LastIndexOf('.');
      filename = filename.Substring(0, index);
      return filename;
    }

    public static string GetBackupRestoreLocation()
    {
      return DependencyService.Get<IPlatformSpecific>(DependencyFetchTarget.GlobalInstance).GetApplicationFolder();
    }
  }
}
