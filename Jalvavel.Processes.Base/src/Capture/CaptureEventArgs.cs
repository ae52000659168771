/*
 * Immutable event data reporting percentage progress for an item identified by PreId and PreNam.
 */
namespace Jalvavel.Processes.Base.Capture
{
    public class CaptureEventArgs
    {
        public CaptureEventArgs(int preId, string preNam, int progressPercent)
        {
            PreId = preId;
            PreNam = preNam;
            ProgressPercent = progressPercent;
        }

        public int PreId { get; }
        public string PreNam { get; }
        public int ProgressPercent { get; }
    }
}
