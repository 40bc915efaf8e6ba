namespace Dradavex.MyBoardGameCollection.Interfaces;

public interface IPlatformSpecific
{
    bool IsChromeInstalled();
    string GetDatabaseOldLocation();
    string GetApplicationFolder();
    void OpenBackupFolder();
}
