/*
 * Contract for platform code: give the application folder path and open the backup folder.
 */
namespace Dradavex.MyBoardGameCollection.Interfaces;

public interface IPlatformSpecific
{
    string GetApplicationFolder();
    void OpenBackupFolder();
}
