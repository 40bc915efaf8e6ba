/*
 * Creates zip archives from files and opens the first entry of a zip file or zip stream for
 * reading. Failures come back as false or null rather than exceptions, and a compression failure
 * is also reported as a crash.
 */
using System;
using System.IO;
using System.IO.Compression;
using Dradavex.MyBoardGameCollection.Helpers;

namespace Dradavex.MyBoardGameCollection
{
  public class CompressionHelper
  {

    public static bool Compress(string[] filesToZip, string destinationZipFullPath)
    {
      try
      {
        // An existing destination is deleted first, because opening in Create mode fails when the
        // file already exists.
        if (File.Exists(destinationZipFullPath))
          File.Delete(destinationZipFullPath);

        using (ZipArchive archive = ZipFile.Open(destinationZipFullPath, ZipArchiveMode.Create))
        {
          foreach (string s in filesToZip)
            archive.CreateEntryFromFile(s, Path.GetFileName(s), CompressionLevel.Optimal);
        }

        return File.Exists(destinationZipFullPath);
      }
      catch (Exception e)
      {
        AnalyticsHelper.SendCrash(e);

        Console.WriteLine("Exception: " + e.Message);
        return false;
      }
    }

    public static Stream GetStreamFromCompressedFile(string zipFilePath)
    {
      try
      {
        ZipArchive zipFile = ZipFile.OpenRead(zipFilePath);
        if (zipFile.Entries.Count == 0)
          return null;

        // Only the first entry is returned; any further entries are ignored.
        return zipFile.Entries[0].Open();
      }
      catch
      {
        return null;
      }
    }

    public static Stream GetStreamFromCompressedStream(Stream stream)
    {
      try
      {
        ZipArchive zipFile = new ZipArchive(stream);
        if (zipFile.Entries.Count == 0)
          return null;

        return zipFile.Entries[0].Open();
      }
      catch
      {
        return null;
      }
    }
  }
}
