using System.Threading;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using CommunityToolkit.Maui.Storage;

using WorkListTool.Logger;
using WorkListTool.Services;
using WorkListTool.ViewModels.Items;
using WorkListTool.ViewModels.Bases;
using WorkListTool.ViewModels.Popups;
using WorkListTool.Views.Popups;

namespace WorkListTool.ViewModels
{
    /// <summary>Represents the ViewModel for Configuration Page of WorkListTool.</summary>
    public class ConfigViewModel : BaseViewModel
    {
        private readonly IFolderPicker _folderPicker;
        private readonly ILoadDataService _loadDataService;
        private readonly IStorageInfoService _storageInfo;
        private bool _isSaveButtonEnable;

        /// <summary>Gets or sets the path to the protocols directory item.</summary>
        public ConfigFolderPath ProtocolsDirPath { get; set; } = new ConfigFolderPath();

        /// <summary>Gets or sets the path to the ACS directory item.</summary>
        public ConfigFolderPath AcsDirPath { get; set; } = new ConfigFolderPath();

        /// <summary>Gets or sets the path to the labware directory item.</summary>
        public ConfigFolderPath LabwareDirPath { get; set; } = new ConfigFolderPath();

        /// <summary>Gets or sets the path to the worklists directory item.</summary>
        public ConfigFolderPath WorklistsDirPath { get; set; } = new ConfigFolderPath();

        /// <summary>Initialises a new instance of the ConfigViewModel class.</summary>
        /// <param name="storageInfo">The service that holds the configured storage paths.</param>
        /// <param name="notificationService">The service that listens for notifications.</param>
        /// <param name="folderPicker">The service that allows a user to select a folder.</param>
        /// <param name="loadDataService">The service that loads data from the directories.</param>
        public ConfigViewModel(IStorageInfoService storageInfo, INotificationService notificationService,
            IFolderPicker folderPicker, ILoadDataService loadDataService)
            : base(storageInfo)
        {
            _storageInfo = storageInfo;
            _folderPicker = folderPicker;
            _loadDataService = loadDataService;
            NotificationContext = notificationService.NotificationViewModel;
            InitiateCommands();
        }

        /// <summary>Gets or sets the command to browse for a folder.</summary>
        public ICommand BrowseFolderCommand { get; private set; }

        /// <summary>Gets or sets the command to cancel changes and leave the page.</summary>
        public ICommand CancelCommand { get; private set; }

        /// <summary>Gets or sets the command to save changes and leave the page.</summary>
        public ICommand SaveCommand { get; private set; }

        /// <summary>
        /// Each edited path is compared with the stored value using ordinal string equality, so a
        /// change in letter case or a trailing separator still counts as unsaved.
        /// </summary>
        private bool ChangesNotSaved => ProtocolsDirPath.Path != _storageInfo.ProtocolsDirPath
            || AcsDirPath.Path != _storageInfo.AcsDirPath || LabwareDirPath.Path != _storageInfo.LabwareDirPath
            || WorklistsDirPath.Path != _storageInfo.WorklistsDirPath;

        /// <summary>Gets or sets a value indicating whether the save button is enabled.</summary>
        public bool IsSaveButtonEnable
        {
            get => _isSaveButtonEnable;
            set => SetProperty(ref _isSaveButtonEnable, value);
        }

        /// <summary>Performs operations when the page appears.</summary>
        public void OnPageAppears()
        {
            // While a popup is open, paths the user has picked but not saved are kept; otherwise
            // each field is reloaded from storage and validated without showing errors.
            if (IsPopupNotDisplayed)
            {
                ProtocolsDirPath.Path = _storageInfo.ProtocolsDirPath;
                AcsDirPath.Path = _storageInfo.AcsDirPath;
                LabwareDirPath.Path = _storageInfo.LabwareDirPath;
                WorklistsDirPath.Path = _storageInfo.WorklistsDirPath;
                ProtocolsDirPath.Validate(false);
                AcsDirPath.Validate(false);
                LabwareDirPath.Validate(false);
                WorklistsDirPath.Validate(false);
            }

            CheckConfigurationDirectories();
            // Save is enabled only when all four paths are valid and at least one differs from
            // storage; an unchanged, valid form keeps it disabled.
            CheckIsSaveButtonEnable();
        }

        /// <summary>Checks if the save button is enabled based on the current state of the configuration items.</summary>
        private void CheckIsSaveButtonEnable()
        {
            IsSaveButtonEnable = ProtocolsDirPath.IsValid && AcsDirPath.IsValid && LabwareDirPath.IsValid && WorklistsDirPath.IsValid
                       && ChangesNotSaved;
        }

