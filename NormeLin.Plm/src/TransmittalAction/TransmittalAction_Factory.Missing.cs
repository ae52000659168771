// Grid column names of another data layout that 053's transmittal details grid builder (FormTransmittalManagementManager.AddTransmittalDetailColumns) reads from this factory; written from those callers: no query or table of this tree gives these columns, so each read throws.
using System;

namespace NormeLin.Plm.TransmittalAction
{
    public static partial class TransmittalAction_Factory
    {
        public static string TAC_NUM => throw new NotSupportedException("TransmittalAction_Factory.TAC_NUM: no query of this tree gives the column");
        public static string DOC_COP_NBR => throw new NotSupportedException("TransmittalAction_Factory.DOC_COP_NBR: no query of this tree gives the column");
        public static string DOC_ADV_SCH_DAT => throw new NotSupportedException("TransmittalAction_Factory.DOC_ADV_SCH_DAT: no query of this tree gives the column");
        public static string IS_REP_REQ => throw new NotSupportedException("TransmittalAction_Factory.IS_REP_REQ: no query of this tree gives the column");
        public static string TAC_TPL_NAM => throw new NotSupportedException("TransmittalAction_Factory.TAC_TPL_NAM: no query of this tree gives the column");
        public static string TAC_STA_TXT => throw new NotSupportedException("TransmittalAction_Factory.TAC_STA_TXT: no query of this tree gives the column");
        public static string DOC_ADV_ACT_DAT => throw new NotSupportedException("TransmittalAction_Factory.DOC_ADV_ACT_DAT: no query of this tree gives the column");
        public static string DOC_ISS_ACT_DAT => throw new NotSupportedException("TransmittalAction_Factory.DOC_ISS_ACT_DAT: no query of this tree gives the column");
    }
}
