using Microsoft.Maui.Controls;

using WorkListTool.Logger;
using WorkListTool.Services;
using WorkListTool.ViewModels.Bases;

namespace WorkListTool.ViewModels
{
    /// <summary>Represents the view model for checking configuration directories.</summary>
    public class CheckConfigViewModel : BaseViewModel
    {
        private readonly IStorageInfoService _storageInfo;

        /// <summary>Initialisation a new instance of the CheckConfigViewModel class.</summary>
        /// <param name="storageInfo">The service that holds the configured storage paths.</param>
        /// <param name="notificationService">The service that listens for notifications.</param>
        public CheckConfigViewModel(IStorageInfoService storageInfo, INotificationService notificationService) : base(storageInfo)
        {
            // Both the storage service and the stored field refer to the same instance passed to
            // the base constructor.
            _storageInfo = storageInfo;
            NotificationContext = notificationService.NotificationViewModel;
            GoToConfigPageCommand = CommandThatNavigateTo("ConfigPage", null);
        }

        /// <summary>Gets a value indicating whether the ProtocolsDirPath exists.</summary>
        public bool IsProtocolsDirExists => _storageInfo.IsProtocolsDirExists;

        /// <summary>Gets a value indicating whether the AcsDirPath exists.</summary>
        public bool IsAcsDirExists => _storageInfo.IsAcsDirExists;

        /// <summary>Gets a value indicating whether the LabwareDirPath exists.</summary>
        public bool IsLabwareDirExists => _storageInfo.IsLabwareDirExists;

        /// <summary>Gets a value indicating whether the WorklistsDirPath exists.</summary>
        public bool IsWorklistsDirExists => _storageInfo.IsWorklistsDirExists;

        /// <summary>Gets a value indicating whether the configuration directories are set.</summary>
        public bool IsSourceDirectoriesSet => _storageInfo.IsSourceDataSet;

        /// <summary>Checks the configuration directories and loads the data.</summary>
        public void OnPageAppears()
        {
            // The directories are checked before LoadData, so the existence flags read by the page
            // already reflect the current check when it is refreshed.
            CheckConfigurationDirectories();
            LoadData();
        }

        /// <summary>Loads the data into the ViewModel.</summary>
        public void LoadData()
        {
            // Passing an empty property name raises a change for every property, so all existence
            // flags and IsSourceDirectoriesSet are read again at once.
            OnPropertyChanged(string.Empty);
        }
    }
}
