using System;
using System.Data.Common;

namespace NormeLin.Base.Filter
{
    public static partial class FilterData
    {
        private static DbDataReader GetGrpFabDataReader(int cpyId = 0)
        {
            throw new NotSupportedException("FilterData.GetGrpFabDataReader: its body did not come with the commit");
        }

        private static DbDataReader GetJobDataReader(int cpyId = 0)
        {
            throw new NotSupportedException("FilterData.GetJobDataReader: its body did not come with the commit");
        }

        private static DbDataReader GetMaterialDataReader()
        {
            throw new NotSupportedException("FilterData.GetMaterialDataReader: its body did not come with the commit");
        }

        private static DbDataReader GetPartDataReader(int cpyId = 0)
        {
            throw new NotSupportedException("FilterData.GetPartDataReader: its body did not come with the commit");
        }

        private static DbDataReader GetContractDataReader(int cpyId = 0)
        {
            throw new NotSupportedException("FilterData.GetContractDataReader: its body did not come with the commit");
        }
    }
}
