/*
 * Column settings for the path editor are kept on a private PathTextBox that the constructor
 * creates, and every setting property reads and writes that instance. When a cell of this column
 * enters edit mode, PathTextBoxCell.InitializeEditingControl copies those settings onto its
 * editing control, so a change made here shows on the next edit, not in an editor that is already
 * open. The cell template is limited to PathTextBoxCell or a type derived from it.
 */
using DevComponents.Editors;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// Hidden from the designer toolbox and from COM, like the integer editing control of this
    /// library.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class PathTextBoxColumn : DataGridViewColumn
    {
        #region Member

        /// <summary>
        /// Backing store for every setting below; none of them has a field of its own, so each get
        /// or set goes straight to this instance.
        /// </summary>
        private PathTextBox _DatePicker = null;
        #endregion

        #region Property

        /// <summary>
        /// Active l'affichage du bouton de création de nvx dossier
        /// </summary>
        [System.ComponentModel.Category("Northwind Tools")]
        [System.ComponentModel.Description("Permet d'afficher le bouton de création d'un nouveau dossier.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowNewFolderButton
        {
            get
            {
                // Returns whatever the PathTextBox currently holds, either the last value set or
                // its own initial state.
                return _DatePicker.ShowNewFolderButton;
            }
            set
            {
                // Stored only on the PathTextBox; PathTextBoxCell.InitializeEditingControl passes
                // it to the editing control when editing begins.
                _DatePicker.ShowNewFolderButton = value;
            }
        }

        /// <summary>
        /// Permet de définir le dossier racine
        /// </summary>
        [System.ComponentModel.Category("Northwind Tools")]
        [System.ComponentModel.Description("Permet de sélectionner l'élément racine.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(Environment.SpecialFolder.Desktop)]
        public Environment.SpecialFolder RootFolder
        {
            get
            {
                return _DatePicker.RootFolder;
            }
            set
            {
                // Read back by the cell and copied to the editing control's RootFolder at the
                // start of each edit.
                _DatePicker.RootFolder = value;
            }
        }

        /// <summary>
        /// Permet de redéfinir le texte de l'erreur
        /// </summary>
        [System.ComponentModel.Category("Northwind Tools")]
        [System.ComponentModel.Description("Permet de redéfinir le texte d'erreur concernant le répertoire sélectionné.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue("Repertoire errone")]
        public string DirectoryErrorString
        {
            get
            {
                return _DatePicker.DirectoryErrorString;
            }
            set
            {
                // Copied to the editing control's DirectoryErrorString at the start of each edit.
                _DatePicker.DirectoryErrorString = value;
            }
        }

        /// <summary>
        /// Permet d'indiquer si on sort du champs si le repertoire est mauvais.
        /// </summary>
        [System.ComponentModel.Category("Northwind Tools")]
        [System.ComponentModel.Description("Permet de definir si on sort du champs si le repertoire est mauvais.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(false)]
        public bool ValidateOnValidPath
        {
            get
            {
                return _DatePicker.ValidateOnValidPath;
            }
            set
            {
                // Copied to the editing control's ValidateOnValidPath at the start of each edit.
                _DatePicker.ValidateOnValidPath = value;
            }
        }


        /// <summary>
        /// Permet de laisser saisir les filtres par l'utilisateur
        /// </summary>
        [System.ComponentModel.Category("Northwind Tools")]
        [System.ComponentModel.Description("Permet de laisser saisir l'utilisateur un filtre ou un nom de fichier en plus du répertoire.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(false)]
        public bool SupportFilterExtension
        {
            get
            {
                return _DatePicker.SupportFilterExtension;
            }
            set
            {
                // Copied to the editing control's SupportFilterExtension at the start of each
                // edit.
                _DatePicker.SupportFilterExtension = value;
            }
        }

        /// <summary>
        /// Permet de definir le mode de remplissage
        /// </summary>
        [System.ComponentModel.Category("Northwind Tools")]
        [System.ComponentModel.Description("Permet de définir le mode de remplissage.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(PathTextBoxFillMode.Both)]
        public PathTextBoxFillMode FillMode
        {
            get
            {
                return _DatePicker.FillMode;
            }
            set
            {
                // Copied to the editing control's FillMode at the start of each edit.
                _DatePicker.FillMode = value;
            }
        }

        /// <summary>
        /// Template de la cellule.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a PathTextBoxCell.
                if (value != null &&
                    !typeof(PathTextBoxCell).IsAssignableFrom(value.GetType()))
                {
                    // A template of any other cell type is rejected because EditType on
                    // PathTextBoxCell is what selects PathTextBoxEditingControl; a null value is
                    // not checked and goes to the base class.
                    throw new InvalidCastException("Must be a PathTextBoxCell");
                }
                base.CellTemplate = value;
            }
        }

        #endregion

        /// <summary>
        /// Créée un nouvel objet du type PathTextBoxColumn
        /// </summary>
        public PathTextBoxColumn() : base(new PathTextBoxCell())
        {
            // Assigned after the base constructor has installed a PathTextBoxCell template; from
            // then on the setting properties always find a PathTextBox to read and write.
            this._DatePicker = new PathTextBox();
        }
    }
}
