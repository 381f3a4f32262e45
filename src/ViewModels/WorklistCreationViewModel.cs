/*
 * Drives a page where the user builds a worklist of sample entries, edits, copies and deletes
 * rows, and saves the list as a JSON file. A new-entry row of WorklistEntryInput objects and a set
 * of Edited properties for the single row in edit mode share the same option collections, which
 * IWorklistCreationPageService fills. Choosing a protocol refills the IC names, and choosing an IC
 * name refills the elution volumes. IsNotEditing blocks the row commands while a row is edited.
 * _changesNotSaved and Entries together decide whether saving is offered and whether leaving asks
 * first.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using WorkListTool.Enums;
using WorkListTool.Logger;
using WorkListTool.Models;
using WorkListTool.Services;
using WorkListTool.Storages;
using WorkListTool.ViewModels.Bases;
using WorkListTool.ViewModels.Items;
using WorkListTool.ViewModels.Popups;
using WorkListTool.Views.Popups;

namespace WorkListTool.ViewModels
{
    public class WorklistCreationViewModel : BaseViewModel
    {
        private readonly IWorklistCreationPageService _creationService;
        private readonly INotificationService _notificationService;
        /// <summary>
        /// Gets each saved file's info through AddOrUpdate, but only after a save returned a
        /// result.
        /// </summary>
        private readonly WorklistStore _worklistCollection;

        /// <summary>
        /// Set by every add, delete and approved edit, and cleared only when a save succeeds.
        /// Together with a non-empty Entries it enables saving and triggers the leave warning.
        /// </summary>
        private bool _changesNotSaved;
        private string? _elutionLabwareTypeEdited;
        private string? _elutionRackIdEdited;
        private string? _elutionVolumeEdited;
        private string? _icNameEdited;
        private bool _icNameEditedIsValid;
        private string? _icNameEditedValidation;
        private string _index = null!;
        private bool _isIcNameEditedEnabled;
        private bool _isNotEditing;
        private bool _isProtocolEditedValid;
        private bool _isSampleIdEditedValid;
        private bool _isSaveButtonEnable;
        private string? _protocolEdited;
        private string? _protocolEditedValidation;
        private string? _sampleIdEdited;
        private string? _sampleIdEditedValidation;
        private string? _sampleTubeTypeEdited;
        /// <summary>
        /// Null until the first save of this page's list. Later saves overwrite the same file name,
        /// and CleanOnLeavePage resets it so the next list gets a new name.
        /// </summary>
        private string? _worklistFileName;

        /// <summary>
        /// Table rows. Each entry's Index tracks its 1-based position: AddEntries assigns Count +
        /// 1, and a delete renumbers every row after the removed one.
        /// </summary>
        public ObservableCollection<WorklistEntry> Entries { get; set; } = [];

        public WorklistCreationViewModel(
            IWorklistCreationPageService creationService,
            INotificationService notificationService,
            IStorageInfoService storageInfoService, WorklistStore worklistCollection) : base(storageInfoService)
        {
            _notificationService = notificationService;
            _worklistCollection = worklistCollection;
            _creationService = creationService;
            InitiateProperties();
            InitiateCommands();
            NotificationContext = notificationService.NotificationViewModel;
        }

        public ObservableCollection<string> AvailableProtocol { get; set; } = null!;
        public ObservableCollection<string> AvailableIcName { get; set; } = null!;
        public ObservableCollection<string> AvailableSampleLabware { get; set; } = null!;
        public ObservableCollection<string> AvailableElutionVolume { get; set; } = null!;
        public ObservableCollection<string> AvailableElutionLabware { get; set; } = null!;
        public ICommand AddEntryCommand { get; set; } = null!;
        public ICommand EditEntryCommand { get; set; } = null!;
        public ICommand CopyEntryCommand { get; set; } = null!;
        public ICommand DeleteEntryCommand { get; set; } = null!;
        public ICommand ApproveEditEntryCommand { get; set; } = null!;
        public ICommand AbandonEditEntryCommand { get; set; } = null!;
        public ICommand SaveWorklistCommand { get; set; } = null!;
        public ICommand SaveWorklistAndExitCommand { get; set; } = null!;
        public ICommand CancelCommand { get; set; } = null!;

        public string Index
        {
            get => _index;
            set => SetProperty(ref _index!, value);
        }

        public WorklistEntryInput SampleIdInput { get; set; } = null!;
        public WorklistEntryInput SelectedProtocol { get; set; } = null!;
        public WorklistEntryInput SelectedIcName { get; set; } = null!;
        public WorklistEntryInput ElutionRackIdInput { get; set; } = null!;
        public WorklistEntryInput SelectedSampleLabware { get; set; } = null!;
        public WorklistEntryInput SelectedElutionVolume { get; set; } = null!;
        public WorklistEntryInput SelectedElutionLabware { get; set; } = null!;

        public string SampleIdEdited
        {
            get => _sampleIdEdited!;
            set => SetProperty(ref _sampleIdEdited, value);
        }

        public string SampleIdEditedValidation
        {
            get => _sampleIdEditedValidation!;
            set => SetProperty(ref _sampleIdEditedValidation, value);
        }

        public bool SampleIdEditedIsValid
        {
            get => _isSampleIdEditedValid;
            set => SetProperty(ref _isSampleIdEditedValid, value);
        }

        /// <summary>
        /// Every set refills AvailableIcName, the list the new-entry row also uses. This includes
        /// the null set by ClearEditedInputs.
        /// </summary>
        public string? ProtocolEdited
        {
            get => _protocolEdited;
            set
            {
                SetProperty(ref _protocolEdited, value);
                BindIcNameToPicker(_protocolEdited!);
            }
        }

        public string ProtocolEditedValidation
        {
            get => _protocolEditedValidation!;
            set => SetProperty(ref _protocolEditedValidation, value);
        }

        public bool ProtocolEditedIsValid
        {
            get => _isProtocolEditedValid;
            set => SetProperty(ref _isProtocolEditedValid, value);
        }

        /// <summary>
        /// Every set refills AvailableElutionVolume for the edited protocol and this IC name, so
        /// ProtocolEdited must be set first for the volumes to match.
        /// </summary>
        public string? IcNameEdited
        {
            get => _icNameEdited;
            set
            {
                SetProperty(ref _icNameEdited, value);
                BindElutionVolume(ProtocolEdited!, IcNameEdited!);
            }
        }

        /// <summary>
        /// Enables the edit row's IC picker. BindIcNameToPicker turns it off when the chosen
        /// protocol has no IC names.
        /// </summary>
        public bool IsICNameEditedEnabled
        {
            get => _isIcNameEditedEnabled;
            set => SetProperty(ref _isIcNameEditedEnabled, value);
        }

        public string? IcNameEditedValidation
        {
            get => _icNameEditedValidation!;
            set => SetProperty(ref _icNameEditedValidation, value);
        }

        public bool IcNameEditedIsValid
        {
            get => _icNameEditedIsValid;
            set => SetProperty(ref _icNameEditedIsValid, value);
        }

        public string? SampleTubeTypeEdited
        {
            get => _sampleTubeTypeEdited;
            set => SetProperty(ref _sampleTubeTypeEdited, value);
        }

        public string? ElutionVolumeEdited
        {
            get => _elutionVolumeEdited;
            set => SetProperty(ref _elutionVolumeEdited, value);
        }

        public string? ElutionRackIdEdited
        {
            get => _elutionRackIdEdited;
            set => SetProperty(ref _elutionRackIdEdited, value);
        }

        public string? ElutionLabwareTypeEdited
        {
            get => _elutionLabwareTypeEdited;
            set => SetProperty(ref _elutionLabwareTypeEdited, value);
        }

        public bool IsNotEditing
        {
            get => _isNotEditing;
            set => SetProperty(ref _isNotEditing, value);
        }

        public bool IsSaveButtonEnable
        {
            get => _isSaveButtonEnable;
            set => SetProperty(ref _isSaveButtonEnable, value);
        }

        /// <summary>
        /// Must run before any binding or command, since the Bind methods and commands use these
        /// collections and inputs without null checks. Only the protocol and IC name inputs get
        /// callbacks. The protocol callback refills IC names for its text, and the IC name callback
        /// refills volumes for the protocol and IC pair.
        /// </summary>
        private void InitiateProperties()
        {
            AvailableProtocol = [];
            AvailableIcName = [];
            AvailableSampleLabware = [];
            AvailableElutionVolume = [];
            AvailableElutionLabware = [];

            SampleIdInput = new WorklistEntryInput(null);
            ElutionRackIdInput = new WorklistEntryInput(null);
            SelectedSampleLabware = new WorklistEntryInput(null);
            SelectedElutionVolume = new WorklistEntryInput(null);
            SelectedElutionLabware = new WorklistEntryInput(null);

            SelectedProtocol = new WorklistEntryInput(() => BindIcNameToPicker(SelectedProtocol.Text!));
            SelectedIcName = new WorklistEntryInput(() => BindElutionVolume(SelectedProtocol.Text!, SelectedIcName.Text!));
        }

        /// <summary>
        /// Saving is offered only when there is at least one entry and something changed since the
        /// last successful save. Deleting the last entry turns it off even with changes pending.
        /// </summary>
        private void CheckIsSaveButtonEnable()
        {
            if (Entries.Any() && _changesNotSaved)
            {
                IsSaveButtonEnable = true;
                return;
            }

            IsSaveButtonEnable = false;
        }

        private void BindProtocolsToPicker()
        {
            List<string> protocols = _creationService.AvailableProtocols();

            AvailableProtocol.Clear();
            foreach (string name in protocols) AvailableProtocol.Add(name);
        }

        /// <summary>
        /// Refills the volume options for one protocol and IC name pair; the new-entry and edit
        /// rows share this list.
        /// </summary>
        private void BindElutionVolume(string protocolName, string selectedIcName)
        {
            List<string?> volume = _creationService.AvailableElutionVolume(protocolName, selectedIcName);

            AvailableElutionVolume.Clear();
            foreach (string? value in volume) AvailableElutionVolume.Add(value!);
            // A null item is always appended last, so the list holds one more item than the
            // service returned, even when it returned none.
            AvailableElutionVolume.Add(null!);
        }

        /// <summary>
        /// Fills both labware pickers. Like the volume list, each gets a trailing null item after
        /// the service's values.
        /// </summary>
        private void BindSampleLabwareTypeToPicker()
        {
            List<string?> sampleLabware = _creationService.AvailableSampleLabware();

            AvailableSampleLabware.Clear();
            foreach (string? value in sampleLabware) AvailableSampleLabware.Add(value!);
            AvailableSampleLabware.Add(null!);

            List<string?> elutionLabware = _creationService.AvailableElutionLabware();

            AvailableElutionLabware.Clear();
            foreach (string? value in elutionLabware) AvailableElutionLabware.Add(value!);
            AvailableElutionLabware.Add(null!);
        }

        /// <summary>
        /// Refills the IC name options for a protocol and sets whether the IC pickers can be used.
        /// The result depends on IsNotEditing, so callers set that flag before calling.
        /// </summary>
        private void BindIcNameToPicker(string protocolName)
        {
            List<string> icNames = _creationService.AvailableIcNames(protocolName);

            AvailableIcName.Clear();

            // A protocol without IC names clears the new-entry choice and disables both IC
            // pickers. Validation then stops requiring an IC name, because AvailableIcName stays
            // empty.
            if (icNames.Count == 0)
            {
                SelectedIcName.Text = null;
                SelectedIcName.IsEnabled = false;
                IsICNameEditedEnabled = false;
                return;
            }

            // While a row is edited, the new-entry IC picker stays disabled, even though the
            // options now belong to the edited protocol.
            SelectedIcName.IsEnabled = IsNotEditing;
            IsICNameEditedEnabled = true;
            foreach (string icName in icNames) AvailableIcName.Add(icName);
            // With exactly one IC name available it is selected automatically in the new-entry
            // row, but not while a row is being edited.
            if (icNames.Count == 1 && IsNotEditing) SelectedIcName.Text = icNames[0];
        }

        /// <summary>
        /// Builds every command once, from the constructor. The lambdas read the inputs when they
        /// run, not when they are built.
        /// </summary>
        private void InitiateCommands()
        {
            GoToConfigPageCommand = CommandThatNavigateTo("ConfigPage", CleanOnLeavePage);

            // Adds one entry per distinct comma-separated sample ID from the new-entry row. If
            // validation fails, the inputs keep their text and show their messages.
            AddEntryCommand = new Command(() =>
            {
                QuickFileLogger.LogInfo($"[USER_ACTION] Try add new entry, sampleId: {SampleIdInput.Text}.");

                if (!ValidateInputs())
                {
                    QuickFileLogger.LogWarning($"New entry not valid, sampleId: {SampleIdInput.Text}.");
                    return;
                }

                AddEntries();
                QuickFileLogger.LogInfo($"New entry/entries added, sampleId: {SampleIdInput.Text}.");
                _changesNotSaved = true;

                // Inputs are cleared only after the entries exist, since AddEntries reads them.
                CheckIsSaveButtonEnable();
                CleanInputs();
            });

            // Puts the row whose Index matches into edit mode and copies its values into the
            // Edited properties. First throws if no row has that index.
            EditEntryCommand = new Command<int>(index =>
            {
                QuickFileLogger.LogInfo($"[USER_ACTION] Editing entry at index {index}.");

                // Only one row can be in edit mode at a time.
                if (!IsNotEditing) return;

                WorklistEntry entry = Entries.First(e => e.Index == index);
                entry.IsEditMode = true;
                // IsNotEditing is cleared before ProtocolEdited is set. The IC rebind that set
                // triggers then keeps the new-entry IC picker disabled and does not auto-select a
                // name there.
                IsNotEditing = false;

                SampleIdEdited = entry.SampleID;
                // Matched against the current protocol list: a protocol that is no longer offered
                // becomes null and then fails ValidateEdited as required. It is set before
                // IcNameEdited, so the IC names and then the volumes load for the entry's own
                // protocol.
                ProtocolEdited = AvailableProtocol.FirstOrDefault(name => name == entry.Protocol);
                IcNameEdited = entry.ICName;
                SampleTubeTypeEdited = entry.SampleTubeType;
                ElutionRackIdEdited = entry.ElutionRackID;
                // Volumes are held as text for the pickers. An entry volume of 50 shows as "50",
                // and a missing one as null.
                ElutionVolumeEdited = entry.ElutionVolume.HasValue ? entry.ElutionVolume.ToString() : null;
                ElutionLabwareTypeEdited = entry.ElutionLabwareType;
            });

            // Prefills the new-entry row from an existing entry. The sample ID, which must be
            // unique, is left to the user.
            CopyEntryCommand = new Command<WorklistEntry>(entry =>
            {
                QuickFileLogger.LogInfo($"[USER_ACTION] Copying entry: {entry?.SampleID}");

                if (!IsNotEditing) return;
                
                // The protocol is set before the IC name, following the protocol-then-IC order in
                // which the option lists depend on each other.
                SelectedProtocol.Text = entry.Protocol;
                SelectedIcName.Text = entry.ICName;
                SelectedElutionLabware.Text = entry.ElutionLabwareType;
                SelectedElutionVolume.Text = entry.ElutionVolume.HasValue ? entry.ElutionVolume.ToString() : null;
                ElutionRackIdInput.Text = entry.ElutionRackID;
                SelectedSampleLabware.Text = entry.SampleTubeType;
            });

            // Removes a row and renumbers the rows after it. Blocked while a row is edited.
            DeleteEntryCommand = new Command<WorklistEntry>(entry =>
            {
                QuickFileLogger.LogInfo($"[USER_ACTION] Deleting entry, sampleId: {entry?.SampleID}");

                if (!IsNotEditing) return;

                // Position and Index are read before removal. Example: rows with Index 1 to 4,
                // deleting Index 2 at position 1; afterwards positions 1 and 2 get Index 2 and 3.
                int actualIndexOfEntryCollection = Entries.IndexOf(entry!);
                int startIndexValue = entry!.Index;
                Entries.Remove(entry);
                ReIndexEntriesCollection(actualIndexOfEntryCollection, startIndexValue);

                _changesNotSaved = true;
                CheckIsSaveButtonEnable();
            });

            // Writes the edit values back into the entry only if ValidateEdited passes. Otherwise
            // the row stays in edit mode and shows its messages.
            ApproveEditEntryCommand = new Command<WorklistEntry>(entry =>
            {
                QuickFileLogger.LogInfo($"[USER_ACTION] Approving edit for entry: sampleId {entry?.SampleID}");

                // The entry's current sample ID is passed so that keeping the same ID is not
                // reported as a duplicate. It must be read before the assignment below overwrites
                // it.
                if (!ValidateEdited(entry.SampleID)) return;

                entry.SampleID = SampleIdEdited;
                entry.Protocol = ProtocolEdited;
                entry.ICName = IcNameEdited;
                entry.ElutionRackID = ElutionRackIdEdited;
                entry.SampleTubeType = SampleTubeTypeEdited;
                // A null volume stays null. Any other text is parsed as an integer, and int.Parse
                // throws if the text is not one.
                entry.ElutionVolume = ElutionVolumeEdited == null ? null : int.Parse(ElutionVolumeEdited);
                entry.ElutionLabwareType = ElutionLabwareTypeEdited;

                entry.IsEditMode = false;
                // Set before the rebind below, so the new-entry IC picker is enabled again and a
                // single IC name is auto-selected there.
                IsNotEditing = true;
                // The IC options go back to the new-entry row's protocol.
                BindIcNameToPicker(SelectedProtocol.Text!);
                _changesNotSaved = true;
                CheckIsSaveButtonEnable();
            });

            // Discards the edit values and messages and leaves the entry unchanged.
            AbandonEditEntryCommand = new Command<WorklistEntry>(entry =>
            {
                QuickFileLogger.LogInfo($"[USER_ACTION] Abandoning edit for entry sampleId: {entry?.SampleID}");

                // Clearing ProtocolEdited here also rebinds the IC list for a null protocol. The
                // rebind at the end restores the new-entry row's IC options.
                ClearEditedValidations();
                ClearEditedInputs();

                entry.IsEditMode = false;
                IsNotEditing = true;
                BindIcNameToPicker(SelectedProtocol.Text!);
            });

            // With no entries the save counts as done, so the flag is cleared without writing a
            // file.
            SaveWorklistCommand = new Command(() =>
            {
                QuickFileLogger.LogInfo("[USER_ACTION] Saving worklist.");

                // The list is marked as saved only when the file was written.
                if (SaveWorklistToFileAndUpdateWorklist()) _changesNotSaved = false;
                CheckIsSaveButtonEnable();
            });

            // This popup is about a half-filled new-entry row, not about unsaved entries, since
            // this command saves either way.
            SaveWorklistAndExitCommand = DisplayPopupIfNotFinishedNewEntryOrSaveAndExit(new WarningPopupViewModel
            {
                UpperText = "Changes not saved",
                LowerText = "You haven't finished adding one of your entries.\nWould you like to complete it or skip it? ",
                ConfirmText = "STAY AND COMPLETE",
                CancelText = "SKIP"
            });

            // Here the confirm button is LEAVE, so a true popup result means leave. This is the
            // opposite of the save-and-exit popup.
            CancelCommand = QuitPageOrDisplayPopupCommand(new WarningPopupViewModel
            {
                UpperText = "Changes not saved",
                LowerText = "You have made changes that are not yet saved. If you\nleave, these changes will be lost.\nAre you sure you want to leave this page?",
                ConfirmText = "LEAVE",
                CancelText = "STAY"
            });
        }

        /// <summary>
        /// Any text or selection in the new-entry row counts as an unfinished entry. Choosing SKIP
        /// saves only the existing entries, then clears the page and navigates to the worklist
        /// page.
        /// </summary>
        public ICommand DisplayPopupIfNotFinishedNewEntryOrSaveAndExit(WarningPopupViewModel viewModel)
        {
            return new Command(async void () =>
            {
                bool isEmpty = SampleIdInput.IsEmpty && SelectedProtocol.IsEmpty && SelectedIcName.IsEmpty &&
                               SelectedElutionLabware.IsEmpty && SelectedElutionVolume.IsEmpty &&
                               ElutionRackIdInput.IsEmpty && SelectedSampleLabware.IsEmpty;

                QuickFileLogger.LogInfo("[USER_ACTION] " +
                                        "Attempting to save&exit WorklistCreationPage. " +
                                        $"Inputs are {(isEmpty ? "empty, popup will not" : "not empty, popup will")} be displayed.");

                if (!isEmpty)
                {
                    // Here a true result means the confirm button, "stay and complete", was
                    // chosen, so the page stays. Any other answer saves, and leaves once the file is
                    // written.
                    if (await DisplayPopupAsync(new WarningPopup(viewModel)))
                    {
                        QuickFileLogger.LogInfo("[USER_ACTION] Staying on the WorklistCreationPage page.");
                        return;
                    }
                }

                QuickFileLogger.LogInfo("[USER_ACTION] Saving worklist and exiting to worklist page.");
                // A failed save keeps the page and its entries.
                if (!SaveWorklistToFileAndUpdateWorklist()) return;
                _changesNotSaved = false;
                CheckIsSaveButtonEnable();
                CleanOnLeavePage();
                GoToWorklistPageCommand.Execute(null);
            });
        }

        /// <summary>
        /// Leaving warns only when changes are unsaved and there are entries to lose. In every
        /// other case the page is cleared and left at once.
        /// </summary>
        public ICommand QuitPageOrDisplayPopupCommand(WarningPopupViewModel viewModel)
        {
            return new Command(async void () =>
            {
                QuickFileLogger.LogInfo("[USER_ACTION] Attempting to quit WorklistCreationPage. " +
                                        $"Changes on page {(_changesNotSaved ? "not saved, popup will" : "saved, popup will not")} be displayed.");

                if (_changesNotSaved && Entries.Any())
                {
                    if (!await DisplayPopupAsync(new WarningPopup(viewModel)))
                    {
                        QuickFileLogger.LogInfo("[USER_ACTION] Staying on the WorklistCreationPage page.");
                        return;
                    }
                }

                QuickFileLogger.LogInfo("[USER_ACTION] Leaving WorklistCreationPage page.");
                CleanOnLeavePage();
                GoToWorklistPageCommand.Execute(null);
            });
        }

        /// <summary>
        /// Checks the edited sample ID, protocol and IC name, setting each field's flag and
        /// message. All three are checked even after a failure, so every error shows at once.
        /// </summary>
        private bool ValidateEdited(string oldSampleId)
        {
            bool isValid = true;

            // The edited sample ID is checked as one whole ID, not split at commas. It must differ
            // from every other row's ID.
            if (string.IsNullOrWhiteSpace(SampleIdEdited))
            {
                SampleIdEditedIsValid = isValid = false;
                SampleIdEditedValidation = "Field is required";
            }
            else if (Entries.Any(e => e.SampleID == SampleIdEdited && e.SampleID != oldSampleId))
            {
                SampleIdEditedIsValid = isValid = false;
                SampleIdEditedValidation = "Sample ID already exists";
            }
            else
            {
                SampleIdEditedIsValid = true;
                SampleIdEditedValidation = null!;
            }

            if (string.IsNullOrWhiteSpace(ProtocolEdited))
            {
                ProtocolEditedIsValid = isValid = false;
                ProtocolEditedValidation = "Field is required";
            }
            else
            {
                ProtocolEditedIsValid = true;
                ProtocolEditedValidation = null!;
            }

            // An IC name is required only when the current protocol offers IC names.
            if (AvailableIcName.Any() && string.IsNullOrWhiteSpace(IcNameEdited))
            {
                IcNameEditedIsValid = isValid = false;
                IcNameEditedValidation = "Field is required";
            }
            else
            {
                IcNameEditedIsValid = true;
                IcNameEditedValidation = null!;
            }

            return isValid;
        }

        /// <summary>
        /// Validates the new-entry row. Each input's old message is cleared first, and every input
        /// is checked, so one call shows all errors.
        /// </summary>
        private bool ValidateInputs()
        {
            bool isValid = true;

            SampleIdInput.ClearValidation();
            // Sample ID checks run in order, required, then length, then uniqueness, and only the
            // first failure is shown. Input of only commas or spaces, such as " , ", splits into
            // no IDs and counts as missing.
            if (string.IsNullOrWhiteSpace(SampleIdInput.Text) || !SplitSampleId(SampleIdInput.Text).Any())
            {
                SampleIdInput.IsValid = isValid = false;
                SampleIdInput.ValidationText = "Field is required";
            }
            else if (!IsIdInCorrectSize(SampleIdInput.Text))
            {
                SampleIdInput.IsValid = isValid = false;
                SampleIdInput.ValidationText = "ID is too long";
            }
            else if (!IsSampleIdUnique(SampleIdInput.Text))
            {
                SampleIdInput.IsValid = isValid = false;
                SampleIdInput.ValidationText = "ID already exists";
            }

            SelectedProtocol.ClearValidation();
            if (string.IsNullOrWhiteSpace(SelectedProtocol.Text))
            {
                SelectedProtocol.IsValid = isValid = false;
                SelectedProtocol.ValidationText = "Field is required";
            }

            SelectedIcName.ClearValidation();
            if (AvailableIcName.Any() && string.IsNullOrWhiteSpace(SelectedIcName.Text))
            {
                SelectedIcName.IsValid = isValid = false;
                SelectedIcName.ValidationText = "Field is required";
            }

            ElutionRackIdInput.ClearValidation();
            // The elution rack ID is optional; only text over 255 characters fails.
            if (!string.IsNullOrWhiteSpace(ElutionRackIdInput.Text) && ElutionRackIdInput.Text.Length > 255)
            {
                ElutionRackIdInput.IsValid = isValid = false;
                ElutionRackIdInput.ValidationText = "ID is too long";
            }

            return isValid;
        }

        /// <summary>
        /// Each comma-separated ID may have up to 255 characters; "A, B" checks "A" and "B"
        /// separately.
        /// </summary>
        private bool IsIdInCorrectSize(string sampleIdToValidate)
        {
            return SplitSampleId(sampleIdToValidate).All(s => s.Length <= 255);
        }

        /// <summary>
        /// Compares each split ID only against existing entries. Repeats inside the same input pass
        /// this check and are merged by AddEntries.
        /// </summary>
        private bool IsSampleIdUnique(string sampleIdToValidate)
        {
            return SplitSampleId(sampleIdToValidate).All(s => Entries.All(e => e.SampleID != s));
        }

        /// <summary>
        /// Assigns consecutive Index values, starting at startIndexValue, to every row from
        /// collectionIndex to the end.
        /// </summary>
        private void ReIndexEntriesCollection(int collectionIndex, int startIndexValue)
        {
            for (int i = collectionIndex; i <= Entries.Count - 1; i++) Entries[i].Index = startIndexValue++;
        }

        private IEnumerable<string> SplitSampleId(string sampleIdToSplit)
        {
            // Parts are trimmed, as the entries store them, so "A, B" is checked as "A" and "B";
            // empty or blank parts are dropped, so inputs such as "A,,B" or a trailing comma do
            // not create empty IDs.
            return sampleIdToSplit
                .Split(',')
                .Select(s => s.Trim())
                .Where(s => !string.IsNullOrWhiteSpace(s));
        }

        /// <summary>
        /// Creates one entry per distinct trimmed ID; all of them share the other inputs and start
        /// as AVAILABLE. Example: "S1, S2, S1" on an empty list gives S1 with Index 1 and S2 with
        /// Index 2.
        /// </summary>
        private void AddEntries()
        {
            foreach (string sampleId in SplitSampleId(SampleIdInput.Text!).Distinct())
            {
                WorklistEntry entry = new()
                {
                    SampleID = sampleId.Trim(),
                    Protocol = SelectedProtocol.Text!,
                    ICName = SelectedIcName.Text!,
                    ElutionVolume = SelectedElutionVolume.Text == null ? null : int.Parse(SelectedElutionVolume.Text),
                    ElutionRackID = ElutionRackIdInput.Text!,
                    ElutionLabwareType = SelectedElutionLabware.Text!,
                    SampleTubeType = SelectedSampleLabware.Text!,
                    Status = "AVAILABLE",
                    Index = Entries.Count + 1
                };
                Entries.Add(entry);
            }
        }

        /// <summary>
        /// Writes the whole list with a fresh UTC creation time. On success it updates the store
        /// and shows a notification. It returns false only when the service returns null.
        /// </summary>
        private bool SaveWorklistToFileAndUpdateWorklist()
        {
            // With no entries nothing is written and no notification is shown; that is no failure.
            if (!Entries.Any()) return true;

            DateTime currentDateTimeUtc = DateTime.UtcNow;
            Worklist worklist = new()
            {
                Entries = Entries.ToList(),
                CreationDate = currentDateTimeUtc
            };

            // The first save builds the name from the UTC time as yyyyMMdd_HHmmss. The name is
            // kept even if that save fails, so a retry uses the same name.
            if (string.IsNullOrWhiteSpace(_worklistFileName))
            {
                _worklistFileName = $"Worklist_{currentDateTimeUtc:yyyyMMdd}_{currentDateTimeUtc:HHmmss}.json";
                var updatedWorklistFileInfo = _creationService.SaveWorklistToFile(worklist, _worklistFileName);

                if (updatedWorklistFileInfo != null)
                {
                    _worklistCollection.AddOrUpdate(updatedWorklistFileInfo);
                    _notificationService.ShowNotification(NotificationType.Info, "Worklist was saved",
                        $"Your worklist has been saved as: {updatedWorklistFileInfo.FileName}", 3000);
                }

                return updatedWorklistFileInfo != null;
            }
            else
            {
                // Later saves overwrite the same file and report an update instead of a new save.
                var updatedWorklistFileInfo = _creationService.SaveWorklistToFile(worklist, _worklistFileName);

                if (updatedWorklistFileInfo != null)
                {
                    _worklistCollection.AddOrUpdate(updatedWorklistFileInfo);
                    _notificationService.ShowNotification(NotificationType.Info, "Worklist was updated",
                        $"Your worklist has been updated: {updatedWorklistFileInfo.FileName}", 3000);
                }

                return updatedWorklistFileInfo != null;
            }
        }

        /// <summary>
        /// Each time the page shows, resets editing and refills the pickers, unless the base's
        /// IsPopupNotDisplayed is false. Entries and inputs are kept.
        /// </summary>
        public void OnPageAppears()
        {
            // Save is turned off for an empty list; a non-empty list keeps its current state.
            if (!Entries.Any()) IsSaveButtonEnable = false;

            if (IsPopupNotDisplayed)
            {
                IsNotEditing = true;
                ReloadInputData();
                ClearInputValidations();
                ClearEditedValidations();
            }
        }

        /// <summary>
        /// Loads only protocols and labware; IC names and volumes follow from the protocol and IC
        /// choices.
        /// </summary>
        public void ReloadInputData()
        {
            BindProtocolsToPicker();
            BindSampleLabwareTypeToPicker();
        }

        /// <summary>
        /// Resets the page for the next list: it forgets the file name, drops every entry, and
        /// clears inputs, edit values and messages. _changesNotSaved is not reset here, but with
        /// Entries empty, saving stays off and leaving does not warn.
        /// </summary>
        public void CleanOnLeavePage()
        {
            _worklistFileName = null;
            Entries.Clear();
            CleanInputs();
            ClearEditedInputs();
            ClearInputValidations();
            ClearEditedValidations();
        }

        private void CleanInputs()
        {
            SampleIdInput.ClearInput();
            SelectedProtocol.ClearInput();
            SelectedIcName.ClearInput();
            SelectedElutionLabware.ClearInput();
            SelectedElutionVolume.ClearInput();
            SelectedSampleLabware.ClearInput();
            ElutionRackIdInput.ClearInput();
        }

        /// <summary>
        /// Setting ProtocolEdited and IcNameEdited to null also runs their setters, which rebind
        /// the IC names and volumes.
        /// </summary>
        private void ClearEditedInputs()
        {
            SampleIdEdited = null!;
            ProtocolEdited = null;
            IcNameEdited = null;
            SampleTubeTypeEdited = null;
            ElutionVolumeEdited = null;
            ElutionLabwareTypeEdited = null;
            ElutionRackIdEdited = null;
        }

        /// <summary>
        /// Marks the three edited fields valid and removes their messages.
        /// </summary>
        private void ClearEditedValidations()
        {
            IcNameEditedIsValid = true;
            IcNameEditedValidation = null!;
            ProtocolEditedIsValid = true;
            ProtocolEditedValidation = null!;
            SampleIdEditedIsValid = true;
            SampleIdEditedValidation = null!;
        }

        private void ClearInputValidations()
        {
            SampleIdInput.ClearValidation();
            SelectedProtocol.ClearValidation();
            SelectedIcName.ClearValidation();
            ElutionRackIdInput.ClearValidation();
        }
    }
}
