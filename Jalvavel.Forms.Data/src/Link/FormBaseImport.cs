using System;
using System.IO;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.UI;
using NormeLin;
using ZalneBex;
using Jalvavel.Processes;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Data.Link
{
    /// <summary>
    /// Base pour les formulaire d'import requêtant sur des fichiers  
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormBaseImport : SpOffice2007Form
    {
        public FormBaseImport()
        {
            InitializeComponent();
        }

    }

    #region Import

    /// <summary>
    /// Manager de base pour les formulaire d'import requêtant sur des fichiers 
    /// </summary>
    public abstract class FormBaseImportManager<T> : FormManager<T>
        where T : FormBaseImport
    {
        /// <summary>
        /// la chaine de filtrage des fichiers
        /// </summary>
        public string Filter
        {
            get
            {
                return base.Form.fileSelector.Filter;
            }
            set
            {
                base.Form.fileSelector.Filter = value;
            }
        }
        /// <summary>
        /// Ne peut prendre en compte qu'un seul fichier si true
        /// </summary>
        public bool SingleFile
        {
            get
            {
                return base.Form.fileSelector.SingleFile;
            }
            set
            {
                base.Form.fileSelector.SingleFile = value;
            }
        }

        /// <summary>
        /// Retourne le dossier sélectionné
        /// </summary>
        public string SelectedFolderPath
        {
            get
            {
                return base.Form.fileSelector.GetSelectedFolderPath();
            }
        }
        /// <summary>
        /// Retourne les fichiers sélectionné
        /// </summary>
        public string[] SelectedFiles
        {
            get
            {
                FileInfo[] fi = base.Form.fileSelector.GetSelectedFileInfoList(); 
                // One entry per selected file, in selector order; with nothing selected this
                // returns an empty array.
                string[] result = new string[fi.Length];
                for (int i = 0; i < fi.Length; i++)
                {
                    string val = fi[i].FullName;
                    // A null FullName becomes an empty string, so callers never get null entries.
                    result[i] = val != null ? fi[i].FullName : string.Empty;
                }                    
                return result;
            }
        }

        /// <summary>
        ///  Nom de l'importation
        /// </summary>
        protected string importName;
        /// <summary>
        /// Fonction chargée de la sauvegarde de la configuration 
        /// </summary>
        protected Function configFunction;
        protected delegate void AddFileItemHandler(string fileName);


        /// <summary>
        /// Filter is replaced only when not blank. Path is set only when defaultPath names an
        /// existing directory; otherwise the selector keeps its own path.
        /// </summary>
        public FormBaseImportManager(string defaultPath, string filter)
        {
            if (!string.IsNullOrWhiteSpace(filter))
                base.Form.fileSelector.Filter = filter;

            if (!string.IsNullOrEmpty(defaultPath))
                if (System.IO.Directory.Exists(defaultPath))
                    base.Form.fileSelector.Path = defaultPath;

        }

        /// <summary>
        /// handle events
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            base.Form.btnCancel.Click += new EventHandler(BtnCancelClick);
            base.Form.btnOk.Click += new EventHandler(BtnOkClick);
            // KeyDown sees keys before child controls only because the designer sets KeyPreview on
            // the form.
            base.Form.KeyDown += new KeyEventHandler(this.FormImportExcept_KeyDown);
            base.Form.Load += new EventHandler(this.FormImportExcept_Load);
        }
        /// <summary>
        /// unhandle events
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removing a new delegate works because delegates compare by target and method.
            base.Form.btnCancel.Click -= new EventHandler(BtnCancelClick);
            base.Form.btnOk.Click -= new EventHandler(BtnOkClick);
            base.Form.KeyDown -= new KeyEventHandler(this.FormImportExcept_KeyDown);
            base.Form.Load -= new EventHandler(this.FormImportExcept_Load);
        }
        /// <summary>
        /// trad the form screen
        /// </summary>
        protected override void Trad()
        {
            base.Trad();
            base.Form.Text = Traduction.TradWord(base.Form.Text);
        }

        #region Events
        /// <summary>
        /// Methode devant contenir l'action du bouton Cancel
        /// </summary>
        /// <param name="sender">Emetteur</param>
        /// <param name="e">Parametres</param>
        protected virtual void BtnCancelClick(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog.
            base.Form.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Methode devant contenir l'action du bouton Ok
        /// </summary>
        /// <param name="sender">Emetteur</param>
        /// <param name="e">Parametres</param>
        protected virtual void BtnOkClick(object sender, EventArgs e)
        {
            base.Form.DialogResult = DialogResult.OK;
        }

        private void FormImportExcept_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so Shift+Escape or Ctrl+F5 do not match.
            if (e.KeyData == Keys.Escape)
            {
                // Escape goes through the Cancel button's click, so an override of BtnCancelClick
                // also applies to Escape.
                base.Form.btnCancel.RaiseClick();
            }
            else if (e.KeyData == Keys.F5)
            {
                base.Form.fileSelector.UpdateFileList();
            }
        }


        #endregion


        private void FormImportExcept_Load(object sender, EventArgs e)
        {
            // The title is extended only when importName is set, e.g. "Import de fichiers  -
            // Clients - " followed by the product name.
            if (!string.IsNullOrEmpty(this.importName))
            {
                base.Form.Text = base.Form.Text + " - " + this.importName + " - " + ZalneBex.License.ProductName;
            }
        }


    }
    #endregion
}
