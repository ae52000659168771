/*
 * Form whose whole client area is filled by a docked customer FTP user control.
 */
using System.Windows.Forms;
namespace Jalvavel.Forms
{
    public partial class FormCustomerFTP : FormBase
    {
        public FormCustomerFTP()
        {
            InitializeComponent();
        }
    }
}
