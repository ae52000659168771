// FormConfigLog: the import log screen's form, which FormConfigLogManager shows; in no part, written from its manager's
// callers (the affair screen's CAM 3D check, the Import folder's Import/LinkManagerCam), which name only its type; a dialog (the affair screen shows it with ShowDialog).
namespace Jalvavel.Forms.Plm.Import
{
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public class FormConfigLog : global::Jalvavel.Forms.FormBaseDialog
    {
    }
}
