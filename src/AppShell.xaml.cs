/*
 * Shell that receives storage info through its constructor and, once shown, routes to the starting
 * page.
 */
using WorkListTool.Services;
using Microsoft.Maui.Controls;

namespace WorkListTool;

public partial class AppShell : Shell
{
    private readonly IStorageInfoService _storageInfo;

    public AppShell(IStorageInfoService storageInfo)
    {
        _storageInfo = storageInfo;
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Opens the worklists page only when the output folder is both set and present; otherwise
        // opens the configuration check page.
        Shell.Current.GoToAsync(_storageInfo.IsOutputFolderSet && _storageInfo.IsOutputFolderExists ? "//WorklistsPage" : "//CheckConfigPage");
    }
}
