/*
 * Declares two methods that start loading worklists and configuration.
 */
namespace WorkListTool.Services;

public interface ILoadDataService
{
    void StartLoadingWorklists();
    void StartLoadingConfig();
}