        /// <summary>Initiates the commands needed for the ConfigViewModel.</summary>
        private void InitiateCommands()
        {
            BrowseFolderCommand = new Command<string>(async (param) =>
            {
                QuickFileLogger.LogInfo($"[USER_ACTION] Browsing folder for {param}. ", nameof(InitiateCommands));
                // A cancelled or failed pick leaves the path and the save button as they were.
                FolderPickerResult result = await _folderPicker.PickAsync(CancellationToken.None);

                if (result.IsSuccessful)
                {
                    string selectedFolderPath = result.Folder.Path;
                    SetUpPath(param, selectedFolderPath);
                    // The save state is recomputed after every successful pick, because that pick
                    // can both change validity and make the form match storage again.
                    CheckIsSaveButtonEnable();
                }
            });

            SaveCommand = new Command(() =>
            {
                // All four paths are written before the loads start, so both loads read the new
                // configuration.
                _storageInfo.AcsDirPath = AcsDirPath.Path;
                _storageInfo.LabwareDirPath = LabwareDirPath.Path;
                _storageInfo.ProtocolsDirPath = ProtocolsDirPath.Path;
                _storageInfo.WorklistsDirPath = WorklistsDirPath.Path;

                QuickFileLogger.LogInfo($"[USER_ACTION] Saving configuration. " +
                    $"Protocol: {ProtocolsDirPath.Path}, ACS: {AcsDirPath.Path}, " +
                    $"Labware: {LabwareDirPath.Path}, Worklists: {WorklistsDirPath.Path}", nameof(InitiateCommands));

                _loadDataService.StartLoadingWorklists();
                _loadDataService.StartLoadingConfig();
                GoToWorklistPageCommand.Execute(null);
            });

            // Cancel leaves at once when nothing changed; otherwise the warning popup must be
            // confirmed first.
            CancelCommand = QuitPageOrDisplayPopupCommand(new WarningPopupViewModel
            {
                UpperText = "Changes not saved",
                LowerText = "You have made changes that are not yet saved. If you\nleave, these changes will be lost.\nAre you sure you want to leave this page?",
                ConfirmText = "LEAVE",
                CancelText = "STAY"
            });
        }

        /// <summary>Creates a quit page or display popup command based on the specified popup viewmodel.</summary>
        /// <param name="viewModel">The popup viewmodel.</param>
        /// <returns>The quit page or display popup command.</returns>
        public ICommand QuitPageOrDisplayPopupCommand(WarningPopupViewModel viewModel)
        {
            return new Command(async () =>
            {
                QuickFileLogger.LogInfo($"[USER_ACTION] Attempting to quit {AppConst.CONFIG_PAGE}. " +
                    $"Changes on page {(ChangesNotSaved ? $"not saved, popup will" : "saved, popup will not")} be displayed.", nameof(QuitPageOrDisplayPopupCommand));

                if (ChangesNotSaved)
                {
                    bool result = await DisplayPopupAsync(new WarningPopup(viewModel));

                    // A false result from the popup means the user chose to stay, so navigation is
                    // skipped.
                    if (!result)
                    {
                        QuickFileLogger.LogInfo($"[USER_ACTION] Staying on the {AppConst.CONFIG_PAGE} page.", nameof(QuitPageOrDisplayPopupCommand));
                        return;
                    }
                }

                QuickFileLogger.LogInfo($"[USER_ACTION] Leaving {AppConst.CONFIG_PAGE} page.", nameof(QuitPageOrDisplayPopupCommand));
                GoToWorklistPageCommand.Execute(null);
            });
        }

        /// <summary>Sets up the path for the specified configuration item.</summary>
        /// <param name="configItem">The configuration item.</param>
        /// <param name="path">The path to be set.</param>
        private void SetUpPath(string configItem, string path)
        {
            // The command parameter must be exactly "protocols", "acs", "labwares" or "worklists";
            // any other value sets no path.
            switch (configItem)
            {
                case "protocols":

                    ProtocolsDirPath.Path = path;

                    // Validation messages are shown only while the form differs from storage;
                    // choosing the stored folder again clears the field's errors instead.
                    if (ChangesNotSaved)
                    {
                        ProtocolsDirPath.Validate(true);
                        QuickFileLogger.LogInfo($"Validation result of protocols: {ProtocolsDirPath.Error}", nameof(SetUpPath));
                    }
                    else
                    {
                        ProtocolsDirPath.ClearErrors();
                    }
                    break;

                case "acs":

                    AcsDirPath.Path = path;

                    if (ChangesNotSaved)
                    {
                        AcsDirPath.Validate(true);
                        QuickFileLogger.LogInfo($"Validation result of acs: {AcsDirPath.Error}", nameof(SetUpPath));
                    }
                    else
                    {
                        AcsDirPath.ClearErrors();
                    }
                    break;

                case "labwares":

                    LabwareDirPath.Path = path;

                    if (ChangesNotSaved)
                    {
                        LabwareDirPath.Validate(true);
                        QuickFileLogger.LogInfo($"Validation result of labwares: {LabwareDirPath.Error}", nameof(SetUpPath));
                    }
                    else
                    {
                        LabwareDirPath.ClearErrors();
                    }
                    break;

                case "worklists":
                    WorklistsDirPath.Path = path;

                    if (ChangesNotSaved)
                    {
                        WorklistsDirPath.Validate(true);
                        QuickFileLogger.LogInfo($"Validation result of worklists: {WorklistsDirPath.Error}", nameof(SetUpPath));
                    }
                    else
                    {
                        WorklistsDirPath.ClearErrors();
                    }
                    break;
            }
        }
    }
}
