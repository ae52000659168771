using System;

namespace NormeLin.Plm.FabjobPi
{
    /// <summary>
    /// Table and query names of the FABJOB_PI factory (another version's class that no part holds). Those that the factory hands to
    /// GetSPAll, GetSPById, DeleteAll and GetRowCount are the table; the SELECT texts it extends with a WHERE did not come with the
    /// commit: reading one throws.
    /// </summary>
    internal static class Sps
    {
        public const string FabJobPi__FabJobPi_List = FabjobPi_Table.Description.Name;
        public const string FabJobPi__FabJobPi_GetById = FabjobPi_Table.Description.Name;
        public const string FabJobPi__FabJobPi_SetAll = FabjobPi_Table.Description.Name;
        public const string FabJobPi__FabJobPi_DeleteAll = FabjobPi_Table.Description.Name;
        public const string FabJobPi__Get_FabJobPi = FabjobPi_Table.Description.Name;
        public static string FabJobPi__FabJobPi_GetByMefId => throw new NotSupportedException("Sps.FabJobPi__FabJobPi_GetByMefId: its body did not come with the commit");
        public static string FabJobPi__FabJobPi_GetByMefIdAndType => throw new NotSupportedException("Sps.FabJobPi__FabJobPi_GetByMefIdAndType: its body did not come with the commit");
        public static string FabJobPi__FabJobPi_GetByMefIds => throw new NotSupportedException("Sps.FabJobPi__FabJobPi_GetByMefIds: its body did not come with the commit");
    }
}
