/*
 * Provides the options dialog. The OK and Cancel buttons only set DialogResult, which closes the
 * form when it is shown modally. The format list is filled with every InterfaceFileFormat value.
 */
namespace Jalvavel.Interfaces.Job.Jalnevia.Exp1
{
    using System;
    using System.Windows.Forms;
    using ValvoNia.Base;
    using ValvoNia.Base.Xls;
    using ValvoNia.UI;

    public partial class FormExportOptions : SpOffice2007Form
    {
        public FormExportOptions()
        {
            InitializeComponent();
            // This is assigned after InitializeComponent because cbFormat exists only once that
            // call has created it.
            cbFormat.DataSource = Enum.GetValues(typeof(InterfaceFileFormat));
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
