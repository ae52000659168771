// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
using System;

namespace CrystalDecisions.Shared
{
    [Flags]
    public enum ParameterFieldUsage2
    {
        NotInUse = 0,
        InUse = 1,
        IsLinked = 2,
        DataFetching = 4,
        ShowOnPanel = 8,
        EditableOnPanel = 16
    }
}
