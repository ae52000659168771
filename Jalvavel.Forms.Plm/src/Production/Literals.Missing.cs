// Written from its callers, the send-to-production screen (FormSendToProduction*): another build's column, index and parameter names (part tools, hole parameter sets, nest items, workstation parameters).
// No part holds the class; each member throws.
namespace Jalvavel.Forms.Plm.Production
{
    internal static class Literals
    {
        internal static string PrtTolId => throw new System.NotSupportedException("Literals.PrtTolId: no table or parameter of this tree shows the name");
        internal static string MaCnfId => throw new System.NotSupportedException("Literals.MaCnfId: no table or parameter of this tree shows the name");
        internal static string CncItemNo => throw new System.NotSupportedException("Literals.CncItemNo: no table or parameter of this tree shows the name");
        internal static string WsStuType => throw new System.NotSupportedException("Literals.WsStuType: no table or parameter of this tree shows the name");
        internal static string _3do => throw new System.NotSupportedException("Literals._3do: no table or parameter of this tree shows the name");
        internal static string GenMachWsGap => throw new System.NotSupportedException("Literals.GenMachWsGap: no table or parameter of this tree shows the name");
    }
}
