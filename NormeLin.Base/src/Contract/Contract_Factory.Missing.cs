// The contract number column that 053's transmittal management screen (FormTransmittalManagementManager) reads from this factory; written from that caller: no query of this tree gives it with the transmittals, so the read throws.
using System;

namespace NormeLin.Base.Contract
{
    public static partial class Contract_Factory
    {
        public static string CNT_NUM => throw new NotSupportedException("Contract_Factory.CNT_NUM: no query of this tree gives the column");
    }
}
