/*
 * Edits an ImportOptions object in a FormImportOptions dialog. The constructor binds the options
 * to the form and fills the format list from GarraNixImportFileFormat. A handler copies the chosen
 * format back, and Accept refuses while a non-blank backup path fails validation.
 */
namespace Jalvavel.Interfaces.GarraNix.JobImport {
  using System;
  using ValvoNia.Base;
  using ValvoNia.Base.Enums;
  using Jalvavel.Forms.Data.Link;
  using DevComponents.DotNetBar.Controls;
  using ElnoRa;
  using System.Windows.Forms;

  public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions> {
    private ImportOptions importOptions;
    public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly) {
      this.importOptions = options;
      this.Form.bsOptions.DataSource = importOptions;
      this.Form.cbFormat.DataSource = typeof(GarraNixImportFileFormat).GetEnumValues();
      // Attached before the initial selection, so any change raised by setting SelectedItem
      // already writes the format back.
      this.Form.cbFormat.SelectedIndexChanged += this.CbFormatSelectedIndexChanged;
      this.Form.cbFormat.SelectedItem = importOptions.Format;
      this.Form.upImportUnit.Enabled = !Param.UniteDefaut;
      this.Form.tsPrincipal.SelectedTab = this.Form.tiBar;
    }

    private void CbFormatSelectedIndexChanged(object sender, EventArgs e) {
      ComboBoxEx comboBox = (ComboBoxEx)sender;
      // Null or non-format items leave Format unchanged.
      if (comboBox.SelectedItem != null) {
        if (comboBox.SelectedItem is GarraNixImportFileFormat) {
          this.importOptions.Format = (GarraNixImportFileFormat)comboBox.SelectedItem;
        }
      }
    }

    protected override void Accept() {
      this.form.tbBackupPath.Validate();
      // A blank backup path skips the error check, so an empty path never blocks acceptance.
      if (!string.IsNullOrWhiteSpace(this.Form.tbBackupPath.Text)) {
        if (this.form.tbBackupPath.HasError()) {
          // Shows the backup tab so the error is visible; returning skips base.Accept.
          this.Form.tsPrincipal.SelectedTab = this.form.tiBackup;
          return;
        }
      }
      base.Accept();
    }

    protected override void HandleEvents() {
      base.HandleEvents();
    }

    protected override void UnhandleEvents() {
      base.UnhandleEvents();
    }
  }
}
