/*
 * Runs a dialog that shows plate offcuts in a grid bound to the supplied view, where the user
 * picks a profile and a material for each row. The constructor builds the grid columns before it
 * stores the view, and the grid is bound only when its Load event fires. When a profile or
 * material cell is entered, that search column's command is narrowed to profiles whose thickness
 * lies within a tolerance of the row's thickness, or to materials whose code name matches the
 * row's. OK closes the dialog only when the form validates and every row has both a profile and a
 * material. Handlers are attached and detached through the base manager's event hooks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Cod_Mat;
using NormeLin.Plm.Plate_Offcut;

namespace Jalvavel.Forms.Plm
{
    public class FormPlateOffcutInventoryManager : FormManager<FormPlateOffcutInventory>
    {
        #region Attributs

        /// <summary>
        /// Table des retailles de laminés
        /// </summary>
        private SOLVEVAN_View plateOffcutView;
        /// <summary>
        /// Table des profils
        /// </summary>
        private Profile_Table profileTable;
        /// <summary>
        /// Table des matériaux
        /// </summary>
        private Material_Table materialTable;
        /// <summary>
        /// Table des matériaux cod mat
        /// </summary>
        private Material_Cod_Mat_Table materialCodMatTable;
        /// <summary>
        /// Gestionnaire d'unités
        /// </summary>
        private UnitConverter unitConverter;

        #endregion

        #region Methodes

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="dvPlateOffCut">Table des retailles de laminés</param>
        /// <param name="profileTable">Table des profils</param>
        /// <param name="materialTable">Table des matériaux</param>
        /// <param name="materialCodMatTable">Table des matériaux cod mat</param>
        public FormPlateOffcutInventoryManager(SOLVEVAN_View dvPlateOffCut, Profile_Table profileTable, Material_Table materialTable, Material_Cod_Mat_Table materialCodMatTable) : base()
        {
            // The caption is translated first, before the grid columns are built.
            this.Form.Text = Traduction.TradWord(this.Form.Text);
            this.profileTable = profileTable;
            this.materialTable = materialTable;
            this.materialCodMatTable = materialCodMatTable;
            // InitializeColumns reads profileTable and materialTable to set each search column's
            // SPTable, so both fields must be assigned before this call.
            this.InitializeColumns();
            // The view is only stored here; the grid is bound to it later, in DgvInventory_Load.
            this.plateOffcutView = dvPlateOffCut;
            this.unitConverter = new UnitConverter();
            // The converter is set to distances in the application unit with two decimals, and is
            // used only in CellEnter for foot-inch thicknesses.
            this.unitConverter.SP_Nb_Decimale = 2;
            this.unitConverter.SP_Type = MeasurementType.Distance;
            this.unitConverter.SP_Unite = Param.Unite;
        }

        /// <summary>
        /// Appelé lors du clic sur le bouton "OK"
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'événement</param>
        /// <param name="e">Informations complémentaires sur l'événement</param>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            // If form validation fails, nothing else happens and the dialog stays open.
            if (this.Form.Validate())
            {
                // An empty view skips the loop, leaves allValid true, and lets the dialog close
                // with OK.
                Boolean allValid = true;
                // Because allValid is part of the loop condition, the scan stops at the first
                // invalid row. For example, with three rows where the second lacks MAT_ID, it
                // stops after index 1 and the dialog stays open with no message.
                for (Int32 index = 0; allValid && index < this.plateOffcutView.Count; index++)
                {
                    PlateOffcut_Row row = this.plateOffcutView[index] as PlateOffcut_Row;
                    if (row != null)
                    {
                        // A row counts as complete only when neither PRF_ID nor MAT_ID is
                        // DBNull.Value.
                        allValid = (Object)row.PRF_ID != DBNull.Value && (Object)row.MAT_ID != DBNull.Value;
                    }
                    else
                    {
                        // An item in the view that is not a PlateOffcut_Row also blocks the OK
                        // result.
                        allValid = false;
                    }
                }
                if (allValid)
                {
                    this.Form.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Appelé lors du clic sur le bouton "Annuler"
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'événement</param>
        /// <param name="e">Informations complémentaires sur l'événement</param>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // No check is made; the dialog result is set to Cancel directly.
            this.Form.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Raccordement de la grille au jeux de données
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'événement</param>
        /// <param name="e">Informations complémentaires sur l'événement</param>
        private void DgvInventory_Load(object sender, EventArgs e)
        {
            // Binding waits for the grid's Load event so that the columns created in the
            // constructor already exist and map to the view through their DataPropertyName.
            this.Form.dgvInventory.DataSource = this.plateOffcutView;
        }

        /// <summary>
        /// Prépare les colonnes searchtext
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'événement</param>
        /// <param name="e">Informations complémentaires sur l'événement</param>
        private void DgvInventory_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Filtering is chosen by column Name, which must match the "PRF_ID" and "MAT_ID" names
            // given in InitializeColumns.
            if (this.Form.dgvInventory.Columns[e.ColumnIndex].Name == "PRF_ID")
            {
                DbSearchTextBoxColumn profileColumn = this.Form.dgvInventory.Columns[e.ColumnIndex] as DbSearchTextBoxColumn;
                if (profileColumn != null)
                {
                    PlateOffcut_Row offcutRow = this.Form.dgvInventory.Rows[e.RowIndex].DataBoundItem as PlateOffcut_Row;
                    List<Int32> profileIds = new List<Int32>();
                    // The row's PRF_A value is the thickness the profile search is centred on.
                    Double thickness = offcutRow.PRF_A.ToDouble();
                    if (Param.Unite == Unite.Pied_Pouce)
                    {
                        // In foot-inch units the value passes through unitConverter.SetVal and
                        // then GetPiedPouce before the tolerance is applied.
                        thickness = ConversionFunctions.GetPiedPouce(unitConverter.SetVal(thickness));
                    }
                    // The range is thickness plus or minus the tolerance, with both ends
                    // inclusive. For example, a thickness of 10 and a tolerance of 0.5 select
                    // PFL_EP from 9.5 to 10.5.
                    Double minThickness = (Double)(thickness - Param.ProfileThicknessTolerance);
                    Double maxThickness = (Double)(thickness + Param.ProfileThicknessTolerance);
                    // Invariant culture keeps a decimal point in the filter expression, so locales
                    // that use a comma cannot break the filter string.
                    DataRow[] profileRows = this.profileTable.SelectDataRows("PFL_EP >= " + minThickness.ToString(CultureInfo.InvariantCulture) + " AND " + "PFL_EP <= " + maxThickness.ToString(CultureInfo.InvariantCulture));
                    for (Int32 index = 0; index < profileRows.Length; index++)
                    {
                        DataRow profileRow = profileRows[index];
                        // The PRF_ID of each matching profile is collected; if none match, the
                        // empty list is still passed to the factory.
                        profileIds.Add(((Object)profileRow["PRF_ID"]).ToInt32());
                    }
                    // The command is replaced each time the cell is entered, so each row gets a
                    // candidate list built from its own thickness.
                    profileColumn.Command = Profile_Factory.GetCommandForIdList(profileIds);
                }
            }
            else if (this.Form.dgvInventory.Columns[e.ColumnIndex].Name == "MAT_ID")
            {
                DbSearchTextBoxColumn materialColumn = this.Form.dgvInventory.Columns[e.ColumnIndex] as DbSearchTextBoxColumn;
                if (materialColumn != null)
                {
                    PlateOffcut_Row offcutRow = this.Form.dgvInventory.Rows[e.RowIndex].DataBoundItem as PlateOffcut_Row;
                    List<Int32> materialIds = new List<Int32>();
                    // The row's MAT_COD_NAM is trimmed and passed through StringToRowFilter before
                    // being quoted in the LIKE filter on the cod mat table.
                    DataRow[] materialRows = this.materialCodMatTable.SelectDataRows("MAT_COD_NAM LIKE '" + StringFunctions.StringToRowFilter(((Object)offcutRow.MAT_COD_NAM).ToString().Trim()) + "' ");
                    for (Int32 index = 0; index < materialRows.Length; index++)
                    {
                        DataRow materialRow = materialRows[index];
                        // The IDs come from the cod mat table, while the column looks values up in
                        // materialTable and gets its command from Material_Factory.
                        materialIds.Add(((Object)materialRow["MAT_ID"]).ToInt32());
                    }
                    materialColumn.Command = Material_Factory.GetCommandForIdList(materialIds);
                }
            }
        }

        /// <summary>
        /// Prépare les colonnes de la grille
        /// </summary>
        private void InitializeColumns()
        {
            this.Form.dgvInventory.RowTemplateHeight = 25;
            // The ID column is frozen so it stays visible during horizontal scrolling, and it is
            // read-only.
            DataGridViewColumn idColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
            idColumn.DataPropertyName = "POC_ID";
            idColumn.HeaderText = Traduction.TradWord("ID Retaille Laminé");
            idColumn.Width = 120;
            idColumn.Frozen = true;
            idColumn.ReadOnly = true;
            this.Form.dgvInventory.Columns.Add(idColumn);
            // Length is shown in the application unit with its label, and it is read-only. Setting
            // VideSiZero to false displays zero instead of leaving the cell blank.
            SPTextBoxMesureColumn lengthColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("POC_L", "");
            lengthColumn.VideSiZero = false;
            lengthColumn.Unite = Param.Unite;
            lengthColumn.Type = MeasurementType.Distance;
            lengthColumn.AffichageUnite = true;
            lengthColumn.ReadOnly = true;
            lengthColumn.DataPropertyName = "POC_L";
            this.Form.dgvInventory.Columns.Add(lengthColumn);
            // The profile column stores PRF_ID, displays PRF_A and looks values up in
            // profileTable; its Command is set per row in CellEnter.
            DbSearchTextBoxColumn profileColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("PRF_ID", "PRF_A", "PRF_A", "");
            profileColumn.HeaderText = Traduction.TradWord("Profils");
            profileColumn.SPTable = this.profileTable;
            this.Form.dgvInventory.Columns.Add(profileColumn);
            DataGridViewColumn creationColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
            creationColumn.DataPropertyName = "POC_DTCRE";
            creationColumn.HeaderText = Traduction.TradWord("Création");
            creationColumn.ReadOnly = true;
            this.Form.dgvInventory.Columns.Add(creationColumn);
            // The material column stores MAT_ID and displays MAT_COD_NAM; its candidate IDs are
            // built from materialCodMatTable in CellEnter.
            DbSearchTextBoxColumn materialColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("MAT_ID", "MAT_COD_NAM", "MAT_COD_NAM", "");
            materialColumn.HeaderText = Traduction.TradWord("Matières");
            materialColumn.SPTable = this.materialTable;
            this.Form.dgvInventory.Columns.Add(materialColumn);
        }

        /// <summary>
        /// Attache des gestionnaires aux événements
        /// </summary>
        protected override void HandleEvents()
        {
            // The base hooks run before the handlers of this form are attached.
            base.HandleEvents();
            this.Form.btnOK.Click += new EventHandler(this.BtnOK_Click);
            this.Form.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
            this.Form.dgvInventory.Load += new EventHandler(this.DgvInventory_Load);
            this.Form.dgvInventory.CellEnter += new DataGridViewCellEventHandler(this.DgvInventory_CellEnter);
        }

        /// <summary>
        /// Détache des gestionnaires des événements
        /// </summary>
        protected override void UnhandleEvents()
        {
            // The same four handlers are detached in reverse order. A new delegate built from the
            // same target and method removes the existing subscription.
            base.UnhandleEvents();
            this.Form.dgvInventory.Load -= new EventHandler(this.DgvInventory_Load);
            this.Form.dgvInventory.CellEnter -= new DataGridViewCellEventHandler(this.DgvInventory_CellEnter);
            this.Form.btnCancel.Click -= new EventHandler(this.BtnCancel_Click);
            this.Form.btnOK.Click -= new EventHandler(this.BtnOK_Click);
        }

        #endregion
    }
}
