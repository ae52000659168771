/*
 * Builds the event-editing dialog's name, date, time and recurrence controls from its designer
 * layout.
 */
namespace Jalvavel.Forms.Plm.WorkResource
{
    public partial class FormEditResourceEvent : FormBase
    {
        public FormEditResourceEvent()
        {
            // Must run before any access to the control fields.
            InitializeComponent();
        }
    }
}
