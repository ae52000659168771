// WsPlateGap_Row: another version's column (a workstation material gap's priority) that 053's plate nesting manager
// (.CreateDockControls) orders the bar material choices by, written from that caller: no query or table of this version gives it, so reading
// it throws.
namespace NormeLin.Plm.WsPlateGap
{
    public partial class WsPlateGap_Row
    {
        public object WSMG_PRIORITY => throw new System.NotSupportedException("column in no part");
    }
}
