/*
 * Options dialog with a division field, a workstation-center grid and an SAP connection tab.
 */
using System.Windows.Forms;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Garvevan.Sap.Controls;


namespace Jalvavel.Interfaces.Garvevan.Sap.FabJobExport
{
    public partial class FormExportOptions : FormBaseOptions
    {
        /// <summary>
        /// Both binding sources start typed but empty until given data.
        /// </summary>
        public FormExportOptions() => InitializeComponent();
    }
}
