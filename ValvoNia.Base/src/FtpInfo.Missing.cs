using System;

namespace ValvoNia.Base;

public partial class FtpInfo
{
    public static FtpInfo LoadForCrystalDownloader()
    {
        throw new NotSupportedException("FtpInfo.LoadForCrystalDownloader: its body did not come with the commit");
    }
}
