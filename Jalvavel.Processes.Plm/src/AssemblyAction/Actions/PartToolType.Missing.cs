// PartToolType: the machine-action (part tool) type ids of another version; the remove-welding-symbols assembly action
// hands (int)PartToolType.PartRemoveWeldingSymbols to Assembly_Factory.HasToolings. In no part; written from that caller.
// No piece shows the stored number, so reading it throws.
using System;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    internal static class PartToolType
    {
        public static int PartRemoveWeldingSymbols
        {
            get { throw new NotSupportedException("PartToolType.PartRemoveWeldingSymbols: value in no part"); }
        }
    }
}
