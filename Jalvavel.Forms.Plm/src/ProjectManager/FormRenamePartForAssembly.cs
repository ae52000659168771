/*
 * Borderless dialog that asks for a name of up to 31 uppercase characters.
 */
namespace Jalvavel.Forms.Plm.ProjectManager
{
    public partial class FormRenamePartForAssembly : FormBaseDialogNoBorder
    {
        public FormRenamePartForAssembly()
        {
            // Must run first: it creates the name box, label and OK/Cancel buttons.
            InitializeComponent();
        }
    }
}
