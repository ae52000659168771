using System;

namespace NormeLin.Plm.Properties
{
    /// <summary>
    /// SQL texts of the manufacturing-group factory (GrpFab_Factory). The resource did not come with the commit: reading a text throws.
    /// </summary>
    internal static partial class Resources
    {
        internal static string sqlRequeteGrpFabByName => throw new NotSupportedException("Resources.sqlRequeteGrpFabByName: its body did not come with the commit");
        internal static string sqlRequeteGrpFabOrderby => throw new NotSupportedException("Resources.sqlRequeteGrpFabOrderby: its body did not come with the commit");
        internal static string sqlGetReaderGrpFab => throw new NotSupportedException("Resources.sqlGetReaderGrpFab: its body did not come with the commit");
        internal static string sqlRequeteUpdateAllWsGrpFabForCompany => throw new NotSupportedException("Resources.sqlRequeteUpdateAllWsGrpFabForCompany: its body did not come with the commit");
    }
}
