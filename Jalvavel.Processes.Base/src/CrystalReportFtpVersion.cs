using System.ComponentModel;

namespace Jalvavel.Processes.Base;

/// <summary>
/// Report runtime version used when fetching reports over FTP; the description holds the folder
/// name.
/// </summary>
public enum CrystalReportFtpVersion
{
    [Description("PRIROBEX")] PRIROBEX,
    [Description("13_0_32")] V13032,
    // of another version: GetCRRedistFileSize knows the sizes of the 13.0.30 runtime
    [Description("13_0_30")] V13030
}
