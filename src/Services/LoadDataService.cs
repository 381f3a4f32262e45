/*
 * Starts background reads of the worklist folder and the three configuration folders, and parks
 * each running task in a shared store so other code can await the results later instead of
 * blocking. Folder paths come from the storage info service when each read starts, and each folder
 * is scanned for one file extension through ParallelFileReader.
 */
using WorkListTool.Storages;
using WorkListTool.ViewModels.Items;
using WorkListTool.Models;
using WorkListTool.Helpers;
using WorkListTool.Models.AssayControlSet;
using WorkListTool.Models.LabwareType;
using WorkListTool.Models.Protocol;


namespace WorkListTool.Services;

public class LoadDataService : ILoadDataService
{
    private WorklistStore _worklists;
    private ConfigurationStore _config;
    private IStorageInfoService _storageInfo;

    public LoadDataService(WorklistStore worklists, ConfigurationStore config, IStorageInfoService storageInfo)
    {
        _worklists = worklists;
        _config = config;
        _storageInfo = storageInfo;
    }
    
    public void StartLoadingWorklists()
    {
        // Assigning the task replaces any earlier one, so code that reads WorklistAwaiter after a
        // second call gets the newer scan.
        _worklists.WorklistAwaiter = StartLoadingData(ReadAllWorklists);
    }
    
    public void StartLoadingConfig()
    {
        _config.ProtocolsAsync = StartLoadingData(ReadAllProtocols);
        _config.AssayControlSetsAsync = StartLoadingData(ReadAllAcs);
        _config.LabwareTypesAsync = StartLoadingData(ReadAllLabwares);
    }
    

    private Task<WorklistFileInfo[]> ReadAllWorklists()
    {
        return ParallelFileReader.ReadFilesAsync(_storageInfo.WorklistsDirPath, "*.json",
            path =>
            {
                // A file that deserializes to null yields a null item instead of a row; name and
                // full path come from the file system, while the entry count and date come from
                // the JSON content.
                Worklist worklist = JsonReaderHelper.Read<Worklist>(path);
                if (worklist is null) 
                    return null;
 
                FileInfo fi = new(path);
                return new WorklistFileInfo(fi.Name, fi.FullName, worklist.Entries.Count, worklist.CreationDate);
            }, 10);
    }
    
    private Task<LabwareType[]> ReadAllLabwares()
    {
        return ParallelFileReader.ReadFilesAsync(_storageInfo.LabwareDirPath, "*.xml", XmlReaderHelper.Read<LabwareType>, 5);
    }

    private Task<AssayControlSet[]> ReadAllAcs()
    {
        return ParallelFileReader.ReadFilesAsync(_storageInfo.AcsDirPath, "*.xml", XmlReaderHelper.Read<AssayControlSet>, 5);
    }

    private Task<Protocol[]> ReadAllProtocols()
    {
        return ParallelFileReader.ReadFilesAsync(_storageInfo.ProtocolsDirPath, "*.xml", XmlReaderHelper.Read<Protocol>, 5);
    }
    
    private static Task<T> StartLoadingData<T>(Func<Task<T>> loader) => Task.Run(loader);
}
