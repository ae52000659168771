/*
 * A form whose designer setup binds a grid to a macro details binding source and adds a
 * workstation-change menu.
 */
namespace Jalvavel.Forms.Plm.ProjectManager
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormMacro : Jalvavel.Forms.Data.FormStandard
    {
        public FormMacro()
        {
            // Creates the grid, menu and binding source, so it must run before they are used.
            InitializeComponent();
        }
    }
}
