// Grid column names of another data layout that 053's transmittal management screen (FormTransmittalManagementManager) reads from this factory; written from those callers: no query or table of this tree gives these columns, so each read throws.
using System;

namespace NormeLin.Plm.Transmittal
{
    public static partial class Transmittal_Factory
    {
        public static string OUT_CNT_NUM => throw new NotSupportedException("Transmittal_Factory.OUT_CNT_NUM: no query of this tree gives the column");
        public static string OUT_CNT_ID => throw new NotSupportedException("Transmittal_Factory.OUT_CNT_ID: no query of this tree gives the column");
        public static string CNT_ID => throw new NotSupportedException("Transmittal_Factory.CNT_ID: no query of this tree gives the column");
        public static string VAL_DAT => throw new NotSupportedException("Transmittal_Factory.VAL_DAT: no query of this tree gives the column");
        public static string TTL_REV_DAT => throw new NotSupportedException("Transmittal_Factory.TTL_REV_DAT: no query of this tree gives the column");
        public static string TTL_REC_DAT_TIM => throw new NotSupportedException("Transmittal_Factory.TTL_REC_DAT_TIM: no query of this tree gives the column");
        public static string TTL_TC_RETURN_DATE => throw new NotSupportedException("Transmittal_Factory.TTL_TC_RETURN_DATE: no query of this tree gives the column");
    }
}
