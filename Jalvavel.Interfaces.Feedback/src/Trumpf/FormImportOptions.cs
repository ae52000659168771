/*
 * Options dialog whose controls, built in InitializeComponent, bind to an import options object
 * through bsOptions.
 */
using Jalvavel.Forms.Data.Link;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Feedback.Trumpf
{
    public partial class FormImportOptions : FormBaseImportOptions
    {
        public FormImportOptions()
        {
            InitializeComponent();
        }
    }
}
