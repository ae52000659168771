// FormFeedbackMain: the five buttons of another version that its manager (FormFeedbackMainManager.Load) enables by the
// modification right and that its designer does not hold (XML connections, XML missing booking, MRP explosion parameters,
// scheduling block, missing booking screen); written from the manager: made, unplaced, as nothing shows their place or work.
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.Feedback
{
    public partial class FormFeedbackMain
    {
        internal ButtonItem btnXmlConnections = new ButtonItem { Name = "btnXmlConnections" };
        internal ButtonItem btnXmlMissingBooking = new ButtonItem { Name = "btnXmlMissingBooking" };
        internal ButtonItem btnEditMrpExplosionParams = new ButtonItem { Name = "btnEditMrpExplosionParams" };
        internal ButtonItem btnEditSchedulingBlock = new ButtonItem { Name = "btnEditSchedulingBlock" };
        internal ButtonItem btnScreenMissingBooking = new ButtonItem { Name = "btnScreenMissingBooking" };
    }
}
