/*
 * Shared string constants: page route names built with nameof, so renaming a page class renames
 * its route, plus two key strings and four short lowercase names.
 */
using WorkListTool.Views;

namespace WorkListTool;

public class AppConst
{
    public const string WORKLIST_PAGE = $"{nameof(WorklistsPage)}";
    public const string CONFIG_PAGE = $"{nameof(ConfigPage)}";
    public const string CHECK_CONFIG_PAGE = $"{nameof(CheckConfigPage)}";
    public const string WORKLIST_CREATION_PAGE = $"{nameof(WorklistCreationPage)}";
    public const string USER_ACTION = "USER_ACTION";
    public const string DATA_SELECTION = "USER_DATA_SELECTION";
    public const string PROTOCOLS = "protocols";
    public const string LABWARE = "labwares";
    public const string ACS = "acs";
    public const string WORKLISTS = "worklists";
}
