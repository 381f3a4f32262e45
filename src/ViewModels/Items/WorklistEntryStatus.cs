namespace WorkListTool.ViewModels.Items;

//This enum represents the status of each row in the worksheet table of the WorklistViewPage
public enum WorklistEntryStatus
{
    /// <summary>
    /// A row is either available or used; no other state exists.
    /// </summary>
    AVAILABLE,
    USED
}
