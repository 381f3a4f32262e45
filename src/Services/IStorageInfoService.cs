/*
 * Describes four settable directory paths: protocols, Acs, labware and worklists. Each path has
 * read-only flags for whether the directory exists and is accessible, and further flags report
 * whether source data and an output folder are set and exist.
 */
namespace WorkListTool.Services;

public interface IStorageInfoService
{
    string ProtocolsDirPath { get; set; }
    bool IsProtocolsDirExists { get; }
    bool IsProtocolsDirAccessible { get; }

    string AcsDirPath { get; set; }
    bool IsAcsDirExists { get; }
    bool IsAcsDirAccessible { get; }

    string LabwareDirPath { get; set; }
    bool IsLabwareDirExists { get; }
    bool IsLabwareDirAccessible { get; }

    string WorklistsDirPath { get; set; }
    bool IsWorklistsDirExists { get; }
    bool IsWorklistsDirAccessible { get; }

    bool IsSourceDataSet { get; }
    bool IsSourceDataExists { get; }

    bool IsOutputFolderSet { get; }
    bool IsOutputFolderExists { get; }

}
