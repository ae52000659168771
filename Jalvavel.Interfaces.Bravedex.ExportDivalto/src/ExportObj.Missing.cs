using System;

namespace Jalvavel.Interfaces.Bravedex.ExportDivalto
{
    // The constants ExportObj reads (the machine it splits the bars by, the export file's data codes and header, the columns of the
    // data-passing query) did not come with the commit, and nothing in the tree shows their values.
    internal static class MachineName
    {
        internal static string HDX => throw new NotSupportedException("MachineName.HDX: its value did not come with the commit");
    }

    internal static class DataEtEnum
    {
        internal static string DATA_CODE_CAT => throw new NotSupportedException("DataEtEnum.DATA_CODE_CAT: its value did not come with the commit");
        internal static string DATA_CODE_USINAGE => throw new NotSupportedException("DataEtEnum.DATA_CODE_USINAGE: its value did not come with the commit");
        internal static string DATA_CODE_TIME_TRACKING => throw new NotSupportedException("DataEtEnum.DATA_CODE_TIME_TRACKING: its value did not come with the commit");
        internal static string DATA_ADD => throw new NotSupportedException("DataEtEnum.DATA_ADD: its value did not come with the commit");

        internal static string GetHeader() => throw new NotSupportedException("DataEtEnum.GetHeader: the export file's header did not come with the commit");
    }

    internal static class DataSqlDataEtEnum
    {
        internal static Column Col_Section => throw new NotSupportedException("DataSqlDataEtEnum.Col_Section: its column name did not come with the commit");
        internal static Column Col_StartTime => throw new NotSupportedException("DataSqlDataEtEnum.Col_StartTime: its column name did not come with the commit");
        internal static Column Col_Duration => throw new NotSupportedException("DataSqlDataEtEnum.Col_Duration: its column name did not come with the commit");
        internal static Column Col_Contract => throw new NotSupportedException("DataSqlDataEtEnum.Col_Contract: its column name did not come with the commit");
        internal static Column Col_lib_contrat => throw new NotSupportedException("DataSqlDataEtEnum.Col_lib_contrat: its column name did not come with the commit");
        internal static Column Col_EmpRegNum => throw new NotSupportedException("DataSqlDataEtEnum.Col_EmpRegNum: its column name did not come with the commit");
        internal static Column Col_EmpId => throw new NotSupportedException("DataSqlDataEtEnum.Col_EmpId: its column name did not come with the commit");
        internal static string Sec1Value => throw new NotSupportedException("DataSqlDataEtEnum.Sec1Value: its value did not come with the commit");

        /// <summary>A column of the data-passing query; Get gives its name.</summary>
        internal sealed class Column
        {
            internal string Get { get; }
        }
    }
}
