/*
 * Provides an editor that links stock profiles to materials and treatments. The main grid has one
 * row per profile, tagged with its profile id, and one column per material, tagged with its
 * material id. Each cell holds an integer that _stockProductsList.GetSelectionValue returns for
 * that pair, and double-clicking or the check buttons add or remove the stock product through
 * SetCellValue. When a single nonzero cell is current, the right-hand panel lists its treatments
 * through bindingSource1 and can add or remove them. Callers run LoadData and then LoadEditor;
 * Clear and Cancel reset or reload the shared _stockProductsList.
 */
using System.Drawing;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using Log = ValvoNia.Base.Log;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Product;
using NormeLin.Base.Profile;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace ElnoRa.Data.StockProducts
{
    /// <summary>
    /// Contrôle d'éditions des produits de stock
    /// </summary>
    [ToolboxBitmap(typeof(ButtonX))]
    public class StockProductsEditor : SpUserControl
    {
        // Constantes
        private const int PanelHeight = 52;

        /// <summary>
        /// Works out to 52 - 2 = 50 pixels and sets the height of the treatment input in
        /// InitializeComponent.
        /// </summary>
        private const int InputHeight = (PanelHeight - 2);

        // Variables locales
        private StockProductsList _stockProductsList;

        /// <summary>
        /// Filled on first access through the MaterialTable property.
        /// </summary>
        private Material_Table _materialTable;

        /// <summary>
        /// Loaded once in InitializeGrid; InsertProfileTypeRow uses its order to place rows.
        /// </summary>
        private ProfileTypeCollection _profileTypes;

        /// <summary>
        /// Configured in InitializeGrid with two decimals and the unit from Param.Unite.
        /// </summary>
        private UnitConverter _unitConverter;

        /// <summary>
        /// Starts as true to match the DefaultValue attribute on ShowCaptions; InitializeGrid
        /// applies it to the caption control.
        /// </summary>
        private bool _showCaptions = true;

        /// <summary>
        /// Starts as true to match the DefaultValue attribute on ShowInputs.
        /// </summary>
        private bool _showInputs = true;

        /// <summary>
        /// Starts as true to match the DefaultValue attribute on ShowChkButtons.
        /// </summary>
        private bool _showChkButtons = true;

        // Champs du Designer
        private IContainer components;

        private PanelEx panelEx1;

        private PanelEx panelEx2;

        private CheckAllButtons checkAllButtons1;

        /// <summary>
        /// Main grid: rows are profiles and columns are materials. Row and column Tags carry the
        /// ids that GetProfileId and GetMaterialId read.
        /// </summary>
        private SP_DataGridViewX dataGridViewX1;

        private PanelEx panelEx7;

        private ExpandableSplitter expandableSplitter1;

        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Checked whenever the current cell has no treatment. Checking it by hand removes every
        /// treatment of that cell in chkNotProcessed_CheckedChanged.
        /// </summary>
        private CheckBoxX chkNotProcessed;

        private PanelEx panelEx3;

        private PanelEx panelEx4;

        private PanelEx panelEx5;

        private PanelEx panelEx6;

        private LabelX labelX2;

        /// <summary>
        /// Enabled only when UpdateProductsPanelState finds a single current cell with a nonzero
        /// value. RefreshTreatments reads this flag to decide whether to query treatments.
        /// </summary>
        private System.Windows.Forms.Panel panelProducts;

        private PanelEx panelEx8;

        private BindingSource bindingSource1;

        /// <summary>
        /// Shows the treatment tuples bound through bindingSource1; its only column displays Item2.
        /// </summary>
        private SP_DataGridView dgvProducts;

        private LabelX labelX1;

        private LabelX labelX3;

        private SpCamembertCaptions spCamembertCaptions1;

        /// <summary>
        /// Its UsedMatIds list is kept in step with the material columns by the MaterialAdded and
        /// MaterialDeleted handlers, AddAll, LoadData and Cancel.
        /// </summary>
        private MaterialGradeInput ucMaterialGradeInput;

        private TreatmentInput ucTreatmentInput;

        private BindingSource bindingSource2;

        private ProfileCatPrefixFilter ucProfilCatPrefixFilter;

        /// <summary>
        /// Fetches the material table once per control instance and returns the same table on every
        /// later access.
        /// </summary>
        private Material_Table MaterialTable
        {
            get
            {
                if (_materialTable == null)
                    _materialTable = Material_Factory.GetAll();
                return _materialTable;
            }
        }

        #region Manage properties

        /// <summary>
        /// Indique si les légendes sont affichées
        /// </summary>
        [Category("SelbeRel"), Browsable(true), DefaultValue(true),
         Description("Indique si les légendes sont affichées.")]
        public bool ShowCaptions
        {
            // Returns the stored flag, not the caption control's current Visible value.
            get { return _showCaptions; }

            set
            {
                _showCaptions = value;
                // Applies the value straight to the caption control.
                spCamembertCaptions1.Visible = _showCaptions;
            }
        }

        /// <summary>
        /// Indique si les contrôles de saisie des longueurs et des largeurs sont affichés
        /// </summary>
        [Category("SelbeRel"), Browsable(true), DefaultValue(true),
         Description(
             "Indique si les contrôles de saisie des longueurs et des largeurs sont visibles.")]
        public bool ShowInputs
        {
            // Returns the stored flag.
            get { return _showInputs; }

            set
            {
                _showInputs = value;
                // panelEx1 is the top strip that holds the profile filter and the material input.
                panelEx1.Visible = _showInputs;
            }
        }

        /// <summary>
        /// Indique si les commandes de contrôles groupés des poutres sont visibles
        /// </summary>
        [Category("SelbeRel"), Browsable(true), DefaultValue(true),
         Description(
             "Indique si les boutons Sélectionner tout / Désélectionner tout sont visibles.")]
        public bool ShowChkButtons
        {
            // Returns the stored flag.
            get { return _showChkButtons; }

            set
            {
                _showChkButtons = value;
                // The check buttons control hides or shows its own buttons from this value.
                checkAllButtons1.ShowButtons = _showChkButtons;
            }
        }

        /// <summary>
        /// Indique si le séparateur est activé
        /// </summary>
        [Category("SelbeRel"), Browsable(true), DefaultValue(true),
         Description("Indique si le séparateur est activé.")]
        public bool SplitterEnabled
        {
            // No backing field: the value is read from the splitter itself.
            get { return expandableSplitter1.Enabled; }
            set { expandableSplitter1.Enabled = value; }
        }

        /// <summary>
        /// Largeur de la zone Traitement
        /// </summary>
        [Category("SelbeRel"), Browsable(true), DefaultValue(400),
         Description("Largeur de la zone Traitement.")]
        public int TreatmentPanelWidth
        {
            // panelEx7 is the right-hand panel docked beside the splitter, so this width changes
            // how much room the main grid gets.
            get { return panelEx7.Width; }
            set { panelEx7.Width = value; }
        }

        /// <summary>
        /// Table des produits de stock
        /// </summary>
        [Category("SelbeRel"),
         Browsable(false),
         Description("Table des produits de stock.")]
        public Product_Table StockProductTable
        {
            // Needs LoadData to have run. Clear sets _stockProductsList to null, after which this
            // getter throws NullReferenceException.
            get { return _stockProductsList.StockProductsTable; }
        }

        #endregion Manage properties

        #region Constructeur

        /// <summary>
        /// Constructeur du contrôle d'édition de Produits de Stock
        /// </summary>
        public StockProductsEditor()
        {
            // Must run first, because the methods that follow use the controls it creates.
            InitializeComponent();

            // Attaches the grid and input events. At this point _stockProductsList is still null,
            // so the list events are not attached yet.
            InitializeGrid();
            // Sets the idle state, with no treatment panel, until a cell is chosen.
            InitializeEditUserState();
            InitializeTexts();
        }

        #endregion Constructeur

        #region Méthodes Locales

        /// <summary>
        /// Efface les colonnes et les lignes du tableau des longueurs
        /// </summary>
        private void ClearGrid()
        {
            ((DataGridView)dataGridViewX1).Rows.Clear();
            ((DataGridView)dataGridViewX1).Columns.Clear();
        }

        /// <summary>
        /// Active ou désactive le contrôle des traitements
        /// </summary>
        /// <param name="en">Etat d'activation</param>
        private void EnableTreatmentInput(bool en)
        {
            ucTreatmentInput.Enabled = en;
        }

        /// <summary>
        /// Initialise le tableau des produits de stock et le tableau des traitements
        /// </summary>
        private void InitializeGrid()
        {
            // The profile type order is read once here; later changes to profile types are not
            // picked up by this control.
            _profileTypes = ProfileTypeCollection.GetAll();

            ((DataGridView)dataGridViewX1).ColumnHeadersHeight = 30;
            ((DataGridView)dataGridViewX1).RowHeadersWidth = 120;
            ((Control)dataGridViewX1).AllowDrop = true;
            ((DataGridView)dataGridViewX1).MultiSelect = true;
            ((DataGridView)dataGridViewX1).RowTemplate.Height = 40;
            ((DataGridView)dataGridViewX1).AllowUserToAddRows = false;

            // A new converter is created here, and the next lines configure it.
            _unitConverter = new UnitConverter();
            _unitConverter.SP_Nb_Decimale = 2;
            _unitConverter.SP_separation_decimale = default(DecimalSeparator);
            _unitConverter.SP_Type = default(MeasurementType);
            // The unit comes from the global Param.Unite at construction time.
            _unitConverter.SP_Unite = Param.Unite;

            // Removes the designer columns. AutoGenerateColumns is false, so the grid shows only
            // the column added below.
            dgvProducts.Columns.Clear();

            DataGridViewTextBoxColumn treatmentColumn =
                ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("colTreatment", "Traitement");
            treatmentColumn.ReadOnly = true;
            // The grid binds to Tuple<int, string>: Item2 is the treatment text, and Item1 is the
            // id read in bindingSource1_CurrentItemChanged.
            treatmentColumn.DataPropertyName = "Item2";
            treatmentColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvProducts.Columns.Add(treatmentColumn);

            // Reapplies the flag here, because the designer code never sets the caption control's
            // visibility.
            spCamembertCaptions1.Visible = _showCaptions;

            // Handlers attached here are removed again by LoadData before LoadEditor attaches them
            // once more, so each handler stays subscribed once.
            AttachEvents();
        }

        /// <summary>
        /// Initialize the Edit User State
        /// </summary>
        private void InitializeEditUserState()
        {
            // The handler is detached while Checked is set, so this initial state change does not
            // run chkNotProcessed_CheckedChanged.
            try
            {
                chkNotProcessed.CheckedChanged -= chkNotProcessed_CheckedChanged;

                // No material column is selected yet, so deletion starts disabled.
                ucMaterialGradeInput.DeleteButtonEnabled = false;
                // Starts as "no treatment"; the panel and input below stay disabled until a valid
                // cell is current.
                chkNotProcessed.Checked = true;
                // This panel is enabled again only by UpdateProductsPanelState.
                panelProducts.Enabled = false;
                // The treatment input also starts disabled.
                ucTreatmentInput.Enabled = false;
            }
            catch
            {
                // ignored
            }
            finally
            {
                // Runs even if a step above throws, so the checkbox handler is always re-attached.
                chkNotProcessed.CheckedChanged += chkNotProcessed_CheckedChanged;
            }
        }

        /// <summary>
        /// Initialise les textes des entêtes
        /// </summary>
        private void InitializeTexts()
        {
            // Overrides the designer text of the left vertical header.
            labelX2.Text = "Plage des traitements";
            // Overrides the designer text of the main grid header.
            labelX1.Text = "Matériaux de stock";
        }

        /// <summary>
        /// Abonne les gestionnaires d'évènements
        /// </summary>
        private void AttachEvents()
        {
            // The filter is also applied when focus leaves the filter control, through the Leave
            // subscription below.
            ucProfilCatPrefixFilter.FilterHasChanged += ucProfilCatPrefixFilter_FilterHasChanged;

            // List events can only be attached once LoadData has created the list.
            if (_stockProductsList != null)
            {
                // MaterialAdded adds a grid column, and MaterialDeleted drops the id from the
                // input's used list.
                _stockProductsList.MaterialAdded += stockProductsList_MaterialAdded;
                _stockProductsList.MaterialDeleted += stockProductsList_MaterialDeleted;
                // HasChanged rebuilds the whole grid.
                _stockProductsList.HasChanged += stockProductsList_HasChanged;
            }

            // Add, delete and add-all act on material columns.
            ucMaterialGradeInput.AddButtonClick += ucMaterialGradeInput_AddButtonClick;
            ucMaterialGradeInput.DeleteButtonClick += ucMaterialGradeInput_DeleteButtonClick;
            ucMaterialGradeInput.AddAllButtonClick += ucMaterialGradeInput_AddAllButtonClick;

            // Add and delete act on the treatments of the current cell.
            ucTreatmentInput.AddButtonClick += ucTreatmentInput_AddButtonClick;
            ucTreatmentInput.DeleteButtonClick += ucTreatmentInput_DeleteButtonClick;

            // These buttons set the selected cells to 1 or to 0.
            checkAllButtons1.CheckAllButtonClick += checkAllButtons1_CheckAllButtonClick;
            checkAllButtons1.UncheckAllButtonClick += checkAllButtons1_UncheckAllButtonClick;

            // Keeps the treatment input in step with the row selected in dgvProducts.
            bindingSource1.CurrentItemChanged += bindingSource1_CurrentItemChanged;
            ((Control)ucProfilCatPrefixFilter).Leave += ucProfilCatPrefixFilter_FilterHasChanged;

            // The Delete key in the treatment grid removes the selected treatments.
            dgvProducts.DataGridViewKeyPressDelete += dgvProducts_DataGridViewKeyPressDelete;
            ((DataGridView)dataGridViewX1).CellDoubleClick += dataGridViewX1_CellDoubleClick;
            ((DataGridView)dataGridViewX1).CellMouseEnter += dataGridViewX1_CellMouseEnter;
            ((DataGridView)dataGridViewX1).CurrentCellDirtyStateChanged += dataGridViewX1_CurrentCellDirtyStateChanged;
            ((DataGridView)dataGridViewX1).SelectionChanged += dataGridViewX1_SelectionChanged;
            // Formatting hook for the treatment grid.
            dgvProducts.CellFormatting += dgvProducts_CellFormatting;

            ((DataGridView)dataGridViewX1).ColumnHeaderMouseClick += dataGridViewX1_ColumnHeaderMouseClick;
            ((DataGridView)dataGridViewX1).RowHeaderMouseClick += dataGridViewX1_RowHeaderMouseClick;
        }

        /// <summary>
        /// Désabonne les gestionnaires d'évènements
        /// </summary>
        private void DetachEvents()
        {
            // Mirrors AttachEvents. Removing a handler that is not attached has no effect, so
            // Dispose can call this after LoadData has already detached.
            ucProfilCatPrefixFilter.FilterHasChanged -= ucProfilCatPrefixFilter_FilterHasChanged;

            // List events are detached only when a list exists; the old list is still referenced
            // here when LoadData calls this.
            if (_stockProductsList != null)
            {
                _stockProductsList.MaterialAdded -= stockProductsList_MaterialAdded;
                _stockProductsList.MaterialDeleted -= stockProductsList_MaterialDeleted;
                _stockProductsList.HasChanged -= stockProductsList_HasChanged;
            }

            // Material input handlers.
            ucMaterialGradeInput.AddButtonClick -= ucMaterialGradeInput_AddButtonClick;
            ucMaterialGradeInput.DeleteButtonClick -= ucMaterialGradeInput_DeleteButtonClick;
            ucMaterialGradeInput.AddAllButtonClick -= ucMaterialGradeInput_AddAllButtonClick;

            // Treatment input handlers.
            ucTreatmentInput.AddButtonClick -= ucTreatmentInput_AddButtonClick;
            ucTreatmentInput.DeleteButtonClick -= ucTreatmentInput_DeleteButtonClick;

            // Check button handlers.
            checkAllButtons1.CheckAllButtonClick -= checkAllButtons1_CheckAllButtonClick;
            checkAllButtons1.UncheckAllButtonClick -= checkAllButtons1_UncheckAllButtonClick;

            // Binding source handler.
            bindingSource1.CurrentItemChanged -= bindingSource1_CurrentItemChanged;
            ((Control)ucProfilCatPrefixFilter).Leave -= ucProfilCatPrefixFilter_FilterHasChanged;

            // Treatment grid Delete key handler.
            dgvProducts.DataGridViewKeyPressDelete -= dgvProducts_DataGridViewKeyPressDelete;
            ((DataGridView)dataGridViewX1).CellDoubleClick -= dataGridViewX1_CellDoubleClick;
            ((DataGridView)dataGridViewX1).CellMouseEnter -= dataGridViewX1_CellMouseEnter;
            ((DataGridView)dataGridViewX1).CurrentCellDirtyStateChanged -= dataGridViewX1_CurrentCellDirtyStateChanged;
            ((DataGridView)dataGridViewX1).SelectionChanged -= dataGridViewX1_SelectionChanged;
            // Treatment grid formatting handler.
            dgvProducts.CellFormatting -= dgvProducts_CellFormatting;

            ((DataGridView)dataGridViewX1).ColumnHeaderMouseClick -= dataGridViewX1_ColumnHeaderMouseClick;
            ((DataGridView)dataGridViewX1).RowHeaderMouseClick -= dataGridViewX1_RowHeaderMouseClick;
        }

        /// <summary>
        /// Active la zone des traitements selon la cellule courante et rafraîchit les traitements
        /// </summary>
        private void UpdateProductsPanelState()
        {
            // The panel is enabled only when no whole column or row is selected, a current cell
            // exists, and its value is nonzero. For example, a current cell of 0, or a
            // header-selected column, disables it; values 1 to 3 enable it.
            bool isEn = ((DataGridView)dataGridViewX1).SelectedColumns.Count == 0 &&
                        ((DataGridView)dataGridViewX1).SelectedRows.Count == 0 &&
                        ((DataGridView)dataGridViewX1).CurrentCell != null &&
                        GetCurrentCellValue() != 0;
            // RefreshTreatments below reads this flag, so the flag must be set first.
            panelProducts.Enabled = isEn;

            // Reloads the treatment list for the new state, or clears it when the panel is
            // disabled.
            RefreshTreatments();
        }

        /// <summary>
        /// Gestion du control traitement
        /// </summary>
        private void RefreshTreatments()
        {
            // Stays null when there is no list or the panel is disabled, which empties the bound
            // grid.
            List<Tuple<int, string>> trtList = null;

            if (_stockProductsList != null)
                if (panelProducts.Enabled)
                {
                    // The row Tag gives the profile id.
                    int id = GetProfileId(((DataGridView)dataGridViewX1).CurrentCell.RowIndex);
                    // The column Tag gives the material id.
                    int phId = GetMaterialId(((DataGridView)dataGridViewX1).CurrentCell.ColumnIndex);

                    // Fetches the treatments for this profile and material pair.
                    trtList = _stockProductsList.GetTreatments(id, phId);
                }

            // Rebinding replaces any list left over from a previous cell.
            bindingSource1.DataSource = trtList;

            // Null counts as zero treatments.
            int treatmentCount = (trtList != null) ? trtList.Count : 0;

            // Deletion is only possible when there is at least one treatment.
            ucTreatmentInput.DeleteButtonEnabled = treatmentCount > 0;
            // Setting this raises chkNotProcessed_CheckedChanged. With zero treatments it disables
            // the input and returns early because the list is empty. With one or more it enables
            // the input and focuses it.
            chkNotProcessed.Checked = treatmentCount == 0;

            // With treatments present, the input keeps its current value.
            if (treatmentCount > 0)
                return;

            // With no treatments, the input is cleared.
            ucTreatmentInput.Reset();
        }

        /// <summary>
        /// Evènement changement pour les produits de stock
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stockProductsList_HasChanged(object sender, EventArgs e)
        {
            // Any change in the list rebuilds every row, column and cell.
            RefreshGrid();
        }

        /// <summary>
        /// Gère le retrait d'un matériau
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="matId"></param>
        private void stockProductsList_MaterialDeleted(object sender, int matId)
        {
            // Frees the id so the material input no longer treats it as used.
            ucMaterialGradeInput.UsedMatIds.Remove(matId);
        }

        /// <summary>
        /// Gère l'ajout d'un matériau
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="matId"></param>
        private void stockProductsList_MaterialAdded(object sender, int matId)
        {
            // The column is added at the end of the grid; the next RefreshGrid rebuilds the
            // columns in the order of MaterialIds.
            AddMaterialColumn(matId);
            // Marks the id as used in the material input.
            ucMaterialGradeInput.UsedMatIds.Add(matId);
        }


        /// <summary>
        /// Retourne l'identifiant contenu dans une cellule DataGridViewCelle
        /// </summary>
        /// <param name="rIndex">Index de ligne</param>
        /// <param name="cIndex">Index de colonne</param>
        /// <returns>Identifiant ou 0</returns>
        private int GetCellValue(int rIndex, int cIndex)
        {
            // Reads the cell's Value and converts it with the ToInt32 extension; RefreshCell
            // stores values such as -1 and 0 to 3 there.
            return ((DataGridView)dataGridViewX1).Rows[rIndex].Cells[cIndex].Value.ToInt32();
        }

        /// <summary>
        /// Alterne la sélection de la cellule en définissant la valeur de cette valeur 1 ou 0
        /// </summary>
        /// <param name="rIndex">Index de ligne</param>
        /// <param name="cIndex">Index de colonne</param>
        private void ToggleCellValue(int rIndex, int cIndex)
        {
            // Reads the current value before deciding what to write.
            int cVal = GetCellValue(rIndex, cIndex);

            // Holds the value that will be written to the cell.
            int newSelVal;
            // -1 leaves the cell unchanged, 0 becomes 1, and any other value becomes 0. For
            // example, a partial-range cell of 2 toggles to 0, which removes its stock product.
            switch (cVal)
            {
                case -1:
                    return;
                case 0:
                    newSelVal = 1;
                    break;
                default:
                    newSelVal = 0;
                    break;
            }

            // Writes through SetCellValue with refresh set, so the stock product list is updated
            // as well.
            SetCellValue(rIndex, cIndex, newSelVal);
        }

        /// <summary>
        /// Définit la valeur d'une cellule et met à jour les produits de stock
        /// </summary>
        /// <param name="rIndex">Index de ligne</param>
        /// <param name="cIndex">Index de colonne</param>
        /// <param name="newVal">Nouvelle valeur</param>
        /// <param name="refresh">Indique si les produits de stock sont mis à jour</param>
        private void SetCellValue(int rIndex, int cIndex, int newVal, bool refresh = true)
        {
            // Header cells report negative indexes and are ignored.
            if (rIndex < 0)
                return;

            // Negative column indexes are ignored as well.
            if (cIndex < 0)
                return;

            // A cell holding the int -1 is never changed. A non-int value, such as null, does not
            // match this test and goes on to be written.
            if (((DataGridView)dataGridViewX1).Rows[rIndex].Cells[cIndex].Value is int selVal &&
                selVal == -1)
                return;

            // RefreshCell passes false here so that only the displayed value changes and the list
            // is not touched.
            if (refresh)
            {
                // Reads the row Tag to get the profile id.
                int stockProductId = GetProfileId(rIndex);
                // Reads the column Tag to get the material id.
                int materialId = GetMaterialId(cIndex);

                // 0 removes the pair from the list; any other value adds it, labelled with the
                // material name MAT_NAM. For example, toggling an empty cell writes 1 and calls
                // AddStockProduct.
                if (newVal == 0)
                    _stockProductsList.RemoveStockProduct(stockProductId, materialId);
                else
                    _stockProductsList.AddStockProduct(stockProductId, materialId,
                        MaterialTable.FindPrimaryKey(materialId).MAT_NAM.ToString());
            }

            ((DataGridView)dataGridViewX1).Rows[rIndex].Cells[cIndex].Value = newVal;
        }

        /// <summary>
        /// Retourne l'identifiant contenu dans une colonne de DataGridView
        /// </summary>
        /// <param name="rIndex">Index de colonne</param>
        /// <returns>Identifiant ou 0</returns>
        private int GetMaterialId(int rIndex)
        {
            // Despite the parameter name, this takes a column index and reads the column Tag set
            // in AddMaterialColumn.
            return ((DataGridView)dataGridViewX1).Columns[rIndex].Tag.ToInt32();
        }

        /// <summary>
        /// Retourne l'identifiant du profil sur la ligne donnée du DataGridView (tableau des longueurs)
        /// </summary>
        /// <param name="rIndex">Index de ligne</param>
        /// <returns>Identifiant ou 0</returns>
        private int GetProfileId(int rIndex)
        {
            // Reads the row Tag set to PRF_ID in RefreshGrid.
            return ((DataGridView)dataGridViewX1).Rows[rIndex].Tag.ToInt32();
        }

        /// <summary>
        /// Retourne la valeur pour la cellule courante
        /// </summary>
        /// <returns></returns>
        private int GetCurrentCellValue()
        {
            // Uses the current row and current column to read the cell's stored integer.
            return ((DataGridView)dataGridViewX1).Rows[((DataGridView)dataGridViewX1).CurrentRow.Index]
                .Cells[((DataGridView)dataGridViewX1).CurrentCell.ColumnIndex].Value.ToInt32();
        }

        /// <summary>
        /// Mets à jour la ToolTipText de la cellule
        /// </summary>
        /// <param name="rowIndex">Index de ligne</param>
        /// <param name="colIndex">Index de colonne</param>
        private void UpdateCellToolTip(int rowIndex, int colIndex)
        {
            // CellMouseEnter also fires for headers with negative indexes, and those get no
            // tooltip.
            if (rowIndex < 0)
                return;

            // Negative column indexes get no tooltip either.
            if (colIndex < 0)
                return;

            // ToolTip text pour le rapport traitement/plage
            string toolTipText = null;

            // Reads the profile id of the hovered row.
            int selPrf = GetProfileId(rowIndex);
            // Reads the material id of the hovered column.
            int selMat = GetMaterialId(colIndex);

            // Acquiert le nombre de plages assignée à la cellule
            // 0 = Pas de plage
            // 1 = Plage complète
            // 2 = Plage partielle
            // 3 = Plage multiples
            int spCount = GetCellValue(rowIndex, colIndex);

            // Values outside 0 to 3, such as -1, leave the caption null, so the tooltip lists only
            // the products.
            switch (spCount)
            {
                case 0:
                    toolTipText = spCamembertCaptions1.NoRangeCaption;
                    break;
                case 1:
                    toolTipText = spCamembertCaptions1.FullRangeCaption;
                    break;
                case 2:
                    toolTipText = spCamembertCaptions1.PartRangeCaption;
                    break;
                case 3:
                    toolTipText = spCamembertCaptions1.SeveralRangesCaption;
                    break;
            }

            // Adds a line break after a caption, so it is followed by a blank line before the
            // product lines.
            if (!string.IsNullOrEmpty(toolTipText))
                toolTipText += Environment.NewLine;

            // Each product goes on its own line. For example, a value of 1 with products A and B
            // gives the full-range caption, a blank line, then A, then B.
            foreach (var prdRow in _stockProductsList.GetStockProductsList(selPrf, selMat))
                toolTipText += Environment.NewLine + prdRow;

            ((DataGridView)dataGridViewX1).Rows[rowIndex].Cells[colIndex].ToolTipText = toolTipText;
        }

        /// <summary>
        /// Ajoute une colonne au DataGridView: colonne représente le matériau
        /// </summary>
        /// <param name="matId">Identifiant matériau</param>
        private void AddMaterialColumn(int matId)
        {
            // Each material gets its own column.
            SpCamembertColumn dgvColumn = new SpCamembertColumn();

            ((DataGridView)dataGridViewX1).Columns.Add(dgvColumn);
            // Fixed width, matching AllowUserToResizeColumns being false.
            dgvColumn.Width = 65;
            // The header shows the material name from the cached material table.
            dgvColumn.HeaderText = MaterialTable.FindPrimaryKey(matId).MAT_NAM.ToString();
            // GetMaterialId reads this Tag back to map the column to its material.
            dgvColumn.Tag = matId;
        }

        /// <summary>
        /// Insère une ligne dans le datagrid avec le type sélectionné
        /// </summary>
        /// <param name="sstName">Sous-type sélectionné</param>
        private void InsertProfileTypeRow(string sstName)
        {
            // Ends up as the row index where the new row is inserted.
            int reIndex;
            // Position of the new subtype in the profile type collection.
            int relIndex = _profileTypes.IndexOf(_profileTypes[sstName]);

            // Rows are kept in collection order: the first row whose type comes at or after the
            // new one is where the new row goes. For example, with order A,B,C and rows A,C,
            // inserting B stops at C and inserts at index 1.
            for (reIndex = 0; reIndex < ((DataGridView)dataGridViewX1).Rows.Count; reIndex++)
            {
                // Reads the subtype name from the first cell of each row.
                string reSstName = ((DataGridView)dataGridViewX1).Rows[reIndex].Cells[0].Value.ToString();
                // Stops at the first row whose type is not before the new one.
                if (_profileTypes.IndexOf(_profileTypes[reSstName]) >= relIndex)
                    break;
            }

            ((DataGridView)dataGridViewX1).Rows.Insert(reIndex, new[] { sstName });
        }

        /// <summary>
        /// Applique le filtre catégorie / préfixe sur la table des profils
        /// </summary>
        private void ApplyProfileFilter()
        {
            // Nothing is filtered until a list with a profile table exists.
            if (_stockProductsList != null)
                if (_stockProductsList.ProfileTable != null)
                    if (string.IsNullOrWhiteSpace(ucProfilCatPrefixFilter.PrfCat) &&
                        string.IsNullOrWhiteSpace(ucProfilCatPrefixFilter.PrefixInput))
                    {
                        // With both inputs blank, the grid is rebuilt only if a filter was active
                        // before.
                        if (!string.IsNullOrEmpty(_stockProductsList.ProfileTable.Filter))
                        {
                            // Clears the active filter.
                            _stockProductsList.ProfileTable.RemoveFilter();
                            // Rebuilds the grid after the filter is removed.
                            RefreshGrid();
                        }
                    }
                    else if (string.IsNullOrWhiteSpace(ucProfilCatPrefixFilter.PrefixInput))
                    {
                        // Quotes in the inputs are doubled before they are inserted into the
                        // DataView filter expression.
                        _stockProductsList.ProfileTable.Filter = $"PrefixType='{StringFunctions.StringToRowFilter(ucProfilCatPrefixFilter.PrfCat)}'";

                        // A category alone filters on the PrefixType column.
                        RefreshGrid();
                    }
                    else if (string.IsNullOrWhiteSpace(ucProfilCatPrefixFilter.PrfCat))
                    {
                        // A prefix alone matches profile names that start with it.
                        _stockProductsList.ProfileTable.Filter = $"PRF_NAM LIKE '{StringFunctions.StringToRowFilter(ucProfilCatPrefixFilter.PrefixInput)}%'";
                        // Rebuilds the grid after the prefix filter is set.
                        RefreshGrid();
                    }
                    else
                    {
                        // With both inputs, the category and the prefix are joined into one name
                        // prefix. For example, category "HE" and prefix "A" give PRF_NAM LIKE
                        // 'HEA%'.
                        _stockProductsList.ProfileTable.Filter = $"PRF_NAM LIKE '{StringFunctions.StringToRowFilter(ucProfilCatPrefixFilter.PrfCat)}{StringFunctions.StringToRowFilter(ucProfilCatPrefixFilter.PrefixInput)}%'";
                        // Rebuilds the grid after the combined filter is set.
                        RefreshGrid();
                    }
        }

        /// <summary>
        /// Supprime les traitements sélectionnés de la cellule courante
        /// </summary>
        private void RemoveSelectedTreatments()
        {
            // Requires a list and at least one selected treatment row.
            if (_stockProductsList != null)
                if (dgvProducts.SelectedRow.Count > 0)
                {
                    // Collects only the rows whose bound item is a treatment tuple.
                    List<Tuple<int, string>> trtList = new List<Tuple<int, string>>();

                    // Walks the selected rows of the treatment grid.
                    for (int i = 0; i < dgvProducts.SelectedRow.Count; i++)
                        if (dgvProducts.SelectedRow[i].DataBoundItem is Tuple<int, string> item)
                            trtList.Add(item);

                    // Stops if no selected row held a treatment tuple.
                    if (trtList.Count > 0)
                    {
                        // Identifies the current cell by the ids in its row and column Tags.
                        int id = GetProfileId(((DataGridView)dataGridViewX1).CurrentCell.RowIndex);
                        int phId = GetMaterialId(((DataGridView)dataGridViewX1).CurrentCell.ColumnIndex);

                        // The list receives only the treatment ids, taken from Item1.
                        _stockProductsList.RemoveTreatments(id, phId, trtList.Select(t => t.Item1).ToList());

                        // This is the same list instance that is bound to bindingSource1, so
                        // removing items and resetting the bindings updates the treatment grid
                        // without a new query.
                        var editList = (List<Tuple<int, string>>)bindingSource1.DataSource;
                        // Removes the same tuple instances from the bound list.
                        foreach (var toRemove in trtList)
                            editList.Remove(toRemove);
                        // Redraws the treatment grid from the edited list.
                        bindingSource1.ResetBindings(false);
                        // An empty list is unbound, so the grid shows nothing.
                        if (editList.Count == 0)
                            bindingSource1.DataSource = null;

                        // Recomputes the cell value from the list after the removal, without
                        // adding or removing a stock product.
                        RefreshCell(((DataGridView)dataGridViewX1).CurrentCell.RowIndex, ((DataGridView)dataGridViewX1).CurrentCell.ColumnIndex, id, phId, false);
                    }
                }
        }

        /// <summary>
        /// Reconstruit les colonnes et les lignes du tableau des produits de stock
        /// </summary>
        private void RefreshGrid()
        {
            // Rebuilds the main grid from the list and keeps the user's current cell where
            // possible.
            try
            {
                ((DataGridView)dataGridViewX1).SelectionChanged -= dataGridViewX1_SelectionChanged;

                // Saved before clearing. X is the column and Y is the row, and both are -1 when
                // there is no current cell.
                Point cCell = ((DataGridView)dataGridViewX1).CurrentCellAddress;

                ((DataGridView)dataGridViewX1).Rows.Clear();

                ((DataGridView)dataGridViewX1).Columns.Clear();

                // Leaves the grid empty when no list is loaded; the finally block still
                // re-attaches SelectionChanged.
                if (_stockProductsList == null)
                    return;

                // Columns follow the order of MaterialIds.
                if (_stockProductsList.MaterialIds.Count > 0)
                    foreach (var matId in _stockProductsList.MaterialIds)
                        AddMaterialColumn(matId);

                // One row is added per profile row in the table.
                if (_stockProductsList.ProfileTable.Count > 0)
                    foreach (Profile_Row profileRow in _stockProductsList.ProfileTable)
                    {
                        // The row Tag holds PRF_ID for GetProfileId, and the header cell below
                        // shows PRF_NAM.
                        DataGridViewRow row = new DataGridViewRow
                        {
                            Height = ((DataGridView)dataGridViewX1).RowTemplate.Height,
                            Tag = profileRow.PRF_ID.ToInt32()
                        };
                        // The header cell shows the profile name.
                        DataGridViewRowHeaderCell headerCell = new DataGridViewRowHeaderCell
                        {
                            Value = profileRow.PRF_NAM.ToString()
                        };
                        // Attaches the header cell to the row.
                        row.HeaderCell = headerCell;

                        ((DataGridView)dataGridViewX1).Rows.Add(row);
                    }

                // Fills every cell with refresh set to false, so the rebuild only displays values
                // and never adds or removes products. Passing -1 makes RefreshCell read the ids
                // from the Tags.
                if (((DataGridView)dataGridViewX1).Columns.Count > 0)
                    for (int cIndex = 0; cIndex < ((DataGridView)dataGridViewX1).Columns.Count; cIndex++)
                        for (int rIndex = 0; rIndex < ((DataGridView)dataGridViewX1).Rows.Count; rIndex++)
                            RefreshCell(rIndex, cIndex, -1, -1, false);

                ((DataGridView)dataGridViewX1).RefreshEdit();

                ((Control)dataGridViewX1).Refresh();

                // Restores the old cell only if it still exists. For example, a saved row 5 is
                // dropped when the filter leaves 4 rows.
                if (cCell.Y < ((DataGridView)dataGridViewX1).Rows.Count &&
                    cCell.X >= 0 &&
                    cCell.Y >= 0 &&
                    cCell.X < ((DataGridView)dataGridViewX1).Columns.Count)
                {
                    ((DataGridView)dataGridViewX1).CurrentCell = ((DataGridView)dataGridViewX1).Rows[cCell.Y].Cells[cCell.X];
                }

                // Runs once here, because SelectionChanged is detached during the rebuild.
                UpdateProductsPanelState();
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown.
                Log.WriteLog(LogEventType.ERROR, e.Message);
            }
            finally
            {
                ((DataGridView)dataGridViewX1).SelectionChanged += dataGridViewX1_SelectionChanged;
                // Writes a trace line to the console after each rebuild.
                Console.WriteLine("Refresh DataGrid");
            }
        }

        /// <summary>
        /// Met à jour la valeur d'une cellule à partir des produits de stock
        /// </summary>
        /// <param name="rIndex">Index de ligne</param>
        /// <param name="cIndex">Index de colonne</param>
        /// <param name="stockProductId">Identifiant du profil ou -1</param>
        /// <param name="propColId">Identifiant du matériau ou -1</param>
        /// <param name="refresh">Indique si les produits de stock sont mis à jour</param>
        private void RefreshCell(int rIndex, int cIndex, int stockProductId = -1, int propColId = -1,
            bool refresh = true)
        {
            // Ids of zero or less are read from the row Tag.
            if (stockProductId <= 0)
                stockProductId = GetProfileId(rIndex);

            // Column ids of zero or less are read from the column Tag.
            if (propColId <= 0)
                propColId = GetMaterialId(cIndex);

            // Récupére si la plage est présente dans le prf_id, mat_id
            int newVal = _stockProductsList.GetSelectionValue(stockProductId, propColId);

            // refresh is passed through, so callers that pass false only update the display.
            SetCellValue(rIndex, cIndex, newVal, refresh);

            ((DataGridView)dataGridViewX1).UpdateCellValue(cIndex, rIndex);
        }

        /// <summary>
        /// Changement du traitement courant -> Sélection dans le contrôle des traitements
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bindingSource1_CurrentItemChanged(object sender, EventArgs e)
        {
            // Current is null when the bound list is empty or unbound.
            if (bindingSource1.Current == null)
                return;

            // Item1 is the treatment id; pushing it to the input shows the treatment chosen in the
            // grid.
            object newTrtId = ((Tuple<int, string>)bindingSource1.Current).Item1;

            if (ucTreatmentInput.Value == newTrtId)
                return;

            // Shows the chosen treatment in the input.
            ucTreatmentInput.Value = newTrtId;
        }

        /// <summary>
        /// Ajoute le matériau saisi
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucMaterialGradeInput_AddButtonClick(object sender, EventArgs e)
        {
            // Adding requires a loaded list.
            if (_stockProductsList == null)
                return;

            // Adding requires a chosen material.
            if (ucMaterialGradeInput.Value == null)
                return;

            // The new column and UsedMatIds are updated by stockProductsList_MaterialAdded when
            // the list raises MaterialAdded.
            _stockProductsList.AddMaterial(ucMaterialGradeInput.Value.ToInt32());
            // Clears the input after the material is added.
            ucMaterialGradeInput.Reset();
        }

        /// <summary>
        /// Sélection de tous les matériaux demandé
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucMaterialGradeInput_AddAllButtonClick(object sender, EventArgs e)
        {
            // Holds the number of material ids before the loop.
            int count = 0;

            // Nothing to add when there is no material table.
            if (MaterialTable == null)
                return;

            // Nothing to add when the table is empty.
            if (MaterialTable.Count <= 0)
                return;

            // Recorded before the loop so a change can be detected afterwards.
            count = _stockProductsList.MaterialIds.Count;

            // Walks every material in the table.
            foreach (Material_Row matRow in MaterialTable)
            {
                // Converts the material id for comparison.
                int matId = matRow.MAT_ID.ToInt32();
                // Ids already present are skipped, so no duplicates are added.
                if (_stockProductsList.MaterialIds.Contains(matId))
                    continue;

                // Ids are added straight to MaterialIds, not through AddMaterial, so the columns
                // come from the single RefreshGrid below.
                _stockProductsList.MaterialIds.Add(matId);
                // Marks each added id as used in the material input.
                ucMaterialGradeInput.UsedMatIds.Add(matId);
            }

            // Rebuilds only if something was added. For example, 3 ids before and 5 after triggers
            // one rebuild.
            if (count != _stockProductsList.MaterialIds.Count)
                RefreshGrid();

            // Clears the material input.
            ucMaterialGradeInput.Reset();
        }

        /// <summary>
        /// Supprime les matériaux des colonnes sélectionnées
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucMaterialGradeInput_DeleteButtonClick(object sender, EventArgs e)
        {
            // Deleting requires a loaded list.
            if (_stockProductsList == null)
                return;

            // Deleting requires at least one selected column.
            if (((DataGridView)dataGridViewX1).SelectedColumns.Count <= 0)
                return;

            // Collects the indexes of the selected columns.
            List<int> iList = new List<int>();

            // Reads the index of each selected column.
            for (int i = 0; i < ((DataGridView)dataGridViewX1).SelectedColumns.Count; i++)
                iList.Add(((DataGridView)dataGridViewX1).SelectedColumns[i].Index);

            // Sorting and then reversing gives the highest index first, so removing a column never
            // shifts the ones still to be removed. For example, [1,3] removes 3 and then 1.
            iList.Sort();

            if (iList.Count <= 0)
                return;

            // Highest index first.
            iList.Reverse();

            // Removes each material from the list and then its column.
            foreach (var cIndex in iList)
            {
                // The id is read before RemoveAt, while the column still exists.
                int matId = GetMaterialId(cIndex);
                // The grid column is removed right after the material is removed from the list.
                _stockProductsList.RemoveMaterial(matId);
                ((DataGridView)dataGridViewX1).Columns.RemoveAt(cIndex);
            }
        }

        /// <summary>
        /// Ajoute le traitement saisi à la cellule courante
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucTreatmentInput_AddButtonClick(object sender, EventArgs e)
        {
            // Adding requires a loaded list.
            if (_stockProductsList == null)
                return;

            // A treatment id of zero or less is ignored.
            if (ucTreatmentInput.Value.ToInt32() <= 0)
                return;

            // Both ids are taken from the current cell.
            int id = GetProfileId(((DataGridView)dataGridViewX1).CurrentCell.RowIndex);
            // The material id comes from the current column Tag.
            int materialId = GetMaterialId(((DataGridView)dataGridViewX1).CurrentCell.ColumnIndex);

            // Stores the treatment id together with its display text.
            _stockProductsList.AddTreatment(id, materialId, ucTreatmentInput.Value.ToInt32(), ucTreatmentInput.TextValue);

            // Reloads the list; with at least one treatment, this unchecks chkNotProcessed and
            // enables the input.
            RefreshTreatments();

            // Updates the cell value from the list without adding or removing a stock product.
            RefreshCell(((DataGridView)dataGridViewX1).CurrentCell.RowIndex, ((DataGridView)dataGridViewX1).CurrentCell.ColumnIndex, id, materialId, false);
        }

        /// <summary>
        /// Supprime les traitements sélectionnés
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucTreatmentInput_DeleteButtonClick(object sender, EventArgs e)
        {
            // Same action as the Delete key in the treatment grid.
            RemoveSelectedTreatments();
        }

        /// <summary>
        /// Applique le filtre des profils
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucProfilCatPrefixFilter_FilterHasChanged(object sender, EventArgs e)
        {
            // Runs for both FilterHasChanged and Leave on the filter control.
            ApplyProfileFilter();
        }

        /// <summary>
        /// Gestion de la case "Aucun" traitement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkNotProcessed_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecked enables editing; checked locks the input and the treatment grid.
            ucTreatmentInput.Enabled = !chkNotProcessed.Checked;

            ((Control)dgvProducts).Enabled = !chkNotProcessed.Checked;

            // Unchecking only enables and focuses the input; no data changes.
            if (!chkNotProcessed.Checked)
            {
                ((Control)ucTreatmentInput).Focus();
                // Nothing else happens when the box is unchecked.
                return;
            }

            // Without a list there is nothing to remove.
            if (_stockProductsList == null)
                return;

            // The checks below stop here when RefreshTreatments checks the box because the list is
            // empty, so nothing is removed.
            if (bindingSource1.DataSource == null)
                return;

            // An empty bound list also leaves nothing to remove.
            if (((IList)bindingSource1.DataSource).Count <= 0)
                return;

            // Identifies the current cell by its row and column Tags.
            int id = GetProfileId(((DataGridView)dataGridViewX1).CurrentCell.RowIndex);
            int phId = GetMaterialId(((DataGridView)dataGridViewX1).CurrentCell.ColumnIndex);

            // Removes every treatment of the current cell because no id list is given.
            _stockProductsList.RemoveTreatments(id, phId);

            // Reloads the now empty treatment list.
            RefreshTreatments();

            // Updates the cell value from the list without adding or removing a stock product.
            RefreshCell(((DataGridView)dataGridViewX1).CurrentCell.RowIndex, ((DataGridView)dataGridViewX1).CurrentCell.ColumnIndex, id, phId, false);
        }

        /// <summary>
        /// Sélectionne les cellules sélectionnées
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkAllButtons1_CheckAllButtonClick(object sender, EventArgs e)
        {
            // Only selected cells that hold 0 become 1.
            SelectSelection();
        }

        /// <summary>
        /// Désélectionne les cellules sélectionnées
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkAllButtons1_UncheckAllButtonClick(object sender, EventArgs e)
        {
            // Every selected cell becomes 0, except cells holding -1.
            DeselectSelection();
        }

        /// <summary>
        /// Gestion des changements d'état des checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewX1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            ((DataGridView)dataGridViewX1).CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Gestion du double clique pour inverser la sélection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewX1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on headers are ignored.
            if (e.ColumnIndex < 0)
                return;

            // Row headers report negative row indexes and are ignored.
            if (e.RowIndex < 0)
                return;

            // Toggling can turn a cell from 0 to nonzero or back, so the panel state is recomputed
            // next.
            ToggleCellValue(e.RowIndex, e.ColumnIndex);
            // Re-enables or disables the treatment panel for the new value.
            UpdateProductsPanelState();
        }

        /// <summary>
        /// Update cell tooltip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewX1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Builds the tooltip when the pointer enters, so it reflects the list at that moment.
            UpdateCellToolTip(e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// Met à jour les commandes selon la sélection du tableau
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewX1_SelectionChanged(object sender, EventArgs e)
        {
            // Delete is enabled for selected columns, or when every cell is selected.
            ucMaterialGradeInput.DeleteButtonEnabled = ((DataGridView)dataGridViewX1).SelectedColumns.Count > 0 ||
                                      ((DataGridView)dataGridViewX1).AreAllCellsSelected(false);
            // With no column selected, the material input left by a header click is cleared.
            if (((DataGridView)dataGridViewX1).SelectedColumns.Count == 0)
                ucMaterialGradeInput.Reset();

            // Recomputes whether the treatment panel is usable for the new selection.
            UpdateProductsPanelState();
        }

        /// <summary>
        /// Suppression des traitements sélectionnés par la touche Suppr
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProducts_DataGridViewKeyPressDelete(object sender, EventArgs e)
        {
            // Same action as the treatment delete button.
            RemoveSelectedTreatments();
        }


        /// <summary>
        /// Formatage des cellules
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProducts_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// Sélectionne le matériau de la colonne cliquée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewX1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Shows the clicked column's material in the input. The grid then switches to column
            // selection so the column can be selected whole for deletion.
            if (e.ColumnIndex >= 0)
                ucMaterialGradeInput.Value = ((DataGridView)dataGridViewX1).Columns[e.ColumnIndex].Tag.ToInt32();

            ((DataGridView)dataGridViewX1).SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
        }

        /// <summary>
        /// Passe en sélection par ligne
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewX1_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            ((DataGridView)dataGridViewX1).SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
        }

        #endregion Méthodes Locales

        #region Public Methods

        #region Event Handlers

        /// <summary>
        /// Sets the initial focus when the control loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Base loading runs before the focus is set.
            base.OnLoad(e);
            //At OnLoad, force the ActiveControl
            ActiveControl = ucProfilCatPrefixFilter;
        }

        #endregion Event Handlers

        /// <summary>
        /// Efface les colonnes et lignes du DataGrid
        /// </summary>
        public void Clear()
        {
            // Later operations that use the list need LoadData again; Cancel and StockProductTable
            // do not check for null.
            _stockProductsList = null;
            // Empties the grid without rebuilding it.
            ClearGrid();
        }

        /// <summary>
        /// Restaure les identifiants de matériaux
        /// </summary>
        public void Cancel()
        {
            // Reloads the material ids into the existing list.
            _stockProductsList.LoadMatIds();
            // A copy is given, so later changes to UsedMatIds do not alter MaterialIds.
            ucMaterialGradeInput.UsedMatIds = new List<int>(_stockProductsList.MaterialIds);
            // Rebuilds the grid from the reloaded ids.
            RefreshGrid();
        }

        /// <summary>
        /// Désélectionne les cellules sélectionnées
        /// </summary>
        public void DeselectSelection()
        {
            // Writes with refresh set, so each selected cell's stock product is removed; cells
            // holding -1 are skipped by SetCellValue.
            foreach (DataGridViewCell gCell in ((DataGridView)dataGridViewX1).SelectedCells)
                SetCellValue(gCell.RowIndex, gCell.ColumnIndex, 0);
        }

        /// <summary>
        /// Désélectionne toutes les cellules
        /// </summary>
        public void DeselectAll()
        {
            // Same as DeselectSelection, but for every cell in the grid.
            foreach (DataGridViewRow dataGridViewRow in ((DataGridView)dataGridViewX1).Rows)
                foreach (DataGridViewCell gCell in dataGridViewRow.Cells)
                    SetCellValue(gCell.RowIndex, gCell.ColumnIndex, 0);
        }

        /// <summary>
        /// Inverse la selection des cellules selectionnées
        /// </summary>
        public void InvertSelection()
        {
            // Uses the toggle rule of ToggleCellValue, so -1 stays, 0 becomes 1 and the rest
            // become 0.
            foreach (DataGridViewCell gCell in ((DataGridView)dataGridViewX1).SelectedCells)
                ToggleCellValue(gCell.RowIndex, gCell.ColumnIndex);
        }

        /// <summary>
        /// Inverse la selection de toutes les cellules
        /// </summary>
        public void InvertAll()
        {
            // Toggles every cell in the grid.
            foreach (DataGridViewRow dataGridViewRow in ((DataGridView)dataGridViewX1).Rows)
                foreach (DataGridViewCell gCell in dataGridViewRow.Cells)
                    ToggleCellValue(gCell.RowIndex, gCell.ColumnIndex);
        }

        /// <summary>
        /// Charge les propriétés spécifiques des produits de stock
        /// </summary>
        public void LoadData()
        {
            // Detaches first, so the handlers tied to the old list and the ones attached by the
            // constructor are removed before LoadEditor attaches them again.
            DetachEvents();

            // Replaces the shared list; the grid is not rebuilt until LoadEditor runs.
            _stockProductsList = new StockProductsList();

            // A copy is given, so the material input's list stays separate from MaterialIds.
            ucMaterialGradeInput.UsedMatIds = new List<int>(_stockProductsList.MaterialIds);
        }

        /// <summary>
        /// Charge les propriétés spécifiques des produits de stock pour les rendre éditable
        /// </summary>
        public void LoadEditor()
        {
            // Attaches the list events now that LoadData has created the list.
            AttachEvents();
            // Builds the grid from the new list.
            RefreshGrid();
        }

        /// <summary>
        /// Sélectionne les cellules non sélectionnées
        /// </summary>
        public void SelectSelection()
        {
            // Cells that are not 0, including -1, keep their value.
            foreach (DataGridViewCell gCell in ((DataGridView)dataGridViewX1).SelectedCells)
            {
                // Skips cells that are already nonzero or locked.
                if (GetCellValue(gCell.RowIndex, gCell.ColumnIndex) != 0)
                    continue;

                // Adds the stock product for the cell and shows 1.
                SetCellValue(gCell.RowIndex, gCell.ColumnIndex, 1);
            }
        }

        /// <summary>
        /// Sélectionne toutes les cellules
        /// </summary>
        public void SelectAll()
        {
            // Same as SelectSelection, applied to every cell in the grid.
            foreach (DataGridViewRow dataGridViewRow in ((DataGridView)dataGridViewX1).Rows)
                foreach (DataGridViewCell gCell in dataGridViewRow.Cells)
                {
                    // Skips cells that are already nonzero or locked.
                    if (GetCellValue(gCell.RowIndex, gCell.ColumnIndex) != 0)
                        continue;

                    // Adds the stock product for the cell and shows 1.
                    SetCellValue(gCell.RowIndex, gCell.ColumnIndex, 1);
                }
        }

        #endregion Public Methods

        #region Overrides

        /// <summary>
        /// Effectue le nettoyage
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose.
            if (disposing && components != null)
                components.Dispose();

            // Detaches on every call, so the list and child controls no longer hold this control's
            // handlers.
            DetachEvents();

            // Base disposal runs last.
            base.Dispose(disposing);
        }

        #endregion Overrides

        #region Designer matter

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources =
                new ComponentResourceManager(typeof(StockProductsEditor));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            components = new Container();
            panelEx1 = new PanelEx();
            ucProfilCatPrefixFilter = new ProfileCatPrefixFilter();
            ucMaterialGradeInput = new MaterialGradeInput();
            panelEx2 = new PanelEx();
            panelEx3 = new PanelEx();
            dataGridViewX1 = new SP_DataGridViewX();
            panelEx4 = new PanelEx();
            labelX1 = new LabelX();
            panelEx5 = new PanelEx();
            panelEx6 = new PanelEx();
            labelX2 = new LabelX();
            checkAllButtons1 = new CheckAllButtons();
            expandableSplitter1 = new ExpandableSplitter();
            panelEx7 = new PanelEx();
            panelProducts = new System.Windows.Forms.Panel();
            dgvProducts = new SP_DataGridView();
            bindingSource1 = new BindingSource(components);
            panel1 = new System.Windows.Forms.Panel();
            ucTreatmentInput = new TreatmentInput();
            chkNotProcessed = new CheckBoxX();
            spCamembertCaptions1 = new SpCamembertCaptions();
            panelEx8 = new PanelEx();
            labelX3 = new LabelX();
            bindingSource2 = new BindingSource(components);
            ((Control)panelEx1).SuspendLayout();
            ((Control)panelEx2).SuspendLayout();
            ((Control)panelEx3).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewX1).BeginInit();
            ((Control)panelEx4).SuspendLayout();
            ((Control)panelEx5).SuspendLayout();
            ((Control)panelEx6).SuspendLayout();
            ((Control)panelEx7).SuspendLayout();
            panelProducts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvProducts).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindingSource1).BeginInit();
            panel1.SuspendLayout();
            ((Control)panelEx8).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bindingSource2).BeginInit();
            SuspendLayout();
            // 
            // ucProfilCatPrefixFilter
            // 
            ((Control)ucProfilCatPrefixFilter).BackColor = Color.Transparent;
            ((Control)ucProfilCatPrefixFilter).Location = new Point(50, 2);
            ((Control)ucProfilCatPrefixFilter).MinimumSize = new Size(280, 28);
            ((Control)ucProfilCatPrefixFilter).Name = "ucProfilCatPrefixFilter";
            ((Control)ucProfilCatPrefixFilter).Size = new Size(328, 28);
            ((Control)ucProfilCatPrefixFilter).TabIndex = 0;
            // 
            // ucMaterialGradeInput
            // 
            ((Control)ucMaterialGradeInput).BackColor = Color.Transparent;
            ucMaterialGradeInput.Label = @"Filtre sur les matériaux de stock :";
            ((Control)ucMaterialGradeInput).Location = new Point(389, 2);
            ((Control)ucMaterialGradeInput).Margin = new Padding(0);
            ((Control)ucMaterialGradeInput).MinimumSize = new Size(280, 28);
            ((Control)ucMaterialGradeInput).Name = "ucMaterialGradeInput";
            ucMaterialGradeInput.ShowAddAllButton = true;
            ucMaterialGradeInput.ShowDeleteButton = true;
            ((Control)ucMaterialGradeInput).Size = new Size(415, 28);
            ((Control)ucMaterialGradeInput).TabIndex = 1;
            ucMaterialGradeInput.UsedMatIds = ((List<int>)(resources.GetObject("ucMatGrdInput.UsedMatIds")));
            ucMaterialGradeInput.Value = null;
            // 
            // panelEx1
            // 
            panelEx1.CanvasColor = SystemColors.Control;
            panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            ((Control)panelEx1).Controls.Add(((Control)ucProfilCatPrefixFilter));
            ((Control)panelEx1).Controls.Add(((Control)ucMaterialGradeInput));
            panelEx1.DisabledBackColor = Color.Empty;
            ((Control)panelEx1).Dock = DockStyle.Top;
            ((Control)panelEx1).Location = new Point(0, 0);
            ((Control)panelEx1).Name = "panelEx1";
            ((Control)panelEx1).Size = new Size(1030, 30);
            panelEx1.Style.Alignment = StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            ((Control)panelEx1).TabIndex = 0;
            // 
            // panelEx2
            // 
            panelEx2.CanvasColor = SystemColors.Control;
            panelEx2.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            ((Control)panelEx2).Controls.Add(((Control)panelEx3));
            ((Control)panelEx2).Controls.Add(((Control)expandableSplitter1));
            ((Control)panelEx2).Controls.Add(((Control)panelEx7));
            panelEx2.DisabledBackColor = Color.Empty;
            ((Control)panelEx2).Dock = DockStyle.Fill;
            ((Control)panelEx2).Location = new Point(0, 30);
            ((Control)panelEx2).Name = "panelEx2";
            ((Control)panelEx2).Size = new Size(1030, 620);
            panelEx2.Style.Alignment = StringAlignment.Center;
            panelEx2.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx2.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelEx2.Style.Border = eBorderType.SingleLine;
            panelEx2.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx2.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx2.Style.GradientAngle = 90;
            ((Control)panelEx2).TabIndex = 1;
            // 
            // panelEx3
            // 
            panelEx3.CanvasColor = SystemColors.Control;
            panelEx3.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            ((Control)panelEx3).Controls.Add(((Control)dataGridViewX1));
            ((Control)panelEx3).Controls.Add(((Control)panelEx4));
            ((Control)panelEx3).Controls.Add(((Control)panelEx5));
            panelEx3.DisabledBackColor = Color.Empty;
            ((Control)panelEx3).Dock = DockStyle.Fill;
            ((Control)panelEx3).Location = new Point(0, 0);
            ((Control)panelEx3).Name = "panelEx3";
            ((Control)panelEx3).Size = new Size(624, 620);
            panelEx3.Style.Alignment = StringAlignment.Center;
            panelEx3.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx3.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelEx3.Style.Border = eBorderType.SingleLine;
            panelEx3.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx3.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx3.Style.GradientAngle = 90;
            ((Control)panelEx3).TabIndex = 0;
            // 
            // dataGridViewX1
            // 
            ((Control)dataGridViewX1).AllowDrop = true;
            dataGridViewX1.AllowUserToAddRows = false;
            dataGridViewX1.AllowUserToDeleteRows = false;
            dataGridViewX1.AllowUserToResizeColumns = false;
            dataGridViewX1.AllowUserToResizeRows = false;
            ((DataGridView)dataGridViewX1).BackgroundColor = Color.White;
            ((DataGridView)dataGridViewX1).BorderStyle = BorderStyle.None;
            ((DataGridView)dataGridViewX1).ColumnHeadersHeightSizeMode =
                DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Verdana", 8.25F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            ((DataGridView)dataGridViewX1).DefaultCellStyle = dataGridViewCellStyle1;
            ((Control)dataGridViewX1).Dock = DockStyle.Fill;
            dataGridViewX1.EnableWaitAnim = false;
            ((DataGridView)dataGridViewX1).GridColor = Color.FromArgb(208, 215, 229);
            ((Control)dataGridViewX1).Location = new Point(52, 50);
            ((Control)dataGridViewX1).Margin = new Padding(0);
            ((Control)dataGridViewX1).Name = "dataGridViewX1";
            dataGridViewX1.OverSelection = false;
            ((DataGridView)dataGridViewX1).RowHeadersWidth = 100;
            ((DataGridView)dataGridViewX1).RowHeadersWidthSizeMode =
                DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ((DataGridView)dataGridViewX1).ShowCellErrors = false;
            ((DataGridView)dataGridViewX1).ShowEditingIcon = false;
            ((DataGridView)dataGridViewX1).ShowRowErrors = false;
            ((Control)dataGridViewX1).Size = new Size(572, 570);
            ((DataGridView)dataGridViewX1).StandardTab = true;
            ((Control)dataGridViewX1).TabIndex = 0;
            // 
            // panelEx4
            // 
            panelEx4.CanvasColor = SystemColors.Control;
            panelEx4.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            ((Control)panelEx4).Controls.Add(((Control)labelX1));
            panelEx4.DisabledBackColor = Color.Empty;
            ((Control)panelEx4).Dock = DockStyle.Top;
            ((Control)panelEx4).Font = new Font("Verdana", 15.75F);
            ((Control)panelEx4).Location = new Point(52, 0);
            ((Control)panelEx4).Name = "panelEx4";
            ((Control)panelEx4).Padding = new Padding(1);
            ((Control)panelEx4).Size = new Size(572, 50);
            panelEx4.Style.Alignment = StringAlignment.Center;
            panelEx4.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx4.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelEx4.Style.Border = eBorderType.SingleLine;
            panelEx4.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx4.Style.BorderSide =
                ((eBorderSide)(((eBorderSide.Right | eBorderSide.Top) | eBorderSide.Bottom)));
            panelEx4.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx4.Style.GradientAngle = 90;
            ((Control)panelEx4).TabIndex = 0;
            // 
            // labelX1
            // 
            labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            ((Control)labelX1).Dock = DockStyle.Fill;
            ((Control)labelX1).Font = new Font("Verdana", 15.75F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            ((Control)labelX1).Location = new Point(1, 1);
            ((Control)labelX1).Margin = new Padding(0);
            ((Control)labelX1).Name = "labelX1";
            ((Control)labelX1).Size = new Size(570, 48);
            ((Control)labelX1).TabIndex = 0;
            ((Control)labelX1).Text = @"Filtre sur les matériaux de stock :";
            labelX1.TextAlignment = StringAlignment.Center;
            // 
            // panelEx5
            // 
            panelEx5.CanvasColor = SystemColors.Control;
            panelEx5.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            ((Control)panelEx5).Controls.Add(((Control)panelEx6));
            ((Control)panelEx5).Controls.Add(((Control)checkAllButtons1));
            panelEx5.DisabledBackColor = Color.Empty;
            ((Control)panelEx5).Dock = DockStyle.Left;
            ((Control)panelEx5).Location = new Point(0, 0);
            ((Control)panelEx5).Name = "panelEx5";
            ((Control)panelEx5).Padding = new Padding(1);
            ((Control)panelEx5).Size = new Size(52, 620);
            panelEx5.Style.Alignment = StringAlignment.Center;
            panelEx5.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx5.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelEx5.Style.Border = eBorderType.SingleLine;
            panelEx5.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx5.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx5.Style.GradientAngle = 90;
            ((Control)panelEx5).TabIndex = 0;
            // 
            // panelEx6
            // 
            panelEx6.CanvasColor = SystemColors.Control;
            panelEx6.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            ((Control)panelEx6).Controls.Add(((Control)labelX2));
            panelEx6.DisabledBackColor = Color.Empty;
            ((Control)panelEx6).Dock = DockStyle.Fill;
            ((Control)panelEx6).Location = new Point(1, 49);
            ((Control)panelEx6).Name = "panelEx6";
            ((Control)panelEx6).Size = new Size(50, 570);
            panelEx6.Style.Alignment = StringAlignment.Center;
            panelEx6.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx6.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelEx6.Style.Border = eBorderType.SingleLine;
            panelEx6.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx6.Style.BorderSide = eBorderSide.Top;
            panelEx6.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx6.Style.GradientAngle = 90;
            ((Control)panelEx6).TabIndex = 0;
            // 
            // labelX2
            // 
            labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            ((Control)labelX2).Dock = DockStyle.Fill;
            ((Control)labelX2).Font = new Font("Verdana", 15.75F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            ((Control)labelX2).Location = new Point(0, 0);
            ((Control)labelX2).Margin = new Padding(0);
            ((Control)labelX2).Name = "labelX2";
            ((Control)labelX2).Size = new Size(50, 570);
            ((Control)labelX2).TabIndex = 0;
            ((Control)labelX2).Text = @"Plage des traitements";
            labelX2.TextAlignment = StringAlignment.Center;
            labelX2.TextOrientation = eOrientation.Vertical;
            labelX2.VerticalTextTopUp = false;
            // 
            // checkAllButtons1
            // 
            ((Control)checkAllButtons1).BackColor = Color.Transparent;
            checkAllButtons1.Border = eBorderType.None;
            ((Control)checkAllButtons1).Dock = DockStyle.Top;
            ((Control)checkAllButtons1).Location = new Point(1, 1);
            ((Control)checkAllButtons1).Margin = new Padding(0);
            ((Control)checkAllButtons1).MinimumSize = new Size(25, 25);
            ((Control)checkAllButtons1).Name = "checkAllButtons1";
            ((Control)checkAllButtons1).Size = new Size(50, 48);
            ((Control)checkAllButtons1).TabIndex = 0;
            // 
            // expandableSplitter1
            // 
            expandableSplitter1.BackColor2 = Color.FromArgb(101, 147, 207);
            expandableSplitter1.BackColor2SchemePart = eColorSchemePart.PanelBorder;
            expandableSplitter1.BackColorSchemePart = eColorSchemePart.PanelBackground;
            ((Control)expandableSplitter1).Dock = DockStyle.Right;
            expandableSplitter1.Expandable = false;
            expandableSplitter1.ExpandableControl = ((Control)panelEx7);
            expandableSplitter1.ExpandFillColor = Color.FromArgb(101, 147, 207);
            expandableSplitter1.ExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            expandableSplitter1.ExpandLineColor = Color.FromArgb(0, 0, 0);
            expandableSplitter1.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
            expandableSplitter1.GripDarkColor = Color.FromArgb(0, 0, 0);
            expandableSplitter1.GripDarkColorSchemePart = eColorSchemePart.ItemText;
            expandableSplitter1.GripLightColor = Color.FromArgb(227, 239, 255);
            expandableSplitter1.GripLightColorSchemePart = eColorSchemePart.BarBackground;
            expandableSplitter1.HotBackColor = Color.FromArgb(252, 151, 61);
            expandableSplitter1.HotBackColor2 = Color.FromArgb(255, 184, 94);
            expandableSplitter1.HotBackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
            expandableSplitter1.HotBackColorSchemePart = eColorSchemePart.ItemPressedBackground;
            expandableSplitter1.HotExpandFillColor = Color.FromArgb(101, 147, 207);
            expandableSplitter1.HotExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            expandableSplitter1.HotExpandLineColor = Color.FromArgb(0, 0, 0);
            expandableSplitter1.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
            expandableSplitter1.HotGripDarkColor = Color.FromArgb(101, 147, 207);
            expandableSplitter1.HotGripDarkColorSchemePart = eColorSchemePart.PanelBorder;
            expandableSplitter1.HotGripLightColor = Color.FromArgb(227, 239, 255);
            expandableSplitter1.HotGripLightColorSchemePart = eColorSchemePart.BarBackground;
            ((Control)expandableSplitter1).Location = new Point(624, 0);
            ((Control)expandableSplitter1).Name = "expandableSplitter1";
            ((Control)expandableSplitter1).Size = new Size(6, 620);
            expandableSplitter1.Style = eSplitterStyle.Office2007;
            ((Control)expandableSplitter1).TabIndex = 9;
            ((Splitter)expandableSplitter1).TabStop = false;
            // 
            // panelEx7
            // 
            panelEx7.CanvasColor = SystemColors.Control;
            panelEx7.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            ((Control)panelEx7).Controls.Add(((Control)panelProducts));
            ((Control)panelEx7).Controls.Add(((Control)spCamembertCaptions1));
            ((Control)panelEx7).Controls.Add(((Control)panelEx8));
            panelEx7.DisabledBackColor = Color.Empty;
            ((Control)panelEx7).Dock = DockStyle.Right;
            ((Control)panelEx7).Location = new Point(630, 0);
            ((Control)panelEx7).Name = "panelEx7";
            ((Control)panelEx7).Padding = new Padding(1, 0, 0, 0);
            ((Control)panelEx7).Size = new Size(400, 620);
            panelEx7.Style.Alignment = StringAlignment.Center;
            panelEx7.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx7.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelEx7.Style.Border = eBorderType.SingleLine;
            panelEx7.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx7.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx7.Style.GradientAngle = 90;
            ((Control)panelEx7).TabIndex = 0;
            // 
            // panelProducts
            // 
            panelProducts.Controls.Add(((Control)dgvProducts));
            panelProducts.Controls.Add(((Control)panel1));
            panelProducts.Dock = DockStyle.Fill;
            panelProducts.Location = new Point(1, 50);
            panelProducts.Name = "panelProducts";
            panelProducts.Size = new Size(399, 396);
            panelProducts.TabIndex = 7;
            // 
            // dgvProducts
            // 
            dgvProducts.AllowExpandButtons = false;
            dgvProducts.AllowUserToAddRows = false;
            dgvProducts.AllowUserToChangeEditGrid = false;
            dgvProducts.AllowUserToDeleteRows = false;
            dgvProducts.AllowUserToResizeColumns = true;
            dgvProducts.AllowUserToResizeRows = false;
            dgvProducts.AutoGenerateColumns = false;
            dgvProducts.BackgroundColor = Color.White;
            dgvProducts.CanEditGrid = false;
            dgvProducts.CanShowToolBar = false;
            dgvProducts.ColumnHeaderVisible = true;
            dgvProducts.DataMember = "";
            dgvProducts.DataSource = bindingSource1;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Verdana", 8.25F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgvProducts.DefaultCellStyle = dataGridViewCellStyle2;
            dgvProducts.Dock = DockStyle.Fill;
            dgvProducts.EditGrid = false;
            dgvProducts.EnableButtonNewInBar = true;
            dgvProducts.EnableButtonSupprInBar = true;
            dgvProducts.EnableWaitAnim = false;
            dgvProducts.GridColor = Color.FromArgb(208, 215, 229);
            dgvProducts.Location = new Point(0, 86);
            dgvProducts.Margin = new Padding(4);
            dgvProducts.MultiSelect = true;
            dgvProducts.Name = "dgvProducts";
            dgvProducts.RowHeadersVisible = true;
            dgvProducts.SaveConfig = false;
            dgvProducts.ShowColumnContextMenu = true;
            dgvProducts.ShowToolBar = false;
            dgvProducts.Size = new Size(399, 310);
            dgvProducts.SortString = null;
            dgvProducts.SupportFiltering = false;
            dgvProducts.TabIndex = 1;
            dgvProducts.VirtualMode = false;
            // 
            // bindingSource1
            // 
            bindingSource1.AllowNew = false;
            // 
            // panel1
            // 
            panel1.Controls.Add(((Control)ucTreatmentInput));
            panel1.Controls.Add(((Control)chkNotProcessed));
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(399, 86);
            panel1.TabIndex = 0;
            // 
            // ucTreatmentInput
            // 
            ((Control)ucTreatmentInput).BackColor = Color.Transparent;
            ((Control)ucTreatmentInput).Dock = DockStyle.Bottom;
            ucTreatmentInput.Label = @"Traitements :";
            ((Control)ucTreatmentInput).Location = new Point(0, 36);
            ((Control)ucTreatmentInput).Margin = new Padding(0);
            ((Control)ucTreatmentInput).MinimumSize = new Size(280, 28);
            ((Control)ucTreatmentInput).Name = "ucTreatmentInput";
            ucTreatmentInput.ShowDeleteButton = true;
            ((Control)ucTreatmentInput).Size = new Size(399, InputHeight);
            ((Control)ucTreatmentInput).TabIndex = 1;
            ucTreatmentInput.Value = null;
            // 
            // chkNotProcessed
            // 
            ((Control)chkNotProcessed).AutoSize = true;
            chkNotProcessed.BackgroundStyle.CornerType = eCornerType.Square;
            chkNotProcessed.CheckBoxImageChecked = ((Image)(resources.GetObject("chkNotProcessed.CheckBoxImageChecked")));
            chkNotProcessed.CheckBoxImageUnChecked = ((Image)(resources.GetObject("chkNotProcessed.CheckBoxImageUnChecked")));
            ((Control)chkNotProcessed).Location = new Point(17, 14);
            ((Control)chkNotProcessed).Name = "chkNotProcessed";
            ((Control)chkNotProcessed).Size = new Size(55, 15);
            chkNotProcessed.Style = eDotNetBarStyle.StyleManagerControlled;
            ((Control)chkNotProcessed).TabIndex = 0;
            ((Control)chkNotProcessed).Text = @"Aucun";
            // 
            // spCamembertCaptions1
            // 
            ((Control)spCamembertCaptions1).Dock = DockStyle.Bottom;
            spCamembertCaptions1.FullRangeCaption = @"Composé de la plage complète";
            ((Control)spCamembertCaptions1).Location = new Point(1, 446);
            ((Control)spCamembertCaptions1).Name = "spCamembertCaptions1";
            spCamembertCaptions1.NoRangeCaption = @"N'est pas composé de plages";
            spCamembertCaptions1.PartRangeVisible = false;
            spCamembertCaptions1.SeveralRangesCaption = @"Composé de plusieurs plages";
            ((Control)spCamembertCaptions1).Size = new Size(399, 174);
            ((Control)spCamembertCaptions1).TabIndex = 0;
            // 
            // panelEx8
            // 
            panelEx8.CanvasColor = SystemColors.Control;
            panelEx8.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            ((Control)panelEx8).Controls.Add(((Control)labelX3));
            panelEx8.DisabledBackColor = Color.Empty;
            ((Control)panelEx8).Dock = DockStyle.Top;
            ((Control)panelEx8).Font = new Font("Verdana", 15.75F);
            ((Control)panelEx8).Location = new Point(1, 0);
            ((Control)panelEx8).Name = "panelEx8";
            ((Control)panelEx8).Size = new Size(399, 50);
            panelEx8.Style.Alignment = StringAlignment.Center;
            panelEx8.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx8.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelEx8.Style.Border = eBorderType.SingleLine;
            panelEx8.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx8.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx8.Style.GradientAngle = 90;
            ((Control)panelEx8).TabIndex = 6;
            // 
            // labelX3
            // 
            labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            ((Control)labelX3).Dock = DockStyle.Fill;
            ((Control)labelX3).Font = new Font("Verdana", 15.75F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            ((Control)labelX3).Location = new Point(0, 0);
            ((Control)labelX3).Margin = new Padding(0);
            ((Control)labelX3).Name = "labelX3";
            ((Control)labelX3).Size = new Size(399, 50);
            ((Control)labelX3).TabIndex = 0;
            ((Control)labelX3).Text = @"Matériaux";
            labelX3.TextAlignment = StringAlignment.Center;
            // 
            // bindingSource2
            // 
            bindingSource2.AllowNew = false;
            // 
            // StockProductsEditor
            // 
            Controls.Add(((Control)panelEx2));
            Controls.Add(((Control)panelEx1));
            Name = "StockProductsEditor";
            Size = new Size(1030, 650);
            ((Control)panelEx1).ResumeLayout(false);
            ((Control)panelEx2).ResumeLayout(false);
            ((Control)panelEx3).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewX1).EndInit();
            ((Control)panelEx4).ResumeLayout(false);
            ((Control)panelEx5).ResumeLayout(false);
            ((Control)panelEx6).ResumeLayout(false);
            ((Control)panelEx7).ResumeLayout(false);
            panelProducts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvProducts).EndInit();
            ((System.ComponentModel.ISupportInitialize)bindingSource1).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((Control)panelEx8).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bindingSource2).EndInit();
            ResumeLayout(false);
        }

        #endregion Designer matter
    }
}
