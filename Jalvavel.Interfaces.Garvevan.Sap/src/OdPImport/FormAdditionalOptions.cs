/*
 * Windows Forms dialog whose layout, a date panel and a project panel, is built entirely by
 * InitializeComponent.
 */
using System.Windows.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Garvevan.Sap.OdPImport
{
    public partial class FormAdditionalOptions : FormBaseImportOptions
    {
        public FormAdditionalOptions()
        {
            InitializeComponent();
        }
    }
}
