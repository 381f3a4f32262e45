/*
 * One worklist row, serialised with Newtonsoft.Json under the names in its JsonProperty
 * attributes, while Index, IsOdd and IsEditMode stay out of the JSON as display state.
 * Deserialisation fails when a JsonRequired field is absent. StringLength attributes give the 1 to
 * 255 character rules a validator can check.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using WorkListTool.ViewModels.Bases;

namespace WorkListTool.ViewModels.Items;

public class WorklistEntry : BaseItem
{
    private string _elutionLabwareType;
    private string _elutionRackId;
    private int? _elutionVolume;
    private string _icName;
    private int _index;
    private bool _isEditMode;
    private string _protocol;
    private string _sampleId;
    private string _sampleTubeType;

    [JsonIgnore]
    public int Index
    {
        get => _index;
        set
        {
            // IsOdd is derived from Index, so it is announced again only when Index really
            // changed; for example, moving from 2 to 3 flips IsOdd to true.
            if (SetProperty(ref _index, value))
                OnPropertyChanged(nameof(IsOdd));
        }
    }

    [JsonIgnore]
    public bool IsOdd => Index % 2 != 0;

    [JsonProperty("sampleID")]
    [JsonRequired]
    [StringLength(255, MinimumLength = 1)]
    public string SampleID
    {
        get => _sampleId;
        set => SetProperty(ref _sampleId, value);
    }

    [JsonProperty("protocol")]
    [JsonRequired]
    [StringLength(255, MinimumLength = 1)]
    public string Protocol
    {
        get => _protocol;
        set => SetProperty(ref _protocol, value);
    }

    [JsonProperty("ICName")]
    [StringLength(255, MinimumLength = 1)]
    public string ICName
    {
        get => _icName;
        set => SetProperty(ref _icName, value);
    }

    [JsonProperty("sampleTubeType")]
    [StringLength(255, MinimumLength = 1)]
    public string SampleTubeType
    {
        get => _sampleTubeType;
        set => SetProperty(ref _sampleTubeType, value);
    }

    [JsonProperty("elutionRackID")]
    [StringLength(255, MinimumLength = 1)]
    public string ElutionRackID
    {
        get => _elutionRackId;
        set => SetProperty(ref _elutionRackId, value);
    }

    [JsonProperty("elutionVolume")]
    public int? ElutionVolume
    {
        get => _elutionVolume;
        set => SetProperty(ref _elutionVolume, value);
    }

    [JsonProperty("elutionLabwareType")]
    [StringLength(255, MinimumLength = 1)]
    public string ElutionLabwareType
    {
        get => _elutionLabwareType;
        set => SetProperty(ref _elutionLabwareType, value);
    }

    [JsonProperty("status")]
    [JsonRequired]
    public string Status { get; set; }

    [JsonIgnore]
    public bool IsEditMode
    {
        get => _isEditMode;
        set => SetProperty(ref _isEditMode, value);
    }

    /// <summary>
    /// Announces every property at once, which also covers Status.
    /// </summary>
    public void Refresh() => OnPropertyChanged(string.Empty);
}
