using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;

namespace Jalvavel.WorkshopAssistant.Forms;

internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>,
	IWorkstationSwitch
{
}
