using System;

namespace ValvoNia.Base;

public partial class FtpUpdateInfo
{
    public static IFtpUpdateInfo LoadForCustomerFtp()
    {
        throw new NotSupportedException("FtpUpdateInfo.LoadForCustomerFtp: its body did not come with the commit");
    }

    // The update sources that Jalvavel.Forms' Updater (120) loads per product; their addresses and credentials did not come
    // with the commit.
    public static IFtpUpdateInfo LoadForTeklaUpdate()
    {
        throw new NotImplementedException("FtpUpdateInfo.LoadForTeklaUpdate: its body did not come with the commit");
    }

    public static IFtpUpdateInfo LoadForViewerUpdate()
    {
        throw new NotImplementedException("FtpUpdateInfo.LoadForViewerUpdate: its body did not come with the commit");
    }

    public static IFtpUpdateInfo LoadForStruMISUpdate()
    {
        throw new NotImplementedException("FtpUpdateInfo.LoadForStruMISUpdate: its body did not come with the commit");
    }

    public static IFtpUpdateInfo LoadForPlmUpdate()
    {
        throw new NotImplementedException("FtpUpdateInfo.LoadForPlmUpdate: its body did not come with the commit");
    }
}
