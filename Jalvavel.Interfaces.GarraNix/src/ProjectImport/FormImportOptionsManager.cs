/*
 * Binds an ImportOptions object to the import options form and writes the form's format choice
 * back into it. The constructor points the binding source at the options. It subscribes the format
 * handler before setting the selected item, so the initial selection already goes through the
 * handler. Accept keeps the dialog open while a non-blank backup path is flagged as invalid.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Collections;
using SP = ValvoNia.Base;
using ValvoNia.Base.Tools;
using ElnoRa;
using DevComponents.DotNetBar ;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Collections.Base;
using Integration = NormeLin.Integration;

namespace Jalvavel.Interfaces.GarraNix.ProjectImport
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        private ImportOptions importOptions;

        #region Init

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            importOptions = options;
            this.Form.bsOptions.DataSource = importOptions;

            this.Form.cbFormat.SelectedIndexChanged += CbFormatSelectedIndexChanged;
            this.Form.cbFormat.SelectedItem = importOptions.Format;
            // When SP.Param.UniteDefaut is true the unit is locked here, and Import.SetOptions and
            // DeserializeOptions also overwrite Unit with the global unit.
            this.Form.upImportUnit.Enabled = !SP.Param.UniteDefaut;

            this.form.tsPrincipal.SelectedTab = this.form.tiGeneral;
        }
        #endregion

        /// <summary>
        /// The sender arrives in the parameter named e. A null selection or an item that is not the
        /// enum leaves Format unchanged.
        /// </summary>
        void CbFormatSelectedIndexChanged(object e, EventArgs s)
        {
            ComboBoxEx cb = (ComboBoxEx)e;

            if (cb.SelectedItem != null)
            {
                if (cb.SelectedItem is SP.Enums.GarraNixImportFileFormat)
                {
                    importOptions.Format = (SP.Enums.GarraNixImportFileFormat)cb.SelectedItem;
                }
            }
        }

        #region validation
        /// <summary>
        /// A blank path passes even if flagged. A non-blank flagged path switches to the backup tab
        /// and skips base.Accept, so the dialog stays open.
        /// </summary>
        protected override void Accept()
        {
            this.form.tbBackupPath.Validate();

            if (!string.IsNullOrWhiteSpace(this.form.tbBackupPath.Text) && this.form.tbBackupPath.HasError())
            {
                this.Form.tsPrincipal.SelectedTab = this.form.tiBackup;
            }
            else
            {
                base.Accept();
            }
        }
        #endregion

        #region Events
        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }
        #endregion
    }
}
