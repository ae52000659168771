/*
 * Dialog asking for optional remnant and bar lengths, laid out by InitializeComponent.
 */
namespace Jalvavel.WorkshopAssistant.Forms
{
    public partial class FormAskBarLengths : Jalvavel.Forms.Base.WA.FormDialog
    {
        public FormAskBarLengths()
        {
            // This relies on the inherited pnlMain, which the base constructor must already have
            // created.
            InitializeComponent();
        }
    }
}
