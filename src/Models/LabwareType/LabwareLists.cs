namespace WorkListTool.Models.LabwareType
{
    /// <summary>
    /// Nested elements of labware definitions that nothing reads; they are mapped so the file loads.
    /// </summary>
    public class AssignedSlotsList
    {
    }

    public class ContainerPosOnRackTypeList
    {
    }

    public class ContainerPosGroupOnRackTypeList
    {
    }

    public class LiquidContainerTypeList
    {
    }

    public class TubeInsertType
    {
    }

    public class VolumeAtZ
    {
    }

    public class ApplicableTipTypes
    {
    }

    public class AllowedTipTypesForCLLD
    {
    }

    public class AspirationModes
    {
    }
}
