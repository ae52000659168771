/*
 * Binds an ExportOptions instance to the options form, so bound controls edit that object
 * directly. The constructor sets up the binding source and the format list, and it hides the unit
 * control. The format combo handler stores the chosen format and enables the CSV separator box
 * only for CSV. HandleEvents and UnhandleEvents attach and detach that handler along with the base
 * class's own events.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;
using ValvoNia.Base;
using ValvoNia.Base.Xls;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb3.Excel.Export
{
    public sealed class FormExportOptionsManager : FormBaseFeedbackExportOptionsManager<FormExportOptions>
    {
		private ExportOptions exportOptions;
		
        public FormExportOptionsManager(ExportOptions options, bool readOnly) : base(readOnly) {
		  exportOptions = options;
          Form.bsOptions.DataSource = exportOptions;
		  Form.cbFormat.DataSource = Enum.GetValues(typeof(InterfaceFileFormat));
		  Form.cbFormat.SelectedItem = exportOptions.Format;
		  // The unit control is disabled when Param.UniteDefaut forces the unit, and it is hidden
		  // in every case.
		  Form.upImportUnit.Enabled = !Param.UniteDefaut;
		  Form.upImportUnit.Visible = false;
		}
	  
	  protected override void HandleEvents()
	  {
		  base.HandleEvents();
		  Form.cbFormat.SelectedIndexChanged += CbFormatSelectedIndexChanged;
	  }
	  
	  protected override void UnhandleEvents()
	  {
		  base.UnhandleEvents();
		  Form.cbFormat.SelectedIndexChanged -= CbFormatSelectedIndexChanged;
	  }

      private void CbFormatSelectedIndexChanged(object sender, EventArgs e)
      {
		var cb = (ComboBoxEx)sender;
        if (cb.SelectedItem != null)
			if (cb.SelectedItem is InterfaceFileFormat) {
				exportOptions.Format = (InterfaceFileFormat)cb.SelectedItem;
				form.tbCSVSeparator.Enabled = ((InterfaceFileFormat)cb.SelectedItem == InterfaceFileFormat.CSV);
			}
      }
    }
}
