/*
 * Runs a dialog that collects a company name, a user name, a base folder and a display language,
 * then starts a new base through the default connection. Every text change re-runs
 * CheckIfSendButtonIsEnabled. That check keeps btnBuild disabled until all three fields are
 * non-blank and the shared error provider holds no error. Only the user-name handler sets or
 * clears that error. On build, the base is started first, then the bundled base templates are
 * copied recursively into the chosen folder, and the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Single;
using ValvoNia.UI;
using NormeLin;
using DevComponents.DotNetBar;
using ValvoNia.Base.TradCombos;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Data
{
    public class FormInitBaseManager : SpFormManager<FormInitBase>
    {
        /// <summary>
        /// Holds the reserved-name error for tbUser; its HasError state gates both the build button
        /// and the build click.
        /// </summary>
        private ElnoRa.ErrorProvider _mMainErrorProvider;
        public FormInitBaseManager()
        {
            this._mMainErrorProvider = new ElnoRa.ErrorProvider();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.form.KeyDown += this.form_KeyDown;
            this.form.btnBuild.Click += this.btnOk_Click;
            ((Control)this.form.tbCompany).TextChanged += new EventHandler(this.ptbSourceDir_TextChanged);
            ((Control)this.form.tbUser).TextChanged += new EventHandler(this.tbUserName_TextChanged);
            this.form.ptbBaseFolder.TextChanged += new EventHandler(this.ptbSourceDir_TextChanged);
            this.form.btnCancel.Click += this.btnCancel_Click;
        }

        protected override void UnhandleEvents()
        {
            // The language handler detached here is attached in Initialize, not HandleEvents.
            // Removing with a new EventHandler works because delegates to the same method and
            // target compare equal.
            base.UnhandleEvents();
            ((Control)this.form.tbCompany).TextChanged -= new EventHandler(this.ptbSourceDir_TextChanged);
            ((Control)this.form.tbUser).TextChanged -= new EventHandler(this.tbUserName_TextChanged);
            this.form.btnCancel.Click -= this.btnCancel_Click;
            this.form.KeyDown -= this.form_KeyDown;
            this.form.btnBuild.Click -= this.btnOk_Click;
            this.form.ptbBaseFolder.TextChanged -= new EventHandler(this.ptbSourceDir_TextChanged);
            this.form.cbLangue.SelectedIndexChanged -= new EventHandler(this.Langue_SelectedIndexChanged);
        }

        protected override void Initialize()
        {
            base.Initialize();
            LanguageCollection languages = new LanguageCollection();
            // Debug mode lists every language; otherwise only the visible ones.
            if (!Variables.IsModeDebug)
                languages = LanguageCollection.GetAllVisible();
            else
                languages = LanguageCollection.GetAll();
            this.form.cbLangue.DataSource = languages;
            ((TextBoxBase)this.form.tbCompany).MaxLength = 31;
            ((TextBoxBase)this.form.tbUser).MaxLength = 20;
            this.form.ptbBaseFolder.ValidateOnValidPath = true;
            // Attached after DataSource is bound, so binding does not fire it. Setting
            // SelectedValue next may run it and reload the translations.
            this.form.cbLangue.SelectedIndexChanged += new EventHandler(this.Langue_SelectedIndexChanged);
            ((ComboBox)this.form.cbLangue).SelectedValue = (object)(int)Variables.Langue;
        }

        public override void Dispose()
        {
            base.Dispose();
            // The null check and reset make a second Dispose call do nothing.
            if (this._mMainErrorProvider == null)
                return;
            ((System.ComponentModel.Component)this._mMainErrorProvider).Dispose();
            this._mMainErrorProvider = null;
        }

        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must match exactly, so Escape or Enter with a modifier is ignored. Clicks
            // are raised only on enabled buttons, so the keyboard cannot bypass the enabling
            // rules.
            if (e.KeyData == Keys.Escape)
            {
                if (!((BaseItem)this.form.btnCancel).Enabled)
                    return;
                ((BaseItem)this.form.btnCancel).RaiseClick();
            }
            else
            {
                if (e.KeyData != Keys.Return || !((BaseItem)this.form.btnBuild).Enabled)
                    return;
                ((BaseItem)this.form.btnBuild).RaiseClick();
            }
        }

        private void Langue_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The global language is set before the dictionary reloads, and Trad runs last so the
            // form picks up the new texts.
            Variables.Langue = (Langue)((ListControl)this.form.cbLangue).SelectedValue;
            SP_Fonction_Form.ChargeDictionnaireTrad();
            this.Trad();
        }

        private void ptbSourceDir_TextChanged(object sender, EventArgs e)
        {
            this.CheckIfSendButtonIsEnabled();
        }

        private void CheckIfSendButtonIsEnabled()
        {
            ((BaseItem)this.form.btnBuild).Enabled = !this._mMainErrorProvider.HasError && ((Control)this.form.tbCompany).Text.Trim().Length > 0 && ((Control)this.form.tbUser).Text.Trim().Length > 0 && ((Control)this.form.ptbBaseFolder).Text.Trim().Length > 0;
        }

        private void tbUserName_TextChanged(object sender, EventArgs e)
        {
            // A reserved name sets the error and returns without re-checking the button. Clearing
            // the error re-runs the check so the button can come back.
            if (Tools.IsUserSelbeRel(((Control)this.form.tbUser).Text.Trim()))
            {
                this._mMainErrorProvider.SetError((Control)this.form.tbUser, Traduction.TradWord("Ce nom est réservé."));
                return;
            }
            this._mMainErrorProvider.ClearError();
            this.CheckIfSendButtonIsEnabled();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.form.btnBuild);
            if (!this._mMainErrorProvider.HasError && ((ContainerControl)this.form).Validate())
            {
                try
                {
                    // If SetContextInfo or StartInitBase throws, the outer catch shows the error
                    // and no DialogResult is set, so the dialog stays open.
                    ConnectionFlavorBase @default = NormeLin.ConnexionManager.Default;
                    @default.SetContextInfo((int)Variables.Langue);
                    @default.StartInitBase(((Control)this.form.tbCompany).Text.Trim(), ((Control)this.form.tbUser).Text.Trim(), ((Control)this.form.ptbBaseFolder).Text.Trim());
                    try
                    {
                        // Copying is skipped when the chosen folder equals the executable's
                        // Templates path by plain string comparison. A failed copy is shown, but
                        // the finally still closes with OK because the base was already started.
                        if (StringFunctions.AddSlashToDirectory(Variables.ExecutableFolder) + "Templates" != ((Control)this.form.ptbBaseFolder).Text.Trim())
                            this.CopyFilesNew(new System.IO.DirectoryInfo(StringFunctions.AddSlashToDirectory(Variables.ExecutableFolder) + "TemplatesBase"), new System.IO.DirectoryInfo(((Control)this.form.ptbBaseFolder).Text.Trim()));
                    }
                    catch (Exception ex)
                    {
                        ElnoRa.MessageBox.Show(ex);
                    }
                    finally
                    {
                        ((Form)this.form).DialogResult = DialogResult.OK;
                    }
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(ex);
                }
            }
            else
                ((BaseItem)this.form.btnBuild).Enabled = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.form.btnCancel);
            ((Form)this.form).DialogResult = DialogResult.Cancel;
        }

        private void CopyFilesNew(System.IO.DirectoryInfo Source, System.IO.DirectoryInfo Destination)
        {
            // The destination is created even when the source is missing. Existing files are
            // overwritten and existing subfolders reused, so a repeat run merges into them.
            if (!System.IO.Directory.Exists(Destination.FullName))
                System.IO.Directory.CreateDirectory(Destination.FullName);
            if (!System.IO.Directory.Exists(Source.FullName))
                return;
            foreach (System.IO.FileInfo file in Source.GetFiles())
                file.CopyTo(System.IO.Path.Combine(Destination.ToString(), file.Name), true);
            foreach (System.IO.DirectoryInfo directory in Source.GetDirectories())
            {
                System.IO.DirectoryInfo destination = Destination.CreateSubdirectory(directory.Name);
                this.CopyFilesNew(directory, destination);
            }
        }
    }
}
