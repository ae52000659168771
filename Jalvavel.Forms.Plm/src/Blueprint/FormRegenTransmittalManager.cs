/*
 * Drives the transmittal regeneration dialog: it prepares the controls on load, checks the
 * destination folder as the user types, and packs the user's choices into a SendTransmittalArgs
 * when OK is pressed. Load fills the folder picker from a semicolon-separated configuration
 * attribute and enables PDF only when a report id is configured. HandleEvents and UnhandleEvents
 * attach and detach the same four handlers. On OK, the chosen folder joins the remembered list,
 * which is written back to the same attribute for the next opening.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Configuration;
using ElnoRa;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using NormeLin.Plm;
using System.Windows.Forms;
using System.IO;
using ValvoNia.UI;
using Jalvavel.Processes.Plm.Blueprints;
using MessageBox = ElnoRa.MessageBox;
using Transmittal = NormeLin.Plm.Transmittal;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Plm.Blueprint
{
    public sealed class FormRegenTransmittalManager : FormBaseDialogManager<FormRegenTransmittal>
    {
        /// <summary>
        /// Stays null until OK is clicked, so callers should read Args only after a DialogResult of
        /// OK.
        /// </summary>
        private SendTransmittalArgs args;
        /// <summary>
        /// Résultat de la saisie d'impression
        /// </summary>
        public SendTransmittalArgs Args
        {
            get
            {
                return args;
            }
        }

        /// <summary>
        /// Liste des types de contact
        /// </summary>
        private List<EmailContactType> contactTypeList;

        /// <summary>
        /// Données sur la transmittal
        /// </summary>
        private Transmittal.Transmittal_Row dtstTransmittal;

        /// <summary>
        /// Liste des dossiers de destination de la dernière liste.
        /// </summary>
        private PathItemCollection lastDestDirs = new PathItemCollection();

        public FormRegenTransmittalManager(Transmittal.Transmittal_Row transmittalRow)
        {
            // The row is kept as given and handed to SendTransmittalArgs on OK.
            this.dtstTransmittal = transmittalRow;
            this.contactTypeList = new List<EmailContactType>
            {
                EmailContactType.To,
                EmailContactType.Cc,
                EmailContactType.Cci
            };
        }

        public override void Load()
        {
            base.Load();

            // The PDF choice needs a report id above zero; otherwise it is unchecked and disabled.
            if (Param.TransmittalReporttId > 0)
            {
                Form.cbPDF.Enabled = true;
                Form.cbPDF.Checked = true;
            }
            else
            {
                Form.cbPDF.Checked = false;
                Form.cbPDF.Enabled = false;
            }

            string attr = SpConfiguration.GetAttribute("PrintTransmitLastDestFolderList", true);

            if (!string.IsNullOrWhiteSpace(attr))
            {

                // Empty entries are dropped, so "C:\a;;D:\b" yields two paths, and each becomes a
                // PathItem in the order it appears.
                string[] paths = attr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                int i = 0;
                string path;

                while (i < paths.Length)
                {
                    path = paths[i];
                    lastDestDirs.Add(new PathItem(path));
                    i++;
                }
            }
            Form.ptbTtlDestDir.PathList = lastDestDirs;

            // A configured export folder that is not blank becomes the initial destination text.
            if (!string.IsNullOrWhiteSpace(Param.TransmittalExportFolder))
            {
                Form.ptbTtlDestDir.Text = Param.TransmittalExportFolder;
            }

            // Computes the OK button state for the initial text, whether or not a folder was
            // preset.
            UpdateEnabledBtnOk();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.Form.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Form.ptbTtlDestDir.TextChanged += new EventHandler(this.ptbTtlDestDir_TextChanged);
            this.Form.KeyDown += new KeyEventHandler(this.KeyDown_EscapeClickButton);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Each -= removes a handler equal to the one added, because delegates compare by
            // target and method.
            this.Form.ptbTtlDestDir.TextChanged -= new EventHandler(this.ptbTtlDestDir_TextChanged);
            this.Form.KeyDown -= new KeyEventHandler(this.KeyDown_EscapeClickButton);
            this.Form.btnOk.Click -= new System.EventHandler(this.btnOk_Click);
            this.Form.btnCancel.Click -= new System.EventHandler(this.btnCancel_Click);
        }

        protected override void Trad()
        {
            base.Trad();
            Form.Text = Traduction.TradWord(Form.Text);
        }

        private void KeyDown_EscapeClickButton(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape goes through the Cancel button, so logging and the Cancel result follow
                // the same path as a click.
                Form.btnCancel.RaiseClick();
            }
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnOk);
            try
            {
                // An export mode value of 0 selects Excel and any other value selects PDF; the
                // folder text is passed unchanged.
                this.args = new SendTransmittalArgs((Form.rbExportMode.Value == 0 ? TransmittalDocType.Excel : TransmittalDocType.PDF), 
                    dtstTransmittal, Form.ptbTtlDestDir.Text);

                //S'il y a un nouveau dossier on l'ajoute à la liste.
                if(Form.ptbTtlDestDir.PathList.FindPath(Form.ptbTtlDestDir.Text) == null)
                {
                    Form.ptbTtlDestDir.PathList.Add(new PathItem(this.Form.ptbTtlDestDir.Text));
                }
                
                //Sauvegarde du path de destination de l'impression
                string lastDestFolderList = Form.ptbTtlDestDir.PathList.Select(pitm => pitm.PathText).Aggregate((p1, p2) => p1 + ";" + p2);
                SpConfiguration.SetAttribute("PrintTransmitLastDestFolderList", lastDestFolderList, true);

                // Setting DialogResult closes the modal dialog. If any step above throws, this
                // line is skipped and the error is shown instead.
                Form.DialogResult = DialogResult.OK;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnCancel);
            try
            {
                Form.DialogResult = DialogResult.Cancel;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc);
            }
        }

        private void ptbTtlDestDir_TextChanged(object sender, EventArgs e)
        {
            UpdateEnabledBtnOk();
        }

        private void UpdateEnabledBtnOk()
        {
            //Vérification que le directory existe.
            bool dirExist = false;

            // OK is enabled only when the text names an existing directory; blank or whitespace
            // text leaves it disabled.
            if (!string.IsNullOrWhiteSpace(Form.ptbTtlDestDir.Text))
            {
                // The DirectoryInfo constructor throws on malformed paths, such as ones with
                // illegal characters, and the catch treats those as missing.
                try
                {
                    DirectoryInfo dir = new DirectoryInfo(Form.ptbTtlDestDir.Text);
                    dirExist = dir.Exists;
                }
                catch
                {
                    dirExist = false;
                }
            }

            Form.btnOk.Enabled = dirExist;
        }
    }
}
