// AgiTransfer: the AGI transfer of a plate to another workstation, in no part; written from its caller (the plate nesting
// manager's AGIProcess, .AGIProcess): it holds the source and destination workstations, the material's display name and the plates
// (their GUIDs mapped to their plate root names) that UpdateWsAgi takes.
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class AgiTransfer
    {
        private readonly string barPrefix;

        public AgiTransfer(string barPrefix, string mdName, int srcWsId, string srcWsName, int dstWsId, string dstWsName, Dictionary<string, string> listPlateId)
        {
            this.barPrefix = barPrefix;
            MDName = mdName;
            SrcWsId = srcWsId;
            SrcWsName = srcWsName;
            DstWsId = dstWsId;
            DstWsName = dstWsName;
            ListPlateId = listPlateId;
        }

        public string MDName { get; }
        public int SrcWsId { get; }
        public string SrcWsName { get; }
        public int DstWsId { get; }
        public string DstWsName { get; }
        public Dictionary<string, string> ListPlateId { get; }
    }
}
