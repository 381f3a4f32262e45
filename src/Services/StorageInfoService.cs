/*
 * Keeps the four folder paths the app uses in MAUI Preferences under fixed keys, and reports
 * whether they are set, exist on disk and pass an access check. Getters read Preferences on every
 * call, so a path set through one instance is seen by any other. An unset key reads as an empty
 * string, which counts as not set and as not existing.
 */
using System.IO;
using Microsoft.Maui.Storage;
using WorkListTool.Helpers;

namespace WorkListTool.Services;

public class StorageInfoService : IStorageInfoService
{
    private const string ACS_PATH = "AcsDirPath";
    private const string PROTOCOLS_PATH = "ProtocolsDirPath";
    private const string LABWARE_PATH = "LabwareDirPath";
    private const string WORKLIST_PATH = "WorklistsDirPath";

    #region Core

    public bool IsProtocolsDirAccessible => CheckAccess(ProtocolsDirPath);
    public bool IsAcsDirAccessible       => CheckAccess(AcsDirPath);
    public bool IsLabwareDirAccessible   => CheckAccess(LabwareDirPath);
    public bool IsWorklistsDirAccessible => CheckAccess(WorklistsDirPath);

    public bool IsProtocolsDirExists => Directory.Exists(ProtocolsDirPath);
    public bool IsAcsDirExists       => Directory.Exists(AcsDirPath);
    public bool IsLabwareDirExists   => Directory.Exists(LabwareDirPath);
    public bool IsWorklistsDirExists => Directory.Exists(WorklistsDirPath);


    public string ProtocolsDirPath
    {
        get => Preferences.Default.Get(PROTOCOLS_PATH, string.Empty);
        set => SetLocalStoreAndCheckDirectories(PROTOCOLS_PATH, value);
    }

    public string AcsDirPath
    {
        get => Preferences.Default.Get(ACS_PATH, string.Empty);
        set => SetLocalStoreAndCheckDirectories(ACS_PATH, value);
    }

    public string LabwareDirPath
    {
        get => Preferences.Default.Get(LABWARE_PATH, string.Empty);
        set => SetLocalStoreAndCheckDirectories(LABWARE_PATH, value);
    }

    public string WorklistsDirPath
    {
        get => Preferences.Default.Get(WORKLIST_PATH, string.Empty);
        set => SetLocalStoreAndCheckDirectories(WORKLIST_PATH, value);
    }
    #endregion


    /// <summary>
    /// Only the protocol, ACS and labware folders count as source data; the worklists folder is
    /// tracked separately as the output folder.
    /// </summary>
    public bool IsSourceDataSet =>
        !(string.IsNullOrWhiteSpace(ProtocolsDirPath) ||
          string.IsNullOrWhiteSpace(AcsDirPath) ||
          string.IsNullOrWhiteSpace(LabwareDirPath));

    public bool IsOutputFolderSet => !(string.IsNullOrWhiteSpace(WorklistsDirPath));


    public bool IsSourceDataExists => IsProtocolsDirExists && IsAcsDirExists && IsLabwareDirExists;
    public bool IsOutputFolderExists => IsWorklistsDirExists;

    #region Internals
    
    /// <summary>
    /// The helper's result is read as a message: null, empty or whitespace means access is granted,
    /// and any other text means it is not.
    /// </summary>
    private static bool CheckAccess(string folderPath)
    {
        return string.IsNullOrWhiteSpace(DirectoryAccessHelper.CheckAccess(folderPath));
    }

    /// <summary>
    /// Writes only when the stored value differs, so setting the same path again leaves Preferences
    /// untouched.
    /// </summary>
    private static void SetLocalStoreAndCheckDirectories(string key, string value)
    {
        if (Preferences.Default.Get(key, string.Empty) != value)
            Preferences.Default.Set(key, value);
    }
    #endregion
}
