/*
 * Drives the tooling dialog: it loads a translated list of ShortCodeTooling values into the column
 * combo and restores the last column and separator settings from SpConfiguration. Control events
 * then keep three fields in sync with the controls. On OK those fields are written back under the
 * same three attribute keys, so the next dialog opens with them. Escape, Cancel and OK all end by
 * setting the form's DialogResult, which closes a modal dialog.
 */
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public sealed class FormToolingByShortCodeManager : FormBaseDialogManager<FormToolingByShortCode>
    {
        #region Properties

        /// <summary>
        /// Holds the selected combo ID as text, for example "3". Empty means that neither the
        /// configuration nor the user has chosen a column yet.
        /// </summary>
        string columnToAdd = string.Empty;

        /// <summary>
        /// These defaults, true and "#", apply only when UseSeparatorRotationPossibility is absent
        /// from the configuration.
        /// </summary>
        bool canUseSeparator = true;

        string separator = "#";

        #endregion Properties

        #region Methods

        public FormToolingByShortCodeManager() : base()
        {
            Form.cbColumn.DisplayMember = "Text";

            Form.cbColumn.ValueMember = "ID";

            ValvoNia.Base.TradComboList<ValvoNia.Base.TradComboListItem> tradComboList = null;
            // Builds one combo entry per ShortCodeTooling value. DoTrad translates the displayed
            // texts before binding, and ID serves as the value member.
            tradComboList = ValvoNia.Base.Tools.TradComboListHelper.GetAll<NormeLin.Plm.Enums.ShortCodeTooling>();
            tradComboList.DoTrad();

            Form.cbColumn.DataSource = tradComboList;

            columnToAdd = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute("ToolingColumnToAdd", true);
            // The stored value must be integer text, because SelectedValue is matched against the
            // integer IDs. Convert.ToInt32 throws FormatException on any other non-empty text.
            if (columnToAdd != string.Empty)
            {
                Form.cbColumn.SelectedValue = Convert.ToInt32(this.columnToAdd);
            }

            string useSeparator = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute("UseSeparatorRotationPossibility", true);
            // The flag and the separator are read together, only when the flag is stored. "1"
            // enables the separator; any other value, such as "0", disables it.
            if (useSeparator != string.Empty)
            {
                canUseSeparator = useSeparator == "1";

                separator = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute("RotationPossibilitySeparator", true);
            }

            Form.chbSeparator.Checked = canUseSeparator;
            Form.tbSeparator.Text = separator;
            Form.tbSeparator.Enabled = canUseSeparator;
        }

        #endregion Methods

        #region Control's event

        /// <summary>
        /// Every handler attached here is removed in UnhandleEvents, so the two lists must stay
        /// paired.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.KeyDown += Form_KeyDown;
            this.Form.btnOk.Click += Form_Ok_Click;
            this.Form.btnCancel.Click += Form_Cancel_Click;
            this.Form.Shown += Form_Shown;

            this.Form.chbSeparator.CheckValueChanged += chbSeparator_Changed;
            this.Form.cbColumn.SelectedValueChanged += cbColumn_SelectedValueChanged;
            this.Form.tbSeparator.TextChanged += tbSeparator_TextChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.KeyDown -= Form_KeyDown;
            this.Form.btnOk.Click -= Form_Ok_Click;
            this.Form.btnCancel.Click -= Form_Cancel_Click;
            this.Form.Shown -= Form_Shown;

            this.Form.chbSeparator.CheckValueChanged -= chbSeparator_Changed;
            this.Form.cbColumn.SelectedValueChanged -= cbColumn_SelectedValueChanged;
            this.Form.tbSeparator.TextChanged -= tbSeparator_TextChanged;
        }

        private void Form_Shown(object sender, EventArgs e)
        {
        }

        #endregion Control's event

        #region Translation

        protected override void Trad()
        {
            base.Trad();

            this.Form.Text = ValvoNia.Base.Traduction.TradWord(this.Form.Text);
        }

        #endregion Translation

        #region event's Form

        /// <summary>
        /// Escape reuses the Cancel button's click, so it gets the same logging and DialogResult as
        /// a real click.
        /// </summary>
        void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Form.btnCancel.RaiseClick();
            }
        }

        /// <summary>
        /// The fallback covers an empty columnToAdd by reading the current selection. All three
        /// settings are saved even if unchanged, and the separator is saved even when disabled.
        /// </summary>
        void Form_Ok_Click(object sender, EventArgs e)
        {
            if (columnToAdd == string.Empty)
            {
                columnToAdd = Form.cbColumn.SelectedValue.ToString();
            }
            ValvoNia.Base.Configuration.SpConfiguration.SetAttribute("ToolingColumnToAdd", columnToAdd, true);
            ValvoNia.Base.Configuration.SpConfiguration.SetAttribute("UseSeparatorRotationPossibility", canUseSeparator ? "1" : "0", true);
            ValvoNia.Base.Configuration.SpConfiguration.SetAttribute("RotationPossibilitySeparator", separator, true);

            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnOk);

            this.Form.DialogResult = DialogResult.OK;
        }

        void Form_Cancel_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnCancel);
            this.Form.DialogResult = DialogResult.Cancel;
        }

        void cbColumn_SelectedValueChanged(object sender, EventArgs e)
        {
            columnToAdd = Form.cbColumn.SelectedValue.ToString();
        }

        private void tbSeparator_TextChanged(object sender, EventArgs e)
        {
            this.separator = Form.tbSeparator.Text;
        }

        /// <summary>
        /// Unchecking only disables the text box. The separator text is kept and still persisted on
        /// OK.
        /// </summary>
        private void chbSeparator_Changed(object sender, EventArgs e)
        {
            canUseSeparator = Form.chbSeparator.Checked;
            Form.tbSeparator.Enabled = canUseSeparator;
        }

        #endregion event's Form
    }
}
