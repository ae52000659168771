using System;

namespace ValvoNia.Base;

public partial class FtpUpdateInfo
{
    public static IFtpUpdateInfo LoadForCustomerFtp()
    {
        throw new NotSupportedException("FtpUpdateInfo.LoadForCustomerFtp: its body did not come with the commit");
    }
}
