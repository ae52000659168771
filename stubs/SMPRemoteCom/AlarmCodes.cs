// Stand-in for SMPRemoteCom.AlarmCodes of the SMPRemoteCom library (not served by any registry): the alarm block of a
// Cutlite machine's status. Only the members 082's CutliteSupervisorReader reads; the library fills them, so here they
// keep their defaults (no valid alarm data). AlarmCN's type is chosen (the reader casts it to int).
namespace SMPRemoteCom
{
    public class AlarmCodes
    {
        public bool DataValid { get; private set; }
        public uint AlarmCN { get; private set; }
    }
}
