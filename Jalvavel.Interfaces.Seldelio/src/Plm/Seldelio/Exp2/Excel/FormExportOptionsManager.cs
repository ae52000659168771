/*
 * Connects one ExportOptions instance to the base manager's form. The constructor binds the
 * options object and fills the format combo with every InterfaceFileFormat value. It then shows
 * the stored format. After that, changing the selection writes Format back and enables the
 * separator box only for CSV.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Xls;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Seldelio.Exp2.Excel
{
  public class FormExportOptionsManager :
    Forms.Data.Link.FormBaseOptionsManager<FormExportOptions>
  {
    Excel.ExportOptions exportOptions;
    public FormExportOptionsManager(Excel.ExportOptions options, bool isReadOnly) :
        base(isReadOnly)
    {
      exportOptions = options;
      #region UI
      form.bsOptions.DataSource = exportOptions;
      form.cbFormat.DataSource = Enum.GetValues(typeof(InterfaceFileFormat));
      // The handler is attached before the stored format is selected. When that selection changes
      // the index, it writes Format back and sets the separator box's enabled state to match.
      form.cbFormat.SelectedIndexChanged += new EventHandler(this.CbFormatSelectedIndexChanged);
      form.cbFormat.SelectedItem = exportOptions.Format;
      // The unit picker can be edited only when Param.UniteDefaut is false.
      form.upImportUnit.Enabled = !ValvoNia.Base.Param.UniteDefaut;
      #endregion //UI
    }

    void CbFormatSelectedIndexChanged(object sender, EventArgs e)
    {
      DevComponents.DotNetBar.Controls.ComboBoxEx cb =
          (DevComponents.DotNetBar.Controls.ComboBoxEx)sender;
      // A null selection, or an item that is not an InterfaceFileFormat, leaves both the options
      // and the separator box unchanged.
      if (cb.SelectedItem != null)
        if (cb.SelectedItem is InterfaceFileFormat)
        {
          exportOptions.Format = ((InterfaceFileFormat)cb.SelectedItem);
          form.tbCSVSeparator.Enabled =
              (InterfaceFileFormat)cb.SelectedItem == InterfaceFileFormat.CSV;
        }
    }
  }
}
