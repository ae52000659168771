/*
 * Standard keyed editing form, looked up by company, that hosts the rotation priority control for
 * a company's settings.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.ProjectManager.RotationChecking;

namespace Jalvavel.Forms.Plm.ProjectManager.RotationChecking
{
    [DesignTimeVisible(false)]
    public partial class FormTypeRotationPriority : FormStandard
    {
        public FormTypeRotationPriority()
        {
            InitializeComponent();
        }
    }
}
