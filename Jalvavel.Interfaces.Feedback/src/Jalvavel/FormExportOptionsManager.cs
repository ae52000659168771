/*
 * Drives the export options dialog. The constructor binds an ExportOptions object to the form's
 * binding source, fills the format combo with every InterfaceFileFormat value, and sets the
 * encoding radio buttons and key boxes from the object's current values. Handlers, wired in
 * HandleEvents and unwired in UnhandleEvents, write format and encoding choices straight back into
 * the same ExportOptions and enable or disable the controls that depend on them. A
 * ChampObligatoire validator tracks which key text boxes are mandatory. Accept lets the dialog
 * close only when the validator reports no error and at least one of parts or bars is selected for
 * export.
 */
namespace Jalvavel
{
    namespace Interfaces
    {
        namespace Feedback
        {
            namespace Standard
            {
                namespace Export
                {
                    using ValvoNia.Base;
                    using ValvoNia.Base.Enums;
                    using ValvoNia.Base.Xls;
                    using Jalvavel.Forms.Data;
                    using Jalvavel.Forms.Data.Link;
                    using System;

                    public sealed class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
                    {
                        /// <summary>
                        /// Required-field validator. Its control list grows and shrinks with the
                        /// export checkboxes, and it reports through the form's errorProvider,
                        /// which Accept then inspects.
                        /// </summary>
                        private ChampObligatoire controleur;
                        /// <summary>
                        /// Same object given to bsOptions.DataSource. The handlers write format and
                        /// encoding here directly rather than through the binding.
                        /// </summary>
                        private ExportOptions options;

                        /// <summary>
                        /// Toggles whether the last id field can be typed in. When it becomes
                        /// enabled it also gets selection and focus so the user can edit at once.
                        /// The button is shown only when Variables.CanEditFeedbackLastId is set.
                        /// </summary>
                        private void btnEditLastId_Click(object sender, EventArgs e)
                        {
                            base.Form.iiLastId.Enabled = !base.Form.iiLastId.Enabled;
                            if (base.Form.iiLastId.Enabled)
                            {
                                base.Form.iiLastId.Select();
                                base.Form.iiLastId.Focus();
                            }
                        }

                        /// <summary>
                        /// Order matters here. Options must be stored and bound before the combo,
                        /// radio buttons and key-box updates read from it. The controleur must
                        /// exist before UpdateBarButtonState and UpdatePartButtonState add or
                        /// remove controls on it.
                        /// </summary>
                        public FormExportOptionsManager(ExportOptions options, bool isReadOnly) : base(isReadOnly)
                        {
                            base.SetTradControlException(new object[] { base.Form.rbUnicode, base.Form.rbUTF_Eight });
                            this.options = options;
                            base.Form.bsOptions.DataSource = this.options;
                            base.Form.cbFormat.DataSource = Enum.GetValues(typeof(InterfaceFileFormat));
                            base.Form.cbFormat.SelectedItem = this.options.Format;
                            // The import unit control can be changed only when Param.UniteDefaut
                            // is false.
                            base.Form.upImportUnit.Enabled = !Param.UniteDefaut;
                            base.Form.tiBar.Visible = true;
                            base.Form.tiPart.Visible = true;
                            this.controleur = new ChampObligatoire();
                            this.controleur.ErrorProvider = base.Form.errorProvider;
                            base.Form.tsPrincipal.SelectedTab = base.Form.tabHeader;
                            base.Form.btnEditLastId.Visible = ValvoNia.Base.Variables.CanEditFeedbackLastId;
                            // Called with null arguments to apply the initial ExportBars and
                            // ExportParts values to the key boxes and the validator before any
                            // checkbox event fires.
                            this.UpdateBarButtonState(null, null);
                            this.UpdatePartButtonState(null, null);
                            // The encoding choice applies only to Csv, so for any other format the
                            // radio panel starts disabled. If Encoding holds none of the three
                            // handled values, no button is checked below.
                            base.Form.rbpEncoding.Enabled = this.options.Format == InterfaceFileFormat.Csv;
                            base.Form.rbUnicode.Checked = this.options.Encoding == EnumEncoding.Unicode;
                            base.Form.rbUTF_Eight.Checked = this.options.Encoding == EnumEncoding.UTF_Eight;
                            base.Form.rbUTF8NoBom.Checked = this.options.Encoding == EnumEncoding.UTF_Eight_No_Bom;
                        }

                        /// <summary>
                        /// Runs the required-field check first; a missing key for a selected export
                        /// leaves an error and the dialog stays open. Then, if neither ExportParts
                        /// nor ExportBars is true, an error is pinned on the bars checkbox instead
                        /// of calling base.Accept, so an export with nothing to write cannot be
                        /// confirmed.
                        /// </summary>
                        protected override void Accept()
                        {
                            this.controleur.Verify(true);
                            if (!base.Form.errorProvider.HasError)
                            {
                                if (!(base.Form.bsOptions.DataSource as ExportOptions).ExportParts && !(base.Form.bsOptions.DataSource as ExportOptions).ExportBars)
                                {
                                    base.Form.errorProvider.SetError(base.Form.chkExportBars, Traduction.TradWord("No data to export"));
                                }
                                else
                                {
                                    base.Accept();
                                }
                            }
                        }

