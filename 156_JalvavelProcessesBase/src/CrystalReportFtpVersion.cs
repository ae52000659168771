using System.ComponentModel;

namespace Jalvavel.Processes.Base;

/// <summary>
/// Report runtime version used when fetching reports over FTP; the description holds the folder
/// name.
/// </summary>
public enum CrystalReportFtpVersion
{
    [Description("PRIROBEX")] PRIROBEX,
    [Description("13_0_32")] V13032
}
