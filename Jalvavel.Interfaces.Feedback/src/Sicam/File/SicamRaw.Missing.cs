using System;

namespace Jalvavel.Interfaces.Feedback.Sicam.File
{
    // The raw file the Sicam import looks for among the chosen files and reads; neither its name nor its
    // reader came with the commit (the class's own texts and date pattern are hidden), and nothing shows its
    // layout beyond the nine fields and two time stamps a record holds.
    public partial class SicamRaw
    {
        public static String FileName => throw new NotSupportedException("SicamRaw.FileName: its value did not come with the commit");

        public static SicamRaw[] GetRawFromFile(String workstation, String filePath, String batchName) => throw new NotSupportedException("SicamRaw.GetRawFromFile: its body did not come with the commit");
    }
}