                        /// <summary>
                        /// Every subscription added here has a matching removal in UnhandleEvents.
                        /// A handler added to one list must also be added to the other.
                        /// </summary>
                        protected override void HandleEvents()
                        {
                            base.HandleEvents();
                            base.Form.rbUnicode.CheckValueChanged += new EventHandler(this.HandleEncodingChanged);
                            base.Form.rbUTF_Eight.CheckValueChanged += new EventHandler(this.HandleEncodingChanged);
                            base.Form.rbUTF8NoBom.CheckValueChanged += new EventHandler(this.HandleEncodingChanged);
                            base.Form.cbFormat.SelectedIndexChanged += new EventHandler(this.HandleCbFormatSelectedIndexChanged);
                            base.Form.btnEditLastId.Click += new EventHandler(this.btnEditLastId_Click);
                            base.Form.chkExportBars.CheckedChanged += new EventHandler(this.UpdateBarButtonState);
                            base.Form.chkExportParts.CheckedChanged += new EventHandler(this.UpdatePartButtonState);
                        }

                        /// <summary>
                        /// Maps the checked radio button to EnumEncoding, testing in the order
                        /// Unicode, UTF-8, then UTF-8 without BOM. When no button is checked,
                        /// Encoding falls back to Unicode.
                        /// </summary>
                        private void HandleEncodingChanged(object sender, EventArgs e)
                        {
                            if (base.Form.rbUnicode.Checked)
                            {
                                this.options.Encoding = EnumEncoding.Unicode;
                            }
                            else if (base.Form.rbUTF_Eight.Checked)
                            {
                                this.options.Encoding = EnumEncoding.UTF_Eight;
                            }
                            else if (base.Form.rbUTF8NoBom.Checked)
                            {
                                this.options.Encoding = EnumEncoding.UTF_Eight_No_Bom;
                            }
                            else
                            {
                                this.options.Encoding = EnumEncoding.Unicode;
                            }
                        }

                        /// <summary>
                        /// Ignores a null selection or an item that is not an InterfaceFileFormat.
                        /// Otherwise it stores the format and enables the CSV separator box and
                        /// encoding panel only for Csv. For example, switching from Csv to another
                        /// format disables both but leaves the last Encoding value in options.
                        /// </summary>
                        private void HandleCbFormatSelectedIndexChanged(object sender, EventArgs e)
                        {
                            DevComponents.DotNetBar.Controls.ComboBoxEx ex = (DevComponents.DotNetBar.Controls.ComboBoxEx) sender;
                            if ((ex.SelectedItem != null) && (ex.SelectedItem is InterfaceFileFormat))
                            {
                                this.options.Format = (InterfaceFileFormat) ex.SelectedItem;
                                base.Form.tbCSVSeparator.Enabled = ((InterfaceFileFormat) ex.SelectedItem) == InterfaceFileFormat.Csv;
                                base.Form.rbpEncoding.Enabled = ((InterfaceFileFormat) ex.SelectedItem) == InterfaceFileFormat.Csv;
                            }
                        }

                        /// <summary>
                        /// Removing newly created delegates works because delegates with the same
                        /// target and method compare equal.
                        /// </summary>
                        protected override void UnhandleEvents()
                        {
                            base.UnhandleEvents();
                            base.Form.rbUnicode.CheckValueChanged -= new EventHandler(this.HandleEncodingChanged);
                            base.Form.rbUTF_Eight.CheckValueChanged -= new EventHandler(this.HandleEncodingChanged);
                            base.Form.rbUTF8NoBom.CheckValueChanged -= new EventHandler(this.HandleEncodingChanged);
                            base.Form.cbFormat.SelectedIndexChanged -= new EventHandler(this.HandleCbFormatSelectedIndexChanged);
                            base.Form.btnEditLastId.Click -= new EventHandler(this.btnEditLastId_Click);
                            base.Form.chkExportBars.CheckedChanged -= new EventHandler(this.UpdateBarButtonState);
                            base.Form.chkExportParts.CheckedChanged -= new EventHandler(this.UpdatePartButtonState);
                        }

                        /// <summary>
                        /// Enables the bar key box and makes it mandatory only while ExportBars is
                        /// true. Otherwise the box is removed from the validator, so an empty bar
                        /// key no longer blocks Accept.
                        /// </summary>
                        private void UpdateBarButtonState(object sender, EventArgs e)
                        {
                            base.Form.tbBarKey.Enabled = this.options.ExportBars;
                            if (this.options.ExportBars)
                            {
                                this.controleur.Add(new System.Windows.Forms.Control[] { base.Form.tbBarKey });
                            }
                            else
                            {
                                this.controleur.Remove(base.Form.tbBarKey);
                            }
                        }

                        /// <summary>
                        /// Same rule as UpdateBarButtonState, applied to ExportParts and the part
                        /// key box.
                        /// </summary>
                        private void UpdatePartButtonState(object sender, EventArgs e)
                        {
                            base.Form.tbPartKey.Enabled = this.options.ExportParts;
                            if (this.options.ExportParts)
                            {
                                this.controleur.Add(new System.Windows.Forms.Control[] { base.Form.tbPartKey });
                            }
                            else
                            {
                                this.controleur.Remove(base.Form.tbPartKey);
                            }
                        }
                    }
                }
            }
        }
    }
}
