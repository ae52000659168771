using System;

namespace NormeLin.Plm.Properties
{
    /// <summary>
    /// SQL and message texts of the plate offcut factories (PlateOffcut_Factory). The resource did not come with the commit: reading a
    /// text throws.
    /// </summary>
    internal static partial class Resources
    {
        internal static string MachiningExport_GetMefIdUsedOffcuts => throw new NotSupportedException("Resources.MachiningExport_GetMefIdUsedOffcuts: its body did not come with the commit");
        internal static string NestbarDeleteOffcutNotProduced => throw new NotSupportedException("Resources.NestbarDeleteOffcutNotProduced: its body did not come with the commit");
        internal static string NestbarUpdateOffcutProduced => throw new NotSupportedException("Resources.NestbarUpdateOffcutProduced: its body did not come with the commit");
        internal static string NestbarUsingPlateOffcutFromBarId => throw new NotSupportedException("Resources.NestbarUsingPlateOffcutFromBarId: its body did not come with the commit");
        internal static string PARM_OFFCUTS_REUSABLE => throw new NotSupportedException("Resources.PARM_OFFCUTS_REUSABLE: its body did not come with the commit");
        internal static string LM_DprOffcutInformationError => throw new NotSupportedException("Resources.LM_DprOffcutInformationError: its body did not come with the commit");
        internal static string EssaiSql => throw new NotSupportedException("Resources.EssaiSql: its body did not come with the commit");
        internal static string GetStockRemnantForMatProIdBatch => throw new NotSupportedException("Resources.GetStockRemnantForMatProIdBatch: its body did not come with the commit");
    }
}
