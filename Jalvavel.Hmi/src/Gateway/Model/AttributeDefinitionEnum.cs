namespace Jalvavel.Hmi.Gateway.Model
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen.
    /// <summary>
    /// Which attribute of a tool a ToolAttribute holds.
    /// </summary>
    public enum AttributeDefinitionEnum
    {
        Disabled,
        NominalDiameter,
        RealDiameter,
        MinHoleDiameter,
        MaxHoleDiameter,
        ToolLength,
        ToolWidth,
        StartPosition,
        EndPosition,
        CuttingSpeed,
        GrindingAngle,
        KerfDiameter,
        PreHeatTime,
        ToolHolderCode,
    }
}
