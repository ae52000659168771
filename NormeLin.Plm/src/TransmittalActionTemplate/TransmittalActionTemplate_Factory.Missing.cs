// Grid column names of another data layout that 053's transmittal details grid builder (FormTransmittalManagementManager.AddTransmittalDetailColumns) reads from this factory; written from those callers: no query or table of this tree gives these columns, so each read throws.
using System;

namespace NormeLin.Plm.TransmittalActionTemplate
{
    public static partial class TransmittalActionTemplate_Factory
    {
        public static string TAC_TPL_NAM => throw new NotSupportedException("TransmittalActionTemplate_Factory.TAC_TPL_NAM: no query of this tree gives the column");
    }
}
