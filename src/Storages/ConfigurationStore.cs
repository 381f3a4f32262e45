/*
 * Holds the running load tasks for protocols, assay control sets and labware types, so consumers
 * can await them.
 */
namespace WorkListTool.Storages;

public class ConfigurationStore
{
    public Task<Models.Protocol.Protocol[]> ProtocolsAsync { get; set; }
    public Task<Models.AssayControlSet.AssayControlSet[]> AssayControlSetsAsync { get; set; }
    public Task<Models.LabwareType.LabwareType[]> LabwareTypesAsync { get; set; }
}
