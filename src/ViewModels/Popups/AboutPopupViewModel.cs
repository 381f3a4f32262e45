/*
 * Backs the about popup: it shows the app's version string and offers commands to close the popup
 * and to open a link passed as the command parameter.
 */
using System.Windows.Input;
using CommunityToolkit.Maui.Extensions;
using Microsoft.Maui.ApplicationModel;
using WorkListTool.Logger;

namespace WorkListTool.ViewModels.Popups;

public class AboutPopupViewModel
{
    public AboutPopupViewModel()
    {
        CloseCommand = new Command(async () => await Shell.Current.ClosePopupAsync());
        OpenLinkCommand = new Command<string>(async url =>
        {
            try
            {
                await Launcher.OpenAsync(url);
            }
            catch (Exception ex)
            {
                // A failed launch is logged and swallowed, so the command never throws.
                QuickFileLogger.LogError(string.Empty, ex, ".ctor");
            }
        });
    }

    public string Version => AppInfo.VersionString;

    public ICommand CloseCommand { get; set; }
    public ICommand OpenLinkCommand { get; set; }
}
