/*
 * Shows a dialog that previews a text bill-of-materials file, lets the user set which fields are
 * pulled out of each line (data rows) and which lines are skipped (exclusion rows), and turns the
 * file into a flat list of affaire, plan, assemblage and pièce nodes linked by Id and IdParent.
 * Initialize reads the DSTV part files found next to the import file, binds both grids, loads the
 * file into the rich text box with coloured highlights (RecupereFichier), parses that text
 * (AfficherResultat) and draws the tree. Editing either grid enables Save and Apply; Apply
 * rereads, re-highlights and re-parses, and Save writes the grids to an INI section named after
 * the format. Parsing shares mutable state between AfficherResultat, AddType and GetParent: the
 * current nomenclature, the next id and the current id for each level. Closing with unsaved
 * configuration offers to save it, and Result hands out the parsed list.
 */
using DevComponents.AdvTree;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Cad.Dstv;
using ValvoNia.Base.Ini;
using ValvoNia.Base.Tools;
using ElnoRa;
using System.Drawing;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
    /// <summary>
    /// Manager du formulaire d'import
    /// </summary>
    public sealed class FormImportNomenclatureManager : FormBaseDialogManager<FormImportNomenclature>
    {
        /// <summary>
        /// Shown in the window title, and its folder (the text before the last backslash) is the
        /// folder scanned for DSTV part files.
        /// </summary>
        private string _sFilePath; // Chemin du fichier
        /// <summary>
        /// Not only read: parsing a ZP_WINBEV file overwrites NomenclatureSeparator from the file's
        /// '0' line, and the new separator stays in these options for later highlighting and
        /// parsing.
        /// </summary>
        private ImportOptions _oOptions; // Options d'import
        /// <summary>
        /// Created only by DialogResultForm, so it stays null when the window is closed without
        /// going through the OK or Cancel button (Escape counts as Cancel).
        /// </summary>
        private Result _oResult; // Résultat d'import des données
        /// <summary>
        /// Set by an ItemAdded notification and cleared by the next ItemDeleted, so that an add
        /// followed straight away by a delete does not enable the Save and Apply buttons.
        /// </summary>
        private bool _bExclusionsListChanged; // Liste des exclusions modifiée
        /// <summary>
        /// Same add-then-delete pairing as the exclusions flag, for the data list.
        /// </summary>
        private bool _bDonneesListChanged; // Liste des données modifiées
        /// <summary>
        /// Format name looked up once when the data grid is built; the literal "ZP_WINBEV" selects
        /// the extra line handling in AfficherResultat.
        /// </summary>
        private string _sFormat; // Format des nomenclatures
        /// <summary>
        /// Node most recently created by AddType or picked as the target of a data value; the field
        /// setters in AfficherResultat write into it and FindById compares against its Id.
        /// </summary>
        private Nomenclature _oNomenclature; // Nomenclature courante
        /// <summary>
        /// Flat list in creation order, hierarchy carried by Id and IdParent; AfficherResultat
        /// clears and refills it, and the tree view attaches nodes by their order in it.
        /// </summary>
        private List<Nomenclature> _oNomenclatures = new List<Nomenclature>(); // Liste des nomenclatures
        /// <summary>
        /// Next id to hand out; it starts at 1 so that 0 in the current-level ids means that level
        /// has no node yet.
        /// </summary>
        private int _iIdCourant = 1; // Id courant des nomenclatures
        /// <summary>
        /// Current-level ids are set by AddType when a node of that level is created and reset to 0
        /// when a higher level starts; Find on an id of 0 returns null because no node has that id.
        /// </summary>
        private int _iIdAffaireCourant; // Id de la nomenclature d'affaire courante
        private int _iIdPlanCourant; // Id de la nomenclature de plan courante
        private int _iIdAssemblageCourant; // Id de la nomenclature d'assemblage courante
        private int _iIdPieceCourant; // Id de la nomenclature de pièce courante
        /// <summary>
        /// Filled once at initialization from every DSTV file in the import folder; pieces are
        /// matched against it by name, and by project name when the options ask for it.
        /// </summary>
        private List<PieceInfos> _listInfosPieces; // Liste des informations des pièces

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="filePath">Chemin du fichier à importer</param>
        /// <param name="options">Options d'import</param>
        public FormImportNomenclatureManager(string filePath, ImportOptions options)
        {
            // Both arguments are required; GetPiecesInfos later takes the folder as the part of
            // the path before its last backslash, so the path is expected to contain one.
            if (filePath == null) throw new ArgumentNullException(nameof(filePath));
            _sFilePath = filePath;

            if (options == null) throw new ArgumentNullException(nameof(options));
            _oOptions = options;
        }

        /// <summary>
        /// Obtient le résultat du formulaire
        /// </summary>
        public Result Result
        {
            // Null until OK or Cancel has gone through DialogResultForm; ListNomenclature then
            // refers to the same list the dialog built.
            get { return _oResult; }
        }

        /// <summary>
        /// Associe les événements aux contrôles
        /// </summary>
        protected override void HandleEvents()
        {
            // Each subscription here has a matching removal in UnhandleEvents; removing through a
            // new delegate instance works because delegates to the same method and target compare
            // equal.
            base.HandleEvents();

            Form.btnOk.Click += btnOk_Click;
            Form.btnCancel.Click += btnCancel_Click;
            Form.KeyDown += new KeyEventHandler(Form_KeyDown);
            Form.FormClosing += new FormClosingEventHandler(Form_FormClosing);
            Form.dgvDonnees.CellFormatting += dgvDonnees_CellFormatting;
            Form.bsDonneesList.AddingNew += new AddingNewEventHandler(bsDonneesList_AddingNew);
            Form.btnEnregistrer.Click += btnEnregistrer_Click;
            Form.dgvDonnees.DragEnter += new DragEventHandler(dgvDonnees_DragEnter);
            Form.dgvDonnees.DragDrop += new DragEventHandler(dgvDonnees_DragDrop);
            Form.bsExclusionsList.AddingNew += new AddingNewEventHandler(bsExclusionsList_AddingNew);
            Form.dgvExclusions.DragEnter += new DragEventHandler(dgvExclusions_DragEnter);
            Form.dgvExclusions.DragDrop += new DragEventHandler(dgvExclusions_DragDrop);
            Form.rtb.SelectionChanged += new EventHandler(rtb_SelectionChanged);
            Form.btnAppliquer.Click += new EventHandler(btnAppliquer_Click);
        }

		/// <summary>
		/// Dissocie les événements des contrôles
		/// </summary>
		protected override void UnhandleEvents()
        {
            // Mirrors HandleEvents one for one, in a different order, which does not matter for
            // removal.
            base.UnhandleEvents();

            Form.btnOk.Click -= btnOk_Click;
            Form.btnCancel.Click -= btnCancel_Click;
            Form.KeyDown -= new KeyEventHandler(Form_KeyDown);
            Form.FormClosing -= new FormClosingEventHandler(Form_FormClosing);
            Form.dgvDonnees.CellFormatting -= dgvDonnees_CellFormatting;
            Form.bsDonneesList.AddingNew -= new AddingNewEventHandler(bsDonneesList_AddingNew);
            Form.btnEnregistrer.Click -= btnEnregistrer_Click;
            Form.dgvDonnees.DragDrop -= new DragEventHandler(dgvDonnees_DragDrop);
            Form.dgvDonnees.DragEnter -= new DragEventHandler(dgvDonnees_DragEnter);
            Form.dgvExclusions.DragDrop -= new DragEventHandler(dgvExclusions_DragDrop);
            Form.bsExclusionsList.AddingNew -= new AddingNewEventHandler(bsExclusionsList_AddingNew);
            Form.rtb.SelectionChanged -= new EventHandler(rtb_SelectionChanged);
            Form.dgvExclusions.DragEnter -= new DragEventHandler(dgvExclusions_DragEnter);
            Form.btnAppliquer.Click -= new EventHandler(btnAppliquer_Click);
        }

        /// <summary>
        /// Initialisation du formulaire
        /// </summary>
        protected override void Initialize()
        {
            // The order is needed: the DSTV part list must exist before the tree matches pieces
            // against it, the grids must be bound before their lists are walked, and
            // RecupereFichier must fill the text box because AfficherResultat parses the text box,
            // not the file.
            base.Initialize();

            // Récupération des listes d'informations des pièces
            _listInfosPieces = GetPiecesInfos();

            // Création des grilles
            InitDgvDonnees();
            InitDgvExclusions();

            // Affichage du fichier
            RecupereFichier();

            // Affichage des pièces
            AfficherResultat();
        }

        /// <summary>
        /// Afficher le texte en fonction de la langue
        /// </summary>
        protected override void Trad()
        {
            base.Trad();

            // The path is appended after translation, so only the base title goes through the
            // dictionary.
            Form.Text = Traduction.TradWord(Form.Text) + " (" + _sFilePath + ")";
            Form.pnlTitreExclusions.Text = Traduction.TradWord(Form.pnlTitreExclusions.Text);
            Form.pnlTitreDonnees.Text = Traduction.TradWord(Form.pnlTitreDonnees.Text);
        }

        /// <summary>
        /// Validation du formulaire
        /// </summary>
        /// <param name="sender">Objet issu de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // OK goes through DialogResultForm, which may ask to save the configuration before
            // closing.
            DialogResultForm(DialogResult.OK);
        }

        /// <summary>
        /// Annulation du formulaire
        /// </summary>
        /// <param name="sender">Objet issu de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel does not ask here, but setting DialogResult closes the modal form, and the
            // FormClosing handler still asks when the Save button is enabled.
            DialogResultForm(DialogResult.Cancel);
        }

        /// <summary>
        /// Touche appuyée
        /// </summary>
        /// <param name="sender">Objet issu de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Clique sur le bouton annuler
            if (e.KeyCode == Keys.Escape) Form.btnCancel.RaiseClick();
        }

        /// <summary>
        /// Fermeture du formulaire
        /// </summary>
        /// <param name="sender">Objet issu de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The Save button being enabled serves as the "configuration not saved" state; Yes
            // saves and closes, No closes, Cancel keeps the window open by cancelling the close.
            if (Form.btnEnregistrer.Enabled)
            {
                DialogResult oDialogResult = ElnoRa.MessageBox.Show("Voulez_vous_enregistrer_la_configuration_d_importation_avant_de_fermet", "Importer_une_nomenclature", ValvoNia.Base.Enums.SP_Message_Image.Question, MessageBoxButtons.YesNoCancel);

                switch (oDialogResult)
                {
                    case DialogResult.Yes:
                        EnregistrerConfig();
                        break;

                    case DialogResult.No: break;

                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Mise en forme des cellules de la grille de données
        /// </summary>
        /// <param name="sender">Objet issu de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void dgvDonnees_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            // Colours every cell of a row with the HTML colour of its data type, the same colour
            // RecupereFichier uses to highlight that data in the text; rows with no type yet keep
            // the default colour.
            if (Form.dgvDonnees.Rows[e.RowIndex].Cells["IdDonneesType"].Value != null)
            {
                DonneesTypes oDonneesType = DonneesTypesList.GetList().Find(l => l.IdDonneesType == (int)Form.dgvDonnees.Rows[e.RowIndex].Cells["IdDonneesType"].Value);

                e.CellStyle.BackColor = ColorTranslator.FromHtml(oDonneesType.BgColor);
            }
        }

        /// <summary>
        /// Ajoute une ligne de nouvelle donnée
        /// </summary>
        /// <param name="sender">Objet issu de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void bsDonneesList_AddingNew(object sender, AddingNewEventArgs e)
        {
            // A new data row starts with the column, length, text and position of the last grid
            // row, falling back to column 1, length 1, empty text and position 1; cell indices 2
            // to 5 are Colonne, Longueur, Texte and Position in the order InitDgvDonnees adds
            // them.
            int iColonne = 1;
            int iLongueur = 1;
            string sTexte = "";
            int iPosition = 1;

            DataGridViewRow oLastRow = Form.dgvDonnees.Rows[Form.dgvDonnees.Rows.Count - 1];

            // Column and length are copied together as soon as either cell is filled;
            // Convert.ToInt32 turns a missing one into 0.
            if (oLastRow.Cells[2].Value != null || oLastRow.Cells[3].Value != null)
            {
                iColonne = Convert.ToInt32(oLastRow.Cells[2].Value);
                iLongueur = Convert.ToInt32(oLastRow.Cells[3].Value);
            }

            // Text and position are copied as a pair in the same way, with Convert giving an empty
            // string or 0 for a missing cell.
            if (oLastRow.Cells[4].Value != null || oLastRow.Cells[5].Value != null)
            {
                sTexte = Convert.ToString(oLastRow.Cells[4].Value);
                iPosition = Convert.ToInt32(oLastRow.Cells[5].Value);
            }

            e.NewObject = new Donnees(0, iColonne, iLongueur, sTexte, iPosition, null);
        }

        /// <summary>
        /// Ajoute une ligne de nouvelle exclusion
        /// </summary>
        /// <param name="sender">Objet issu de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void bsExclusionsList_AddingNew(object sender, AddingNewEventArgs e)
        {
            // Cells 0 and 1 of the exclusions grid are Texte and Position, in the order
            // InitDgvExclusions adds them; defaults are empty text at position 1.
            string sTexte = "";
            int iPosition = 1;

            if (Form.dgvExclusions.Rows[(Form.dgvExclusions.Rows.Count - 1)].Cells[0].Value != null || Form.dgvExclusions.Rows[(Form.dgvExclusions.Rows.Count - 1)].Cells[1].Value != null)
            {
                sTexte = Convert.ToString(Form.dgvExclusions.Rows[(Form.dgvExclusions.Rows.Count - 1)].Cells[0].Value);
                iPosition = Convert.ToInt32(Form.dgvExclusions.Rows[(Form.dgvExclusions.Rows.Count - 1)].Cells[1].Value);
            }

            e.NewObject = new Exclusions(sTexte, iPosition);
        }

        /// <summary>
        /// Enregistre la configuration d'importation
        /// </summary>
        /// <param name="sender">Objet issu de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            // Disabling Save afterwards marks the configuration as saved, which stops the close
            // handlers from asking again; Apply keeps its state.
            EnregistrerConfig();

            Form.btnEnregistrer.Enabled = false;
        }

        /// <summary>
        /// L'objet entre dans la grille par drag&drop
        /// </summary>
        /// <param name="sender">Objet issu de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void dgvDonnees_DragEnter(object sender, DragEventArgs e)
        {
            // Any dragged object is accepted as a copy; the drop handler reads it as text.
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// L'objet a été déposé dans la grille par drag&drop
        /// </summary>
        /// <param name="sender">Objet issu de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void dgvDonnees_DragDrop(object sender, DragEventArgs e)
        {
            // The drop point is converted to grid coordinates and tested 10 pixels lower, or 10
            // pixels higher when the grid's toolbar is shown; the row written is the one just
            // above the hit row.
            Point p1 = Form.dgvDonnees.PointToClient(new Point(e.X, e.Y));
            DataGridView.HitTestInfo hitTest = Form.dgvDonnees.HitTest(p1.X, p1.Y + 10);
            if (Form.dgvDonnees.ShowToolBar)
                hitTest = Form.dgvDonnees.HitTest(p1.X, p1.Y - 10);

            // Hits on the first row or first column, or outside any cell (-1), are ignored.
            if (hitTest.RowIndex > 0 && hitTest.ColumnIndex > 0)
            {
                // Dropping on Colonne or Longueur stores where the selection sits in the text, for
                // fixed-width extraction; dropping on Texte or Position stores the dragged text
                // and its column, for line matching.
                if (hitTest.ColumnIndex == 2 || hitTest.ColumnIndex == 3) // Colonne ou longueur
                {
                    // 1-based column of the selection inside its line; for example a selection
                    // starting at character 25 on a line that starts at character 20 gives column
                    // 6.
                    Form.dgvDonnees.Rows[hitTest.RowIndex - 1].Cells["Colonne"].Value = Form.rtb.SelectionStart - Form.rtb.GetFirstCharIndexOfCurrentLine() + 1;
                    Form.dgvDonnees.Rows[hitTest.RowIndex - 1].Cells["Longueur"].Value = Form.rtb.SelectionLength;
                }
                else if (hitTest.ColumnIndex == 4 || hitTest.ColumnIndex == 5) // Texte ou position
                {
                    // The dragged data is read as plain text; its position is taken from the text
                    // box selection, not from the drag data.
                    Form.dgvDonnees.Rows[hitTest.RowIndex - 1].Cells["Texte"].Value = e.Data.GetData(DataFormats.Text).ToString();
                    Form.dgvDonnees.Rows[hitTest.RowIndex - 1].Cells["Position"].Value = Form.rtb.SelectionStart - Form.rtb.GetFirstCharIndexOfCurrentLine() + 1;
                }
            }
        }

        /// <summary>
        /// L'objet entre dans la grille par drag&drop
        /// </summary>
        /// <param name="sender">Objet issu de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void dgvExclusions_DragEnter(object sender, DragEventArgs e)
        {
            // Same acceptance rule as the data grid.
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// L'objet a été déposé dans la grille par drag&drop
        /// </summary>
        /// <param name="sender">Objet issu de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void dgvExclusions_DragDrop(object sender, DragEventArgs e)
        {
            // Only the 10-pixel upward shift is used here, and the hit row itself is written,
            // unlike the data grid.
            Point p1 = Form.dgvExclusions.PointToClient(new Point(e.X, e.Y));
            DataGridView.HitTestInfo hitTest = Form.dgvExclusions.HitTest(p1.X, p1.Y - 10);

            // Drops outside a row or column do nothing.
            if (hitTest.RowIndex == -1 || hitTest.ColumnIndex == -1) return;

            // A drop on an existing exclusion overwrites its text and position; a drop on the last
            // row appends a new exclusion instead.
            if (hitTest.RowIndex != Form.dgvExclusions.Rows.Count - 1)
            {
                Form.dgvExclusions.Rows[hitTest.RowIndex].Cells["Texte"].Value = e.Data.GetData(DataFormats.Text).ToString();
                Form.dgvExclusions.Rows[hitTest.RowIndex].Cells["Position"].Value = Form.rtb.SelectionStart - Form.rtb.GetFirstCharIndexOfCurrentLine() + 1;
            }
            else
            {
                Exclusions oExclusion = new Exclusions(e.Data.GetData(DataFormats.Text).ToString(), Form.rtb.SelectionStart - Form.rtb.GetFirstCharIndexOfCurrentLine() + 1);

                // Adding to the list raises ItemAdded, which only sets the pairing flag, so the
                // buttons are enabled explicitly just below.
                Form.bsExclusionsList.Add(oExclusion);

                ActiverBoutons();
            }
        }

        /// <summary>
        /// Sélection été changée (donnée courante)
        /// </summary>
        /// <param name="sender">Objet issu de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void rtb_SelectionChanged(object sender, EventArgs e)
        {
            // Keeps a selection that runs over several lines down to the same column span on its
            // first line, so dragging always carries one line's worth of columns.
            int iStart;
            int iLine;
            int iInterval;

            // Only acts when the selection start and end fall on different lines; the Select call
            // below raises this event again, but the new selection is on one line so nothing more
            // happens.
            if (Form.rtb.GetLineFromCharIndex(Form.rtb.SelectionStart) != Form.rtb.GetLineFromCharIndex(Form.rtb.SelectionStart + Form.rtb.SelectionLength))
            {
                // End of the selection, used to find the end column on its own line.
                iStart = Form.rtb.SelectionStart + Form.rtb.SelectionLength;

                iLine = Form.rtb.GetLineFromCharIndex(iStart);

                // End column inside the last selected line.
                iInterval = iStart - Form.rtb.GetFirstCharIndexFromLine(iLine);

                // Start column inside the first line; GetFirstCharIndexOfCurrentLine follows the
                // selection start.
                iStart = Form.rtb.SelectionStart - Form.rtb.GetFirstCharIndexOfCurrentLine();

                // New length is end column minus start column; for example a selection from column
                // 3 of one line to column 8 two lines down becomes columns 3 to 8 of the first
                // line, length 5. Columns line up across lines because RecupereFichier pads every
                // line to the same width.
                Form.rtb.Select(Form.rtb.SelectionStart, iInterval - iStart);
            }
        }

        /// <summary>
        /// Bouton appliquer cliqué
        /// </summary>
        /// <param name="sender">Objet issu de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void btnAppliquer_Click(object sender, EventArgs e)
        {
            // Rereads the file from disk so the highlights start from plain text, then re-parses
            // with the current grids; Save keeps its state so the configuration can still be
            // saved.
            RecupereFichier();

            AfficherResultat();

            Form.btnAppliquer.Enabled = false;
        }

        /// <summary>
        /// Active les boutons d'enregistrement et d'application
        /// </summary>
        private void ActiverBoutons()
        {
            // Both buttons are always enabled together; Save is later turned off by saving and
            // Apply by applying.
            Form.btnEnregistrer.Enabled = true;
            Form.btnAppliquer.Enabled = true;
        }

        /// <summary>
        /// Enregistre la configuration d'importation
        /// </summary>
        private void EnregistrerConfig()
        {
            // The configuration file lives in the base folder; values are trimmed only of
            // surrounding quotes when read.
            IniFile iniConfigFile = new IniFile();
            iniConfigFile.Open(System.IO.Path.Combine(Param.sBaseFolder, "Config_Nomenclature.ini"), TrimValueStyle.OnlySurroundingQuotes);

            // The INI section is the format's name, the same lookup InitDgvDonnees uses for
            // _sFormat.
            string importType = FormatsTypesList.GetList().Find(l => l.IdFormatsTypes == _oOptions.NomenclatureFormat).Nom;

            // Keys are numbered from 0 in grid order, so the saved order is the order in which
            // data rows are evaluated on each line.
            int iLigne = 0;

            // Enregistrement des données
            foreach (Donnees oDonnees in Form.bsDonneesList)
            {
                // The type is saved by its Champ rather than by its numeric id, and the Alternate
                // pair is written only when it has text.
                if (string.IsNullOrWhiteSpace(oDonnees.Alternate))
                    iniConfigFile.SetString(importType, string.Format("Donnees[{0}]", iLigne), string.Format("IdDonneesType={0},Colonne={1},Longueur={2},Texte={3},Position={4}", DonneesTypesList.GetList().Find(l => l.IdDonneesType == oDonnees.IdDonneesType).Champ, oDonnees.Colonne, oDonnees.Longueur, oDonnees.Texte, oDonnees.Position));
                else
                    iniConfigFile.SetString(importType, string.Format("Donnees[{0}]", iLigne), string.Format("IdDonneesType={0},Colonne={1},Longueur={2},Texte={3},Position={4},Alternate={5}", DonneesTypesList.GetList().Find(l => l.IdDonneesType == oDonnees.IdDonneesType).Champ, oDonnees.Colonne, oDonnees.Longueur, oDonnees.Texte, oDonnees.Position, oDonnees.Alternate));

                iLigne++;
            }

            // The "P" default tells a missing key apart from an existing one; when a key exists
            // just after the last one written, it is blanked. Only that one key is blanked, and
            // keys further on stay in the file.
            if (iniConfigFile.GetString(importType, string.Format("Donnees[{0}]", iLigne), "P") != "P") iniConfigFile.SetString(importType, string.Format("Donnees[{0}]", iLigne), "");

            // Exclusions are numbered from 0 in grid order, in the same section.
            int iIndex = 0;

            // Enregistrement des exclusions
            foreach (Exclusions oExclusions in Form.bsExclusionsList)
            {
                iniConfigFile.SetString(importType, string.Format("Exclusions[{0}]", iIndex), string.Format("Texte={0},Position={1}", oExclusions.Texte, oExclusions.Position));

                iIndex++;
            }

            // Same end-of-list blanking as for the data keys.
            if (iniConfigFile.GetString(importType, string.Format("Exclusions[{0}]", iIndex), "P") != "P") iniConfigFile.SetString(importType, string.Format("Exclusions[{0}]", iIndex), "");

            // Nothing reaches the file until this Save call.
            iniConfigFile.Save();
        }

        /// <summary>
        /// Valide le formulaire
        /// </summary>
        private void DialogResultForm(DialogResult dialogResult)
        {
            // Créé le résultat
            _oResult = new Result();
            // Result is built for both OK and Cancel and holds a reference to the live list, not a
            // copy.
            _oResult.ListNomenclature = _oNomenclatures;
            _oResult.ErreurDessin = _oOptions.NomenclatureErrorDrawing;

            // Only OK with unsaved configuration asks here; Cancel goes straight to the else
            // branch.
            if (Form.btnEnregistrer.Enabled && dialogResult == DialogResult.OK)
            {
                DialogResult oDialogResult = ElnoRa.MessageBox.Show("Voulez_vous_enregistrer_la_configuration_d_importation_avant_de_fermet", "Importer_une_nomenclature", ValvoNia.Base.Enums.SP_Message_Image.Question, MessageBoxButtons.YesNoCancel);

                switch (oDialogResult)
                {
                    // Save is disabled before DialogResult is set, so the FormClosing handler that
                    // the close triggers does not ask a second time.
                    case DialogResult.Yes:
                        EnregistrerConfig();
                        Form.btnEnregistrer.Enabled = false;
                        Form.DialogResult = dialogResult;
                        break;

                    // No also disables Save first, for the same reason, and closes without saving.
                    case DialogResult.No:
                        Form.btnEnregistrer.Enabled = false;
                        Form.DialogResult = dialogResult;
                        break;
                }
            }
            else
            {
                // Ferme la fenêtre en validant la décision
                Form.DialogResult = dialogResult;
            }
        }

        /// <summary>
        /// Crée l'arborescence à partir des nomenclatures
        /// </summary>
        private void InitAdvtvNomenclature()
        {
            // Rebuilds the tree from scratch: five 195-pixel columns, and for each node a text for
            // the first column plus four cells for quantity, description, profile and length.
            Form.advtvNomenclature.Nodes.Clear();
            Form.advtvNomenclature.Columns.Clear();

            DevComponents.AdvTree.ColumnHeader colHeaderNumber = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader colHeaderQuantity = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader colHeaderDescription = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader colHeaderProfile = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader colHeaderLength = new DevComponents.AdvTree.ColumnHeader();

            colHeaderNumber.Text = "Numero";
            colHeaderNumber.Width.Absolute = 195;
            colHeaderNumber.SortingEnabled = false;
            Form.advtvNomenclature.Columns.Add(colHeaderNumber);

            colHeaderQuantity.Text = "Quantite";
            colHeaderQuantity.Width.Absolute = 195;
            colHeaderQuantity.SortingEnabled = false;
            Form.advtvNomenclature.Columns.Add(colHeaderQuantity);

            colHeaderDescription.Name = "Description";
            colHeaderDescription.Text = "Description";
            colHeaderDescription.Width.Absolute = 195;
            colHeaderDescription.SortingEnabled = false;
            Form.advtvNomenclature.Columns.Add(colHeaderDescription);

            colHeaderProfile.Text = "Profile";
            colHeaderProfile.Width.Absolute = 195;
            colHeaderProfile.SortingEnabled = false;
            Form.advtvNomenclature.Columns.Add(colHeaderProfile);

            colHeaderLength.Text = "Longueur";
            colHeaderLength.Width.Absolute = 195;
            colHeaderLength.SortingEnabled = false;
            Form.advtvNomenclature.Columns.Add(colHeaderLength);

            // Formats DSTV part lengths as lengths in the unit set in Param.
            UnitConverter oUnitConverter = new UnitConverter();
            oUnitConverter.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;
            oUnitConverter.SP_Unite = Param.Unite;

            // Each level is attached to the most recent node of the level above, so the order of
            // _oNomenclatures decides the tree's shape, not IdParent.
            Node oRootNode = null;
            Node oAssemblyNode = null;
            Node oPartNode = null;

            foreach (Nomenclature oAffaire in _oNomenclatures)
            {
                if (oAffaire.Type == Nomenclature.Types.Affaire)
                {
                    oRootNode = new Node();
                    // Affaires, assemblages and pièces show FormatedName, which can carry
                    // prefixes; plans show their plain Nom.
                    oRootNode.Text = oAffaire.FormatedName;
                    oRootNode.ImageIndex = 0;
                    oRootNode.Expanded = true;
                    oRootNode.Style = new ElementStyle();
                    oRootNode.Style.BackColor = ColorTranslator.FromHtml("#00A2E8");

                    // An affaire has no quantity cell value, and no profile or length.
                    oRootNode.Cells.Add(new Cell(""));
                    oRootNode.Cells.Add(new Cell(oAffaire.Description));
                    oRootNode.Cells.Add(new Cell(""));
                    oRootNode.Cells.Add(new Cell(""));

                    Form.advtvNomenclature.Nodes.Add(oRootNode);
                }
                else if (oAffaire.Type == Nomenclature.Types.Plan)
                {
                    oAssemblyNode = new Node();
                    oAssemblyNode.Text = oAffaire.Nom;
                    oAssemblyNode.ImageIndex = 1;
                    oAssemblyNode.Expanded = true;
                    oAssemblyNode.Style = new ElementStyle();
                    oAssemblyNode.Style.BackColor = ColorTranslator.FromHtml("#B8FFB3");

                    // Plan quantity is shown as stored; only pièces get the total-quantity
                    // division below.
                    oAssemblyNode.Cells.Add(new Cell(oAffaire.Quantite.ToString()));
                    oAssemblyNode.Cells.Add(new Cell(oAffaire.Description));
                    oAssemblyNode.Cells.Add(new Cell(""));
                    oAssemblyNode.Cells.Add(new Cell(""));

                    oRootNode.Nodes.Add(oAssemblyNode);
                }
                else if (oAffaire.Type == Nomenclature.Types.Assemblage)
                {
                    oPartNode = new Node();
                    oPartNode.Text = oAffaire.FormatedName;
                    oPartNode.ImageIndex = 2;
                    oPartNode.Expanded = true;
                    oPartNode.Style = new ElementStyle();
                    oPartNode.Style.BackColor = ColorTranslator.FromHtml("#D6C7AB");

                    oPartNode.Cells.Add(new Cell(oAffaire.Quantite.ToString()));
                    oPartNode.Cells.Add(new Cell(oAffaire.Description));
                    oPartNode.Cells.Add(new Cell(""));
                    oPartNode.Cells.Add(new Cell(""));

                    oAssemblyNode.Nodes.Add(oPartNode);
                }
                else if (oAffaire.Type == Nomenclature.Types.Piece)
                {
                    // Informations additionnelles sur les pièces
                    string sProjectName = string.Empty;
                    // The project name is the trimmed name of the affaire found by walking
                    // IdParent up through GetParent; it is only used when the options require the
                    // project to match too.
                    Nomenclature oNomenclatureProject = GetParent(Nomenclature.Types.Affaire, oAffaire);
                    if (oNomenclatureProject != null) sProjectName = oNomenclatureProject.Nom.Trim();

                    // Matching ignores case by upper-casing both sides; a piece with no name never
                    // matches, and with NomenclatureProjectReference the project must also be
                    // non-empty and equal. For example piece "p12" under affaire " a1 " matches a
                    // DSTV part named "P12" with project "A1".
                    bool bMatchingPart = _listInfosPieces.Exists(l => string.IsNullOrEmpty(oAffaire.Nom) == false && l.Name.ToUpper() == oAffaire.Nom.ToUpper());
                    if (_oOptions.NomenclatureProjectReference) bMatchingPart = _listInfosPieces.Exists(l => string.IsNullOrEmpty(oAffaire.Nom) == false && string.IsNullOrEmpty(sProjectName) == false && l.Name.ToUpper() == oAffaire.Nom.ToUpper() && l.ProjectName.ToUpper() == sProjectName.ToUpper());
                    if (bMatchingPart)
                    {
                        // A match stores the DSTV file path and object on the piece, so they
                        // travel on in Result; the search repeats the same predicate used for
                        // bMatchingPart.
                        if (_oOptions.NomenclatureProjectReference)
                        {
                            oAffaire.DstvFile = _listInfosPieces.Find(l => string.IsNullOrEmpty(oAffaire.Nom) == false && string.IsNullOrEmpty(sProjectName) == false && l.Name.ToUpper() == oAffaire.Nom.ToUpper() && l.ProjectName.ToUpper() == sProjectName.ToUpper()).DstvFile;
                            oAffaire.Dstv = _listInfosPieces.Find(l => string.IsNullOrEmpty(oAffaire.Nom) == false && string.IsNullOrEmpty(sProjectName) == false && l.Name.ToUpper() == oAffaire.Nom.ToUpper() && l.ProjectName.ToUpper() == sProjectName.ToUpper()).Dstv;
                        }
                        else
                        {
                            oAffaire.DstvFile = _listInfosPieces.Find(l => string.IsNullOrEmpty(oAffaire.Nom) == false && l.Name.ToUpper() == oAffaire.Nom.ToUpper()).DstvFile;
                            oAffaire.Dstv = _listInfosPieces.Find(l => string.IsNullOrEmpty(oAffaire.Nom) == false && l.Name.ToUpper() == oAffaire.Nom.ToUpper()).Dstv;
                        }
                    }

                    Node oPieceNode = new Node();
                    oPieceNode.Text = oAffaire.FormatedName;
                    oPieceNode.ImageIndex = 3;
                    oPieceNode.Expanded = true;
                    oPieceNode.Style = new ElementStyle();
                    // The background colour shows whether the piece matched a DSTV part.
                    oPieceNode.Style.BackColor = (bMatchingPart ? ColorTranslator.FromHtml("#FFF2CC") : ColorTranslator.FromHtml("#FFB3F3"));

                    // Quantity shown: Quantite when no total is set; otherwise the total divided
                    // by the parent's quantity, or the total itself when there is no parent or the
                    // parent's quantity is 0. For example a total of 12 under an assembly of
                    // quantity 4 shows 3.
                    Nomenclature oParentQuantite = _oNomenclatures.Find(l => l.Id == oAffaire.IdParent);
                    oPieceNode.Cells.Add(new Cell(oAffaire.QuantiteTotal == 0 ? oAffaire.Quantite.ToString() : (oParentQuantite == null || oParentQuantite.Quantite == 0 ? oAffaire.QuantiteTotal.ToString() : (oAffaire.QuantiteTotal / oParentQuantite.Quantite).ToString())));
                    oPieceNode.Cells.Add(new Cell(oAffaire.Description));
                    // Profile and length read from the file win; otherwise they come from the
                    // first DSTV part with the same name, found by name only even when the project
                    // must match for bMatchingPart.
                    oPieceNode.Cells.Add(new Cell(oAffaire.PcePrf != null ? oAffaire.PcePrf : (bMatchingPart ? _listInfosPieces.Find(l => l.Name.ToUpper() == oAffaire.Nom.ToUpper()).Profile.ToString() : "")));
                    oPieceNode.Cells.Add(new Cell(oAffaire.PceLen != null ? oAffaire.PceLen : (bMatchingPart ? oUnitConverter.SetVal(_listInfosPieces.Find(l => l.Name.ToUpper() == oAffaire.Nom.ToUpper()).Length) : "")));
                    oPartNode.Nodes.Add(oPieceNode);
                }
            }
        }

        /// <summary>
        /// Récupère la liste des informations des pièces
        /// </summary>
        private List<PieceInfos> GetPiecesInfos()
        {
            // Each DSTV file is read in full and closed before the next, and every entry it
            // contains becomes one PieceInfos; the list is returned in file order.
            List<PieceInfos> listInfosPieces = new List<PieceInfos>();
            int i = 0;

            // Récupération des informations des pièces
            string[] listFiles = System.IO.Directory.GetFiles(_sFilePath.Substring(0, _sFilePath.LastIndexOf(@"\")), _oOptions.NomenclatureDstvExtension);
            while (i < listFiles.Length)
            {
                DstvFile oDstvFile = new DstvFile(listFiles[i], _oOptions.DstvOptions);
                oDstvFile.Read();

                foreach (ValvoNia.Cad.Dstv.Dstv oDstv in oDstvFile.DstvCollection)
                {
                    PieceInfos infosPiece = new PieceInfos();

                    // Nom du projet
                    switch (_oOptions.HeadProject)
                    {
                        case 1:
                            infosPiece.ProjectName = oDstv.StEntity.Affaire;
                            break;
                        case 2:
                            infosPiece.ProjectName = oDstv.StEntity.Plan;
                            break;
                        case 3:
                            infosPiece.ProjectName = oDstv.StEntity.Assemblage;
                            break;
                        case 4:
                            infosPiece.ProjectName = oDstv.StEntity.Piece;
                            break;
                    }

                    // Nom de la pièce
                    switch (_oOptions.HeadPart)
                    {
                        case 1:
                            infosPiece.Name = oDstv.StEntity.Affaire;
                            break;
                        case 2:
                            infosPiece.Name = oDstv.StEntity.Plan;
                            break;
                        case 3:
                            infosPiece.Name = oDstv.StEntity.Assemblage;
                            break;
                        case 4:
                            infosPiece.Name = oDstv.StEntity.Piece;
                            break;
                    }

                    infosPiece.Profile = oDstv.StEntity.Prf;
                    // Each entry keeps the path of its file and the DSTV object, which
                    // InitAdvtvNomenclature copies onto matched pieces.
                    infosPiece.DstvFile = listFiles[i];
                    infosPiece.Length = oDstv.StEntity.Length;
                    infosPiece.Dstv = oDstv;

                    listInfosPieces.Add(infosPiece);
                }

                oDstvFile.CloseFile();

                i++;
            }

            return listInfosPieces;
        }

        /// <summary>
        /// Ajoute un type de nomenclature
        /// </summary>
        /// <param name="oType">Obtient ou définit le type de nomenclature à ajouter</param>
        private void AddType(Nomenclature.Types oType)
        {
            // Every node starts with the next id and quantity 1 and is appended at once; the id
            // counter only moves on at the end of the method.
            _oNomenclature = new Nomenclature();
            _oNomenclature.Id = _iIdCourant;
            _oNomenclature.Type = oType;
            _oNomenclature.Quantite = 1;

            _oNomenclatures.Add(_oNomenclature);

            // A new affaire has no parent and resets every lower level, so the next plan,
            // assemblage or pièce belongs to it.
            if (oType == Nomenclature.Types.Affaire)
            {
                _oNomenclature.IdParent = null;
                _iIdAffaireCourant = _iIdCourant;
                _iIdPlanCourant = 0;
                _iIdAssemblageCourant = 0;
                _iIdPieceCourant = 0;
            }
            else if (oType == Nomenclature.Types.Plan)
            {
                // A plan hangs under the current affaire, which may be 0 when none exists.
                _oNomenclature.IdParent = _iIdAffaireCourant;
                _iIdPlanCourant = _iIdCourant;

                // Looks at the current assembly before it is reset below.
                Nomenclature oAssemblageCourant = _oNomenclatures.Find(l => l.Id == _iIdAssemblageCourant);

                if (oAssemblageCourant != null)
                {
                    List<Nomenclature> oNomenclatureAssemblages = _oNomenclatures.Where(l => l.IdParent == _iIdAssemblageCourant).ToList();

                    // L'assemblage courant est vide : son plan est réutilisé
                    if (oAssemblageCourant.IdParent != _iIdPlanCourant && oNomenclatureAssemblages.Count == 0)
                    {
                        _oNomenclature = _oNomenclatures.Find(l => l.Id == oAssemblageCourant.IdParent);

                        // The last entry is the plan appended above, so removing it and stepping
                        // the counter back lets the next node reuse that id.
                        _oNomenclatures.RemoveAt(_oNomenclatures.Count - 1);
                        _iIdCourant -= 1;

                        _iIdPlanCourant = _oNomenclature.Id;
                    }
                }

                // Any new or reused plan starts with no current assembly or pièce.
                _iIdAssemblageCourant = 0;
                _iIdPieceCourant = 0;
            }
            else if (oType == Nomenclature.Types.Assemblage)
            {
                // An assembly hangs under the current plan and becomes the parent of the pieces
                // that follow.
                _oNomenclature.IdParent = _iIdPlanCourant;
                _iIdAssemblageCourant = _iIdCourant;
                _iIdPieceCourant = 0;
            }
            else if (oType == Nomenclature.Types.Piece)
            {
                // A pièce hangs under the current assembly, which in ZP_WINBEV files can be 0
                // until an 'A' line attaches it.
                _oNomenclature.IdParent = _iIdAssemblageCourant;
                _iIdPieceCourant = _iIdCourant;
            }

            // Works on _oNomenclature, which after the plan reuse above is the older plan.
            if (_oNomenclature.Type == Nomenclature.Types.Affaire)
            {
                // An affaire's name starts as an empty string; since it is not null, a later name
                // value that differs from it starts a new affaire in AfficherResultat instead of
                // filling this one.
                _oNomenclature.Nom = "";
            }
            else if (_oNomenclature.Type == Nomenclature.Types.Plan)
            {
                // A plan's name is set to the current affaire's name, or empty when there is none;
                // this also overwrites the name of a reused plan.
                _oNomenclature.Nom = "";

                if (_iIdAffaireCourant > 0) _oNomenclature.Nom = _oNomenclatures.Find(l => l.Id == _iIdAffaireCourant).Nom;
            }

            _iIdCourant += 1;
        }

        /// <summary>
        /// Récupère le parent d'un type de plan donné
        /// </summary>
        /// <param name="oTypeParent">Type du parent recherché</param>
        /// <param name="oEnfant">Fils de du parent recherché</param>
        /// <returns></returns>
        private Nomenclature GetParent(Nomenclature.Types oTypeParent, Nomenclature oEnfant)
        {
            // Walks IdParent up, recursing once per level, until the requested level is reached;
            // for a pièce asked for its affaire it finds the assembly, then its plan, then that
            // plan's affaire. The type of each parent found is not checked, so the result relies
            // on IdParent following the level order.
            Nomenclature oParent = null;

            // Returns null for an affaire, when the requested level is not above the child's, or
            // when IdParent is null, 0 or not found; a null IdParent fails the "> 0" test because
            // lifted comparisons with null are false.
            switch (oEnfant.Type)
            {
                case Nomenclature.Types.Affaire:
                    return null;

                case Nomenclature.Types.Plan:
                    if (oTypeParent == Nomenclature.Types.Affaire && oEnfant.IdParent > 0)
                        oParent = _oNomenclatures.Find(l => l.Id == oEnfant.IdParent);
                    break;

                case Nomenclature.Types.Assemblage:
                    if ((oTypeParent == Nomenclature.Types.Plan || oTypeParent == Nomenclature.Types.Affaire) && oEnfant.IdParent > 0)
                    {
                        oParent = _oNomenclatures.Find(l => l.Id == oEnfant.IdParent);

                        if (oParent != null && oTypeParent == Nomenclature.Types.Affaire)
                            oParent = GetParent(oTypeParent, oParent);
                    }
                    break;

                case Nomenclature.Types.Piece:
                    if ((oTypeParent == Nomenclature.Types.Assemblage || oTypeParent == Nomenclature.Types.Plan || oTypeParent == Nomenclature.Types.Affaire) && oEnfant.IdParent > 0)
                    {
                        oParent = _oNomenclatures.Find(l => l.Id == oEnfant.IdParent);

                        if (oParent != null && (oTypeParent == Nomenclature.Types.Plan || oTypeParent == Nomenclature.Types.Affaire))
                            oParent = GetParent(oTypeParent, oParent);
                    }
                    break;
            }

            return oParent;
        }

        /// <summary>
        /// Récupère le fichier d'import
        /// </summary>
        private void RecupereFichier()
        {
            // The code page comes from Param; the whole file is read at once and the reader is
            // disposed at the end of the block.
            System.Text.Encoding oCompo = System.Text.Encoding.GetEncoding((int)Param.CodePage);

            using (StreamReader f = new StreamReader(_sFilePath, oCompo))
            {
                // The text box is reset to a white, read-only view each time, which also removes
                // earlier highlights.
                Form.rtb.Clear();
                Form.rtb.BackColor = Color.White;
                Form.rtb.ReadOnly = true;
                Form.rtb.AutoWordSelection = false;

                // Tabs are removed and every line ending becomes "\n" before splitting, so the
                // lines and the offsets used below match the text box's own line breaks.
                string[] lines = f.ReadToEnd().Replace("\t", "").Replace("\r\n", "\n").Replace("\r", "\n").Split('\n');
                int max = 0;

                // First pass finds the widest line.
                for (int i = 0; i < lines.Length; i++)
                {
                    int l = lines[i].Replace("\n", "").Replace("\r", "").Length;

                    if (l > max)
                        max = l;
                }
                // Second pass pads every line with spaces to that width and ends it with "\n";
                // equal widths make a column mean the same character position on every line, which
                // the selection trimming and drag handlers depend on.
                for (int i = 0; i < lines.Count(); i++)
                {
                    int l = lines[i].Replace("\n", "").Replace("\r", "").Length;

                    if (l < max)
                    {
                        lines[i] = lines[i].Insert(l, string.Concat(Enumerable.Repeat(" ", max - l)));
                    }

                    lines[i] += "\n";
                }

                Form.rtb.AppendText(string.Join("", lines));

                // n is the text box offset where the current line starts: the sum of the padded
                // lengths, newline included, of the lines before it.
                int n = 0;

                // Each data row is checked against every non-blank line; a line that passes
                // DonneeOk and yields a non-empty value gets the data's extracted text highlighted
                // in its type colour.
                foreach (Donnees oDonnees in Form.bsDonneesList)
                {
                    n = 0;

                    for (int i = 0; i < lines.Length; i++)
                    {
                        string sLine = lines[i];

                        if (sLine.Trim() != "")
                        {
                            if (DonneeOk(oDonnees, sLine))
                            {
                                string sValue = ValeurDonnee(oDonnees, sLine, _oOptions.NomenclatureSeparator);

                                if (!string.IsNullOrEmpty(sValue))
                                {
                                    if (oDonnees.Colonne > 0)
                                    {
                                        // Fixed-width data: the Longueur characters starting at
                                        // the 1-based Colonne of the line are highlighted.
                                        Form.rtb.Select(oDonnees.Colonne - 1 + n, oDonnees.Longueur);
                                        Form.rtb.SelectionBackColor = ColorTranslator.FromHtml(DonneesTypesList.GetList().Find(l => l.IdDonneesType == oDonnees.IdDonneesType).BgColor);
                                    }
                                    else
                                    {
                                        // Separated data: Longueur is the 1-based field number,
                                        // and p becomes the offset of that field, the lengths of
                                        // the earlier fields plus one separator after each. For
                                        // example in "A;12;BEAM" field 3 gives p = 1 + 1 + 2 + 1 =
                                        // 5, where "BEAM" starts.
                                        int p = 0;
                                        string[] vals = sLine.Split(_oOptions.NomenclatureSeparator[0]);

                                        if (vals.Length > 0)
                                        {
                                            for (int j = 0; j < oDonnees.Longueur - 1; j++)
                                            {
                                                if (j > 0)
                                                    p += 1;

                                                p += vals[j].Length;
                                            }

                                            if (oDonnees.Longueur > 1)
                                                p += 1;
                                        }

                                        // Type id 35 gets one extra character because ValeurDonnee
                                        // joins its field with the next one without the separator,
                                        // so the highlight covers that separator too.
                                        Form.rtb.Select(n + p, (oDonnees.IdDonneesType == 35 ? sValue.Length + 1 : sValue.Length));
                                        Form.rtb.SelectionBackColor = ColorTranslator.FromHtml(DonneesTypesList.GetList().Find(l => l.IdDonneesType == oDonnees.IdDonneesType).BgColor);
                                    }
                                }
                            }
                        }
                        // Advances by the full padded line, newline included, so n stays aligned
                        // with the text box.
                        n += sLine.Length;
                    }
                }
                // Exclusions run after the data highlights, so an excluded line's grey background
                // and struck-out grey text replace any data colour on it.
                foreach (Exclusions oExclusions in Form.bsExclusionsList)
                {
                    n = 0;

                    for (int i = 0; i < lines.Length; i++)
                    {
                        string sLine = lines[i];

                        if (sLine.Trim() != "")
                        {
                            if (ExclusionOk(oExclusions, sLine))
                            {
                                // The selection covers the padded line without its newline.
                                Form.rtb.Select(n, sLine.Replace("\n", "").Replace("\r", "").Length);

                                // The new font is built from the selection's current font, keeping
                                // its family and size.
                                Form.rtb.SelectionFont = new Font(Form.rtb.SelectionFont, FontStyle.Strikeout);
                                Form.rtb.SelectionColor = ColorTranslator.FromHtml("#666666");
                                Form.rtb.SelectionBackColor = ColorTranslator.FromHtml("#D9D9D9");
                            }
                        }

                        n += sLine.Length;
                    }
                }

                // Clears the selection so the caret sits at the start; a zero-length selection
                // leaves the selection-trimming handler with nothing to do.
                Form.rtb.Select(0, 0);
            }
        }

        /// <summary>
        /// Crée et configure la grid des exclusions
        /// </summary>
        private void InitDgvExclusions()
        {
            // The column names and bound properties are Texte and Position, matching the cell
            // indices used by the adding and drop handlers.
            DataGridViewTextBoxColumn oColumnTexte = new DataGridViewTextBoxColumn();

            oColumnTexte.Name = "Texte";
            oColumnTexte.DataPropertyName = "Texte";
            oColumnTexte.HeaderText = Traduction.TradWord("Texte");
            oColumnTexte.Width = 188;
            Form.dgvExclusions.Columns.Add(oColumnTexte);

            IntegerInputColumn oColumnPosition = new IntegerInputColumn();

            oColumnPosition.Name = "Position";
            oColumnPosition.DataPropertyName = "Position";
            oColumnPosition.HeaderText = Traduction.TradWord("Position");
            oColumnPosition.Width = 188;
            // Position is 1-based in ExclusionOk, hence the minimum of 1.
            oColumnPosition.MinValue = 1;
            Form.dgvExclusions.Columns.Add(oColumnPosition);

            // The list comes from the options; subscribing before binding means every later change
            // to the bound list reaches the handler.
            ExclusionsList oExclusionsList = ExclusionsList.GetList(_oOptions);

            oExclusionsList.ListChanged += bsExclusionsList_ListChanged;

            Form.bsExclusionsList.DataSource = oExclusionsList;
        }

        /// <summary>
        /// Les exclusions ont été changées
        /// </summary>
        /// <param name="sender">Objet issu de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void bsExclusionsList_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Edits enable both buttons; an addition only sets the flag; a deletion enables them
            // unless it straight follows an addition, in which case it just clears the flag. A new
            // row that is then given values still enables them through ItemChanged.
            if ((e.ListChangedType == ListChangedType.ItemChanged))
            {
                Form.btnEnregistrer.Enabled = true;
                Form.btnAppliquer.Enabled = true;
            }
            else if ((e.ListChangedType == ListChangedType.ItemAdded))
            {
                _bExclusionsListChanged = true;
            }
            else if ((e.ListChangedType == ListChangedType.ItemDeleted))
            {
                if (_bExclusionsListChanged == false)
                {
                    Form.btnEnregistrer.Enabled = true;
                    Form.btnAppliquer.Enabled = true;
                }
                else
                {
                    _bExclusionsListChanged = false;
                }
            }
        }

        /// <summary>
        /// Crée et configure la grid des données
        /// </summary>
        private void InitDgvDonnees()
        {
            // The same name is used as the INI section when saving and to switch on ZP_WINBEV
            // parsing.
            _sFormat = FormatsTypesList.GetList().Find(l => l.IdFormatsTypes == _oOptions.NomenclatureFormat).Nom;

            DonneesTypesList oDonneesTypeList = DonneesTypesList.GetList();

            // Column order is fixed: 0 type, 1 level, 2 Colonne, 3 Longueur, 4 Texte, 5 Position,
            // 6 Alternate; the adding and drop handlers address cells by these indices.
            DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn oColumnDonneesTypes = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();

            oColumnDonneesTypes.Name = "IdDonneesType";
            oColumnDonneesTypes.DataPropertyName = "IdDonneesType";
            oColumnDonneesTypes.HeaderText = Traduction.TradWord("Type");
            oColumnDonneesTypes.Width = 85;
            // The combo stores IdDonneesType and shows the type's Description.
            oColumnDonneesTypes.DataSource = oDonneesTypeList;
            oColumnDonneesTypes.ValueMember = "IdDonneesType";
            oColumnDonneesTypes.DisplayMember = "Description";
            oColumnDonneesTypes.DropDownStyle = ComboBoxStyle.DropDownList;

            Form.dgvDonnees.Columns.Add(oColumnDonneesTypes);

            DataGridViewTextBoxColumn oColumnTypeNomenclature = new DataGridViewTextBoxColumn();

            oColumnTypeNomenclature.Name = "TypeNomenclature";
            oColumnTypeNomenclature.DataPropertyName = "TypeNomenclature";
            oColumnTypeNomenclature.HeaderText = Traduction.TradWord("TypeNomenclature");
            oColumnTypeNomenclature.Width = 79;
            // The level column is display only.
            oColumnTypeNomenclature.ReadOnly = true;
            Form.dgvDonnees.Columns.Add(oColumnTypeNomenclature);

            IntegerInputColumn oColumnColonne = new IntegerInputColumn();

            oColumnColonne.Name = "Colonne";
            oColumnColonne.DataPropertyName = "Colonne";
            oColumnColonne.HeaderText = Traduction.TradWord("Colonne");
            oColumnColonne.Width = 53;
            // A Colonne of 0 switches ValeurDonnee to separator mode, where Longueur becomes the
            // field number, so 0 is allowed here.
            oColumnColonne.MinValue = 0;
            Form.dgvDonnees.Columns.Add(oColumnColonne);

            IntegerInputColumn oColumnLongueur = new IntegerInputColumn();

            oColumnLongueur.Name = "Longueur";
            oColumnLongueur.DataPropertyName = "Longueur";
            oColumnLongueur.HeaderText = Traduction.TradWord("Longueur");
            oColumnLongueur.Width = 61;
            // Longueur is at least 1 both as a character count and as a 1-based field number.
            oColumnLongueur.MinValue = 1;
            Form.dgvDonnees.Columns.Add(oColumnLongueur);

            DataGridViewTextBoxColumn oColumnTexte = new DataGridViewTextBoxColumn();

            oColumnTexte.Name = "Texte";
            oColumnTexte.DataPropertyName = "Texte";
            oColumnTexte.HeaderText = Traduction.TradWord("Texte");
            oColumnTexte.Width = 46;
            Form.dgvDonnees.Columns.Add(oColumnTexte);

            IntegerInputColumn oColumnPosition = new IntegerInputColumn();

            oColumnPosition.Name = "Position";
            oColumnPosition.DataPropertyName = "Position";
            oColumnPosition.HeaderText = Traduction.TradWord("Position");
            oColumnPosition.Width = 52;
            // Position is 1-based in DonneeOk, hence the minimum of 1.
            oColumnPosition.MinValue = 1;
            Form.dgvDonnees.Columns.Add(oColumnPosition);

            DataGridViewTextBoxColumn oColumnAlternate = new DataGridViewTextBoxColumn();

            oColumnAlternate.Name = "Alternate";
            oColumnAlternate.DataPropertyName = "Alternate";
            oColumnAlternate.HeaderText = Traduction.TradWord("Alternate");
            oColumnAlternate.Width = 46;
            Form.dgvDonnees.Columns.Add(oColumnAlternate);

            // Bound the same way as the exclusions list, with the handler attached before binding.
            DonneesList oDonneesList = DonneesList.GetList(_oOptions);

            oDonneesList.ListChanged += bsDonneesList_ListChanged;

            Form.bsDonneesList.DataSource = oDonneesList;
        }

        /// <summary>
        /// Les données ont été changées
        /// </summary>
        /// <param name="sender">Objet issu de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void bsDonneesList_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Same pairing rule as for exclusions: edits and lone deletions enable the buttons, an
            // addition straight followed by a deletion does not.
            if ((e.ListChangedType == ListChangedType.ItemChanged))
            {
                Form.btnEnregistrer.Enabled = true;
                Form.btnAppliquer.Enabled = true;
            }
            else if ((e.ListChangedType == ListChangedType.ItemAdded))
            {
                _bDonneesListChanged = true;
            }
            else if ((e.ListChangedType == ListChangedType.ItemDeleted))
            {
                if (_bDonneesListChanged == false)
                {
                    Form.btnEnregistrer.Enabled = true;
                    Form.btnAppliquer.Enabled = true;
                }
                else
                {
                    _bDonneesListChanged = false;
                }
            }
        }

        /// <summary>
        /// Applique la configuration à la nomenclature
        /// </summary>
        private void AfficherResultat()
        {
            // Starts from an empty list and resets every level id and the counter to 1, so each
            // run rebuilds the whole hierarchy from the current grids.
            _oNomenclatures.Clear();
            _iIdAffaireCourant = 0;
            _iIdPlanCourant = 0;
            _iIdAssemblageCourant = 0;
            _iIdPieceCourant = 0;
            _iIdCourant = 1;

            // The padded text box text is parsed, not the raw file; the piece after the final "\n"
            // is blank and skipped.
            string[] lines = Form.rtb.Text.Split('\n');

            for (int iLigne = 0; iLigne < lines.Length; iLigne++)
            {
                string sLine = lines[iLigne];
                bool bExclusionOk = false;

                // A line is skipped when any exclusion matches it; an exclusion with null Texte
                // matches every line.
                foreach (Exclusions oExclusions in Form.bsExclusionsList)
                {
                    if (ExclusionOk(oExclusions, sLine)) bExclusionOk = true;
                }

                // Blank lines are skipped here, which also guarantees at least one character for
                // the sLine[0] tests below.
                if (sLine.Trim() == "" || bExclusionOk) continue;

                // ZP_WINBEV lines starting with '0', 'A' or 'Z' get extra handling before, or
                // instead of, the configured data.
                if (_sFormat == "ZP_WINBEV")
                {
                    // The second character of a '0' line becomes the separator for the rest of the
                    // file, and stays in the options afterwards.
                    if (sLine[0] == '0' && sLine.Length > 1)
                        _oOptions.NomenclatureSeparator = sLine.Substring(1, 1);

                    // An 'A' line with at least four fields links the pièce named in field 1 to
                    // the assembly named in field 3 with the quantity in field 2; a shorter 'A'
                    // line falls through to data extraction.
                    if (sLine[0] == 'A')
                    {
                        // With no current assembly, the pièce search below accepts only pieces
                        // under the named assembly or with IdParent 0.
                        _iIdAssemblageCourant = 0;

                        string[] vals = sLine.TrimEnd().Split(_oOptions.NomenclatureSeparator[0]);

                        if (vals.Length >= 4)
                        {
                            // First assembly with exactly that name, or null.
                            Nomenclature oAssembly = _oNomenclatures.Find(n => n.Type == Nomenclature.Types.Assemblage && n.Nom == vals[3]);

                            // Latest pièce with the name that is either under the named assembly
                            // or not yet attached (IdParent 0).
                            Nomenclature oPartAssSearch = _oNomenclatures.FindLast(n => n.Type == Nomenclature.Types.Piece && n.Nom == vals[1] && ((oAssembly == null && n.IdParent == _iIdAssemblageCourant) || (oAssembly != null && n.IdParent == oAssembly.Id) || n.IdParent == 0));

                            // No assembly has the name but the pièce exists: the closest earlier
                            // unnamed assembly before it is given the name; the scan stops before
                            // index 0.
                            if (oAssembly == null && oPartAssSearch != null)
                            {
                                int i = _oNomenclatures.IndexOf(oPartAssSearch);

                                while ((i -= 1) > 0 && oAssembly == null)
                                {
                                    if (_oNomenclatures[i].Type == Nomenclature.Types.Assemblage && _oNomenclatures[i].Nom == null)
                                    {
                                        oAssembly = _oNomenclatures[i];
                                        oAssembly.Nom = vals[3];
                                    }
                                }

                                // When no unnamed assembly exists before the part, the part is
                                // removed, a named assembly is appended, and the part is put back
                                // after it.
                                if (oAssembly == null)
                                {
                                    _oNomenclatures.Remove(oPartAssSearch);

                                    AddType(Nomenclature.Types.Assemblage);
                                    oAssembly = _oNomenclatures[_oNomenclatures.Count - 1];
                                    oAssembly.Nom = vals[3];
                                    _oNomenclatures.Add(oPartAssSearch);
                                }
                            }

                            // The assembly exists but has no such pièce: a copy of the first pièce
                            // with that name anywhere is placed right after the assembly.
                            if (oAssembly != null && oPartAssSearch == null)
                            {
                                oPartAssSearch = _oNomenclatures.Find(n => n.Type == Nomenclature.Types.Piece && n.Nom == vals[1]);

                                if (oPartAssSearch != null)
                                {
                                    int iIndex = _oNomenclatures.IndexOf(oAssembly);

                                    // Copie de la pièce sous l'assemblage
                                    AddType(Nomenclature.Types.Piece);
                                    _oNomenclature.Nom = oPartAssSearch.Nom;
                                    _oNomenclature.FormatedName = oPartAssSearch.FormatedName;
                                    _oNomenclature.IdParent = oAssembly.Id;
                                    _oNomenclature.PcePrf = oPartAssSearch.PcePrf;
                                    _oNomenclature.PceLen = oPartAssSearch.PceLen;
                                    _oNomenclature.PceWdt = oPartAssSearch.PceWdt;
                                    _oNomenclature.PceCmt4 = oPartAssSearch.PceCmt4;
                                    _oNomenclature.Cmt1 = oPartAssSearch.Cmt1;
                                    _oNomenclature.Cmt2 = oPartAssSearch.Cmt2;
                                    _oNomenclature.Cmt3 = oPartAssSearch.Cmt3;
                                    _oNomenclature.Description = oPartAssSearch.Description;
                                    _oNomenclature.Material = oPartAssSearch.Material;
                                    _oNomenclature.Painting = oPartAssSearch.Painting;
                                    _oNomenclature.Traitement = oPartAssSearch.Traitement;

                                    _oNomenclatures.RemoveAt(_oNomenclatures.Count - 1);
                                    _oNomenclatures.Insert(iIndex + 1, _oNomenclature);

                                    // FindById looks for the id of _oNomenclature, which is now
                                    // the copy, so the search returns it.
                                    oPartAssSearch = _oNomenclatures.Find(FindById);
                                }
                            }

                            // A pièce already under the assembly just takes the quantity; an
                            // unattached one is attached, takes the quantity and is moved to right
                            // after the assembly. A quantity that does not parse becomes 0.
                            if (oPartAssSearch != null && oAssembly != null)
                            {
                                if (oPartAssSearch.IdParent == oAssembly.Id)
                                {
                                    oPartAssSearch.Quantite = int.TryParse(vals[2], out int iQuantiteA) ? iQuantiteA : 0;
                                }
                                else if (oPartAssSearch.IdParent == 0)
                                {
                                    oPartAssSearch.IdParent = oAssembly.Id;
                                    oPartAssSearch.Quantite = int.TryParse(vals[2], out int iQuantiteB) ? iQuantiteB : 0;
                                    int iIndex = _oNomenclatures.IndexOf(oAssembly);
                                    _oNomenclatures.RemoveAt(_oNomenclatures.IndexOf(oPartAssSearch));
                                    _oNomenclatures.Insert(iIndex + 1, oPartAssSearch);
                                }
                            }

                            // A handled 'A' line skips the configured data.
                            continue;
                        }
                    }

                    // A 'Z' line never reaches the configured data; with more than 16 fields it
                    // starts a new assembly, creating an affaire and plan first when needed.
                    if (sLine[0] == 'Z')
                    {
                        string[] vals = sLine.TrimEnd().Split(_oOptions.NomenclatureSeparator[0]);

                        if (vals.Length > 16)
                        {
                            if (_iIdPlanCourant == 0)
                            {
                                if (_iIdAffaireCourant == 0) AddType(Nomenclature.Types.Affaire);
                                AddType(Nomenclature.Types.Plan);
                            }

                            AddType(Nomenclature.Types.Assemblage);

                            // Field 2 is the name, field 1 the description and field 3 the
                            // quantity, 0 when not an integer.
                            _oNomenclature.Nom = vals[2];
                            _oNomenclature.Description = vals[1];
                            _oNomenclature.Quantite = int.TryParse(vals[3], out int iQuantiteZ) ? iQuantiteZ : 0;

                            // Fields 14 to 16 are parsed with the current culture, multiplied by
                            // 1000 and written as whole numbers in invariant culture; for example
                            // 0.75 becomes "750". A field that does not parse leaves that size
                            // unset.
                            double pLength = 0.0d;

                            if (double.TryParse(vals[14], out pLength))
                            {
                                _oNomenclature.AssLen = (pLength * 1000).ToString("F0", CultureInfo.InvariantCulture);
                            }

                            if (double.TryParse(vals[15], out pLength))
                            {
                                _oNomenclature.AssWdt = (pLength * 1000).ToString("F0", CultureInfo.InvariantCulture);
                            }

                            if (double.TryParse(vals[16], out pLength))
                            {
                                _oNomenclature.AssDepth = (pLength * 1000).ToString("F0", CultureInfo.InvariantCulture);
                            }
                        }

                        continue;
                    }
                }

                // Every data row is tried on the line in grid order, so several values of one line
                // can fill one node or create several.
                foreach (Donnees oDonnees in Form.bsDonneesList)
                {
                    if (!DonneeOk(oDonnees, sLine)) continue;

                    string sValue = ValeurDonnee(oDonnees, sLine, _oOptions.NomenclatureSeparator);
                    DonneesTypes oDonneesType = DonneesTypesList.GetList().Find(l => l.IdDonneesType == oDonnees.IdDonneesType);

                    // An empty value skips that data row; for type id 21 it also stops the
                    // remaining data rows for this line.
                    if (string.IsNullOrEmpty(sValue))
                    {
                        if (oDonnees.IdDonneesType == 21) break;

                        continue;
                    }

                    // Nomenclature courante selon le niveau de la donnée
                    if (oDonneesType.TypeNomenclature == Nomenclature.Types.Affaire)
                    {
                        _oNomenclature = _oNomenclatures.Find(l => l.Id == _iIdAffaireCourant);
                    }
                    else if (oDonneesType.TypeNomenclature == Nomenclature.Types.Plan)
                    {
                        if (_iIdAffaireCourant == 0) AddType(Nomenclature.Types.Affaire);

                        _oNomenclature = _oNomenclatures.Find(l => l.Id == _iIdPlanCourant);
                    }
                    else if (oDonneesType.TypeNomenclature == Nomenclature.Types.Assemblage)
                    {
                        if (_iIdPlanCourant == 0)
                        {
                            if (_iIdAffaireCourant == 0) AddType(Nomenclature.Types.Affaire);
                            AddType(Nomenclature.Types.Plan);
                        }

                        _oNomenclature = _oNomenclatures.Find(l => l.Id == _iIdAssemblageCourant);
                    }
                    else if (oDonneesType.TypeNomenclature == Nomenclature.Types.Piece)
                    {
                        // Outside ZP_WINBEV a pièce without a current assembly gets one created;
                        // in ZP_WINBEV the pièce stays under assembly id 0 until an 'A' line
                        // attaches it.
                        bool bAssemblageManquant = _iIdAssemblageCourant == 0 && _sFormat != "ZP_WINBEV";

                        if (_iIdPlanCourant == 0)
                        {
                            if (_iIdAffaireCourant == 0) AddType(Nomenclature.Types.Affaire);
                            AddType(Nomenclature.Types.Plan);
                        }

                        if (bAssemblageManquant) AddType(Nomenclature.Types.Assemblage);

                        _oNomenclature = _oNomenclatures.Find(l => l.Id == _iIdPieceCourant);
                    }

                    // Each case sets one property. A new node of the data's level is created when
                    // there is no target, or when the property is already set and either differs
                    // or belongs to a pièce (so each repeat starts a new pièce); several cases
                    // also require the target to have a name first.
                    switch (oDonnees.IdDonneesType)
                    {
                        case 0:
                        case 10:
                        case 14:
                        case 21:
                            // In ZP_WINBEV, a pièce name arriving before any assembly exists first
                            // creates an assembly named after the value, with the assembly
                            // prefixes.
                            if (_sFormat == "ZP_WINBEV" && oDonneesType.TypeNomenclature == Nomenclature.Types.Piece)
                            {
                                if (_oNomenclatures.Count(n => n.Type == Nomenclature.Types.Assemblage) == 0)
                                {
                                    AddType(Nomenclature.Types.Assemblage);
                                    _oNomenclature.Nom = sValue;
                                    _oNomenclature.FormatedName = sValue;

                                    // A null IdParent fails this test; assemblies and pièces
                                    // always get a number from AddType, possibly 0.
                                    if (_oNomenclature.IdParent > -1)
                                    {
                                        if (_oOptions.AssDrawingPrefix)
                                        {
                                            Nomenclature drawing = GetParent(Nomenclature.Types.Plan, _oNomenclature);

                                            if (drawing != null && !string.IsNullOrEmpty(drawing.Nom)) _oNomenclature.FormatedName = drawing.Nom + _oOptions.AssPrefixSeparator + _oNomenclature.FormatedName;
                                        }

                                        if (_oOptions.AssProjectPrefix)
                                        {
                                            Nomenclature oProject = GetParent(Nomenclature.Types.Affaire, _oNomenclature);

                                            if (oProject != null && !string.IsNullOrEmpty(oProject.Nom)) _oNomenclature.FormatedName = oProject.Nom + _oOptions.AssPrefixSeparator + _oNomenclature.FormatedName;
                                        }
                                    }

                                    // Clearing the target forces the name handling below to create
                                    // the pièce under the new assembly.
                                    _oNomenclature = null;
                                }
                            }

                            // A new node is needed when there is none, when the current one
                            // already has a different name, or when it is a pièce; an empty
                            // affaire or plan name counts as already set.
                            if (_oNomenclature == null || (_oNomenclature.Nom != null && (_oNomenclature.Nom != sValue || _oNomenclature.Type == Nomenclature.Types.Piece)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.Nom = sValue;
                            _oNomenclature.FormatedName = sValue;

                            // Prefixes are prepended one at a time, assembly then plan then
                            // affaire, so with all three options, names "A", "P", "S", "12" and
                            // separator "-" the pièce shows "A-P-S-12"; empty parent names add
                            // nothing.
                            if (_oNomenclature.Type == Nomenclature.Types.Piece)
                            {
                                if (_oNomenclature.IdParent > -1)
                                {
                                    if (_oOptions.AssemblyPrefix)
                                    {
                                        Nomenclature assembly = GetParent(Nomenclature.Types.Assemblage, _oNomenclature);

                                        if (!(assembly is null))
                                        {
                                            if (!string.IsNullOrEmpty(assembly.Nom)) _oNomenclature.FormatedName = assembly.Nom + _oOptions.PrefixSeparator + _oNomenclature.FormatedName;
                                        }
                                    }

                                    if (_oOptions.DrawingPrefix)
                                    {
                                        Nomenclature drawing = GetParent(Nomenclature.Types.Plan, _oNomenclature);

                                        if (!(drawing is null))
                                        {
                                            if (!string.IsNullOrEmpty(drawing.Nom)) _oNomenclature.FormatedName = drawing.Nom + _oOptions.PrefixSeparator + _oNomenclature.FormatedName;
                                        }
                                    }

                                    if (_oOptions.ProjectPrefix)
                                    {
                                        Nomenclature oProject = GetParent(Nomenclature.Types.Affaire, _oNomenclature);

                                        if (!(oProject is null))
                                        {
                                            if (!string.IsNullOrEmpty(oProject.Nom)) _oNomenclature.FormatedName = oProject.Nom + _oOptions.PrefixSeparator + _oNomenclature.FormatedName;
                                        }
                                    }
                                }
                            }
                            else if (_oNomenclature.Type == Nomenclature.Types.Assemblage)
                            {
                                // Assembly names use their own options and separator, plan then
                                // affaire, giving for example "A-P-S".
                                if (_oNomenclature.IdParent > -1)
                                {
                                    if (_oOptions.AssDrawingPrefix)
                                    {
                                        Nomenclature drawing = GetParent(Nomenclature.Types.Plan, _oNomenclature);

                                        if (!(drawing is null))
                                        {
                                            if (!string.IsNullOrEmpty(drawing.Nom)) _oNomenclature.FormatedName = drawing.Nom + _oOptions.AssPrefixSeparator + _oNomenclature.FormatedName;
                                        }
                                    }

                                    if (_oOptions.AssProjectPrefix)
                                    {
                                        Nomenclature oProject = GetParent(Nomenclature.Types.Affaire, _oNomenclature);

                                        if (!(oProject is null))
                                        {
                                            if (!string.IsNullOrEmpty(oProject.Nom)) _oNomenclature.FormatedName = oProject.Nom + _oOptions.AssPrefixSeparator + _oNomenclature.FormatedName;
                                        }
                                    }
                                }
                            }

                            break;
                        case 15:
                        case 22:
                        case 56:
                            // A target that is named and whose quantity was already moved from
                            // AddType's starting value of 1 gets a new node; a quantity that does
                            // not parse becomes 0.
                            if (_oNomenclature is null || (_oNomenclature.Quantite != 1 && !string.IsNullOrEmpty(_oNomenclature.Nom)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.Quantite = int.TryParse(sValue, out int iQuantite) ? iQuantite : 0;

                            // For type id 56 the quantity is forced to 1 unless
                            // Param.bQuantitePlan is set.
                            if (oDonneesType.IdDonneesType == 56 && !Param.bQuantitePlan)
                            {
                                _oNomenclature.Quantite = 1;
                            }

                            break;
                        case 34:
                            // A second total on the same node starts a new node; a total that does
                            // not parse becomes 0, which the tree treats as "no total".
                            if (_oNomenclature is null || _oNomenclature.QuantiteTotal != 0)
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.QuantiteTotal = int.TryParse(sValue, out int iQuantiteTotal) ? iQuantiteTotal : 0;

                            break;
                        case 5:
                        case 11:
                        case 16:
                        case 23:
                            // Description: a different value, or any repeat on a pièce, starts a
                            // new node only when the target is already named.
                            if (_oNomenclature is null || (_oNomenclature.Description != null && (_oNomenclature.Description != sValue || _oNomenclature.Type == Nomenclature.Types.Piece) && !string.IsNullOrEmpty(_oNomenclature.Nom)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.Description = sValue;

                            break;
                        case 1:
                            // These fields are simply overwritten on higher levels; only on a
                            // pièce does a second value start a new pièce.
                            if (_oNomenclature is null || (_oNomenclature.ComRes != null && _oNomenclature.Type == Nomenclature.Types.Piece))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.ComRes = sValue;

                            break;
                        case 2:
                            if (_oNomenclature is null || (_oNomenclature.ComObj != null && _oNomenclature.Type == Nomenclature.Types.Piece))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.ComObj = sValue;

                            break;
                        case 3:
                            if (_oNomenclature is null || (_oNomenclature.ComFin != null && _oNomenclature.Type == Nomenclature.Types.Piece))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.ComFin = sValue;

                            break;
                        case 4:
                            if (_oNomenclature is null || (_oNomenclature.ComCli != null && _oNomenclature.Type == Nomenclature.Types.Piece))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.ComCli = sValue;

                            break;
                        case 6:
                        case 24:
                        case 40:
                        case 47:
                            // Treatment, material, painting and the three comments follow the
                            // description rule: different value or pièce, and only on a named
                            // target.
                            if (_oNomenclature is null || (_oNomenclature.Traitement != null && (_oNomenclature.Traitement != sValue || _oNomenclature.Type == Nomenclature.Types.Piece) && !string.IsNullOrEmpty(_oNomenclature.Nom)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.Traitement = sValue;

                            break;
                        case 7:
                        case 25:
                        case 43:
                        case 48:
                            if (_oNomenclature is null || (_oNomenclature.Material != null && (_oNomenclature.Material != sValue || _oNomenclature.Type == Nomenclature.Types.Piece) && !string.IsNullOrEmpty(_oNomenclature.Nom)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.Material = sValue;

                            break;
                        case 8:
                        case 19:
                        case 26:
                        case 42:
                            if (_oNomenclature is null || (_oNomenclature.Painting != null && (_oNomenclature.Painting != sValue || _oNomenclature.Type == Nomenclature.Types.Piece) && !string.IsNullOrEmpty(_oNomenclature.Nom)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.Painting = sValue;

                            break;
                        case 31:
                        case 37:
                        case 44:
                        case 49:
                            if (_oNomenclature is null || (_oNomenclature.Cmt1 != null && (_oNomenclature.Cmt1 != sValue || _oNomenclature.Type == Nomenclature.Types.Piece) && !string.IsNullOrEmpty(_oNomenclature.Nom)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.Cmt1 = sValue;

                            break;
                        case 32:
                        case 38:
                        case 45:
                        case 50:
                            if (_oNomenclature is null || (_oNomenclature.Cmt2 != null && (_oNomenclature.Cmt2 != sValue || _oNomenclature.Type == Nomenclature.Types.Piece) && !string.IsNullOrEmpty(_oNomenclature.Nom)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.Cmt2 = sValue;

                            break;
                        case 33:
                        case 39:
                        case 46:
                        case 51:
                            if (_oNomenclature is null || (_oNomenclature.Cmt3 != null && (_oNomenclature.Cmt3 != sValue || _oNomenclature.Type == Nomenclature.Types.Piece) && !string.IsNullOrEmpty(_oNomenclature.Nom)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.Cmt3 = sValue;

                            break;
                        case 9:
                            // Client address, drawing, assembly and contact fields follow the same
                            // rule without requiring a name.
                            if (_oNomenclature is null || (_oNomenclature.CliAd1 != null && (_oNomenclature.CliAd1 != sValue || _oNomenclature.Type == Nomenclature.Types.Piece)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.CliAd1 = sValue;

                            break;
                        case 12:
                            if (_oNomenclature is null || (_oNomenclature.DwgRes != null && (_oNomenclature.DwgRes != sValue || _oNomenclature.Type == Nomenclature.Types.Piece)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.DwgRes = sValue;

                            break;
                        case 17:
                            if (_oNomenclature is null || (_oNomenclature.AssTyp != null && (_oNomenclature.AssTyp != sValue || _oNomenclature.Type == Nomenclature.Types.Piece)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.AssTyp = sValue;

                            break;
                        case 18:
                            if (_oNomenclature is null || (_oNomenclature.AssEnc != null && (_oNomenclature.AssEnc != sValue || _oNomenclature.Type == Nomenclature.Types.Piece)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.AssEnc = sValue;

                            break;
                        case 27:
                        case 35:
                            // Type ids 27 and 35 both fill the profile; for 35 the value is two
                            // joined fields.
                            if (_oNomenclature is null || (_oNomenclature.PcePrf != null && (_oNomenclature.PcePrf != sValue || _oNomenclature.Type == Nomenclature.Types.Piece) && !string.IsNullOrEmpty(_oNomenclature.Nom)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.PcePrf = sValue;

                            break;
                        case 28:
                            // Length, width and the fourth comment follow the named-target rule
                            // like the profile.
                            if (_oNomenclature is null || (_oNomenclature.PceLen != null && (_oNomenclature.PceLen != sValue || _oNomenclature.Type == Nomenclature.Types.Piece) && !string.IsNullOrEmpty(_oNomenclature.Nom)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.PceLen = sValue;

                            break;
                        case 29:
                            if (_oNomenclature is null || (_oNomenclature.PceWdt != null && (_oNomenclature.PceWdt != sValue || _oNomenclature.Type == Nomenclature.Types.Piece) && !string.IsNullOrEmpty(_oNomenclature.Nom)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.PceWdt = sValue;

                            break;
                        case 36:
                            if (_oNomenclature is null || (_oNomenclature.PceCmt4 != null && (_oNomenclature.PceCmt4 != sValue || _oNomenclature.Type == Nomenclature.Types.Piece) && !string.IsNullOrEmpty(_oNomenclature.Nom)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.PceCmt4 = sValue;

                            break;
                        case 41:
                            if (_oNomenclature is null || (_oNomenclature.CntNam != null && (_oNomenclature.CntNam != sValue || _oNomenclature.Type == Nomenclature.Types.Piece)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.CntNam = sValue;

                            break;
                        case 52:
                            if (_oNomenclature is null || (_oNomenclature.CntDes != null && (_oNomenclature.CntDes != sValue || _oNomenclature.Type == Nomenclature.Types.Piece)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.CntDes = sValue;

                            break;
                        case 53:
                            if (_oNomenclature is null || (_oNomenclature.CntCmt1 != null && (_oNomenclature.CntCmt1 != sValue || _oNomenclature.Type == Nomenclature.Types.Piece)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.CntCmt1 = sValue;

                            break;
                        case 54:
                            if (_oNomenclature is null || (_oNomenclature.CntCmt2 != null && (_oNomenclature.CntCmt2 != sValue || _oNomenclature.Type == Nomenclature.Types.Piece)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.CntCmt2 = sValue;

                            break;
                        case 55:
                            if (_oNomenclature is null || (_oNomenclature.CntCmt3 != null && (_oNomenclature.CntCmt3 != sValue || _oNomenclature.Type == Nomenclature.Types.Piece)))
                                AddType(oDonneesType.TypeNomenclature);
                            _oNomenclature.CntCmt3 = sValue;

                            break;
                        case 57:
                            // Assembly sizes apply only when the target is an assembly and never
                            // create a node; the raw value is kept unless the format is ZP_WINBEV
                            // and it parses, in which case it is multiplied by 1000 and written as
                            // a whole number, as for 'Z' lines.
                            if (_oNomenclature is null || _oNomenclature.Type != Nomenclature.Types.Assemblage)
                                break;
                            _oNomenclature.AssLen = sValue;
                            if (_sFormat != "ZP_WINBEV") break;
                            double dVal = default;
                            if (!double.TryParse(sValue, out dVal))
                                break;
                            _oNomenclature.AssLen = (dVal * 1000).ToString("F0", CultureInfo.InvariantCulture);

                            break;
                        case 58:
                            if (_oNomenclature is null || _oNomenclature.Type != Nomenclature.Types.Assemblage)
                                break;
                            _oNomenclature.AssWdt = sValue;
                            if (_sFormat != "ZP_WINBEV") break;
                            double dVal1 = default;
                            if (!double.TryParse(sValue, out dVal1))
                                break;
                            _oNomenclature.AssWdt = (dVal1 * 1000).ToString("F0", CultureInfo.InvariantCulture);

                            break;
                        case 59:
                            if (_oNomenclature is null || _oNomenclature.Type != Nomenclature.Types.Assemblage)
                                break;
                            _oNomenclature.AssDepth = sValue;
                            if (_sFormat != "ZP_WINBEV") break;
                            double dVal2 = default;
                            if (!double.TryParse(sValue, out dVal2))
                                break;
                            _oNomenclature.AssDepth = (dVal2 * 1000).ToString("F0", CultureInfo.InvariantCulture);

                            break;
                    }
                }
            }

            // Affichage des nomenclatures
            InitAdvtvNomenclature();
        }

        /// <summary>
        /// Recherche d'un id
        /// </summary>
        /// <param name="oNomenclature"></param>
        /// <returns></returns>
        private bool FindById(Nomenclature oNomenclature)
        {
            // Predicate for List.Find that reads _oNomenclature at call time, so its result
            // depends on which node is current when it runs.
            return oNomenclature.Id == _oNomenclature.Id;
        }

        /// <summary>
        /// Récupère si l'exclusion donnée est présente dans la ligne
        /// </summary>
        /// <param name="oExclusions">Exclusion</param>
        /// <param name="sLine">Ligne du fichier</param>
        /// <returns></returns>
        private static bool ExclusionOk(Exclusions oExclusions, string sLine)
        {
            // Null Texte matches every line; otherwise the text must fit at its 1-based Position
            // in the line without line breaks and equal it exactly, case included, since && binds
            // tighter than ||. For example Texte "REM" at Position 3 matches "xxREMyy".
            return oExclusions.Texte is null || sLine.Replace("\n", "").Replace("\r", "").Length >= oExclusions.Position - 1 + oExclusions.Texte.Length && sLine.Substring(oExclusions.Position - 1, oExclusions.Texte.Length) == oExclusions.Texte;
        }

        /// <summary>
        /// Récupère si la donnée est présente dans la ligne
        /// </summary>
        /// <param name="oDonnee">Donnee</param>
        /// <param name="sLine">Ligne du fichier</param>
        /// <returns></returns>
        private static bool DonneeOk(Donnees oDonnee, string sLine)
        {
                // Each comparison is made only when the line is long enough for the text it
                // compares.
                return oDonnee.Texte is null || (sLine.Replace("\n", "").Replace("\r", "").Length >= oDonnee.Position - 1 + oDonnee.Texte.Length && (sLine.Substring(oDonnee.Position - 1, oDonnee.Texte.Length) == oDonnee.Texte || (string.IsNullOrWhiteSpace(oDonnee.Alternate) == false && sLine.Replace("\n", "").Replace("\r", "").Length >= oDonnee.Position - 1 + oDonnee.Alternate.Length && sLine.Substring(oDonnee.Position - 1, oDonnee.Alternate.Length) == oDonnee.Alternate)));
        }

        /// <summary>
        /// Récupère la valeur de la donnée donnée
        /// </summary>
        /// <param name="oDonnee">Donnee</param>
        /// <param name="sLine">Ligne du fichier</param>
        /// <param name="sSeparator">Séparateur des champs</param>
        /// <returns></returns>
        private static string ValeurDonnee(Donnees oDonnee, string sLine, string sSeparator)
        {
            // Fixed width: Colonne is 1-based and Longueur is the character count, and the result
            // is trimmed; for example Colonne 5 and Longueur 3 on "AB  123 X" give "123". A line
            // too short gives null.
            if (oDonnee.Colonne > 0)
            {
                if (sLine.Replace("\n", "").Replace("\r", "").Length >= oDonnee.Colonne - 1 + oDonnee.Longueur)
                    return sLine.Substring(oDonnee.Colonne - 1, oDonnee.Longueur).Trim();
            }
            else if (!string.IsNullOrEmpty(sSeparator))
            {
                // Separator mode splits on the first separator character only; the fields are not
                // trimmed, so the last one keeps the padding spaces added by RecupereFichier.
                string[] values = sLine.Replace("\n", "").Replace("\r", "").Split(new char[] { sSeparator[0] }, StringSplitOptions.None);

                if ((values.Length > 0 && oDonnee.Longueur > 0))
                {
                    // Longueur is the 1-based field number; for example field 2 of "P;HEA;200" is
                    // "HEA".
                    if (oDonnee.Longueur <= values.Length && oDonnee.IdDonneesType != 35)
                    {
                        return values[oDonnee.Longueur - 1];
                    }
                    else if (oDonnee.Longueur < values.Length && oDonnee.IdDonneesType == 35)
                    {
                        // Type id 35 joins the field with the next one without a separator, so it
                        // needs one more field; field 2 of "P;HEA;200" gives "HEA200".
                        return values[oDonnee.Longueur - 1] + values[oDonnee.Longueur];
                    }
                }
            }

            // Null also results from a field number past the last field, or from separator mode
            // with no separator set.
            return null;
        }
    }
}
