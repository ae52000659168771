/*
 * Lets the user link each select-part row flagged CanNotInsertInMef to one existing fab detail
 * row, or give it up. The constructor builds the grid columns at once. Load then fetches the fab
 * details and copies the flagged rows of the shared select-part table into a bindable list shown
 * in dgvPart. Moving the current part row filters the fab detail grid to rows with the same five
 * keys. Ticking a fab detail copies its error row and MEF name onto that part. OK saves the shared
 * table and the error table; Cancel first adds each shown row's quantity to its matching row, then
 * saves.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Fab_Error;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Select_Part;
using Jalvavel.Forms.Plm.Nesting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Classe du form
    /// </summary>
    public class FormCheckMebQuantityManager : FormManager<FormCheckMebQuantity>
    {
        #region Fields

        private MefCheckingMode mode;
        /// <summary>
        /// Stays -1 until the constructor copies slcId into it; Load passes it to Fabdet_Factory to
        /// pick the fab detail rows.
        /// </summary>
        private int nomesId = -1;

        /// <summary>
        /// Owned by the caller; rows are removed from it on delete or cancel, and it is saved
        /// through dataBase.
        /// </summary>
        private Select_Part_Table selectPartTable;
        /// <summary>
        /// Holds the same row objects as selectPartTable, so edits made through dgvPart also change
        /// the shared table.
        /// </summary>
        private SortableBindingList<Select_Part_Row> selectPartOfMefTable;
        /// <summary>
        /// Null until the binding source reports a current row; FabDetTable_ListChanged writes the
        /// chosen error row and name into it.
        /// </summary>
        private Select_Part_Row currentSelectPartRow;

        //Table des fabdet existante
        private Fabdet_Table fabDetTable;
        /// <summary>
        /// Loaded with id -1 in Load, then attached to fabDetTable and saved with dataBase.
        /// </summary>
        private Fab_Error_Table errorTable;

        /// <summary>
        /// Created only in Load, so the OK and Cancel handlers need Load to have run first.
        /// </summary>
        private SP_Database dataBase;
        //Blocage de la mise à jour des cellules
        private bool disableTheCellUpdate = false;
        #endregion Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="FormCheckMebQuantityManager"/> class.
        /// </summary>
        /// <param name="slcId">The slc identifier.</param>
        /// <param name="selectPartTable">The select part table.</param>
        /// <param name="mode">The mode.</param>
		public FormCheckMebQuantityManager(int slcId, Select_Part_Table selectPartTable, MefCheckingMode mode)
        {
            selectPartOfMefTable = new SortableBindingList<Select_Part_Row>();
            this.mode = mode;
            nomesId = slcId;
            this.selectPartTable = selectPartTable;
            
            // Columns are built here, in the constructor, before Load assigns any data source.
            InitTable();
        }

		/// <summary>
		/// Reacts only to edits of the Checked property and reads HaveErrorRow afterwards. When the
		/// row has an error row, it becomes the current part's link and every other fab detail row
		/// loses its own. Otherwise the current part's link and name are cleared.
		/// </summary>
		private void FabDetTable_ListChanged(object sender, ListChangedEventArgs e)
		{
			//Si le changement de valeur concerne la colonne Checked
			//on met à jour le nom de la mef et le fab error row
			if (e.ListChangedType == ListChangedType.ItemChanged)
			{
				// An ItemChanged event can carry a null PropertyDescriptor, so it is tested before
				// Name is read.
				if (e.PropertyDescriptor != null)
				{
					if (e.PropertyDescriptor.Name == "Checked")
					{
						// While the loop below clears the other rows, any events it raises are
						// ignored here, so the current part keeps the row just chosen.
						if (!disableTheCellUpdate)
						{
							// NewIndex indexes fabDetTable itself, not the filtered view in
							// bsFabDetTable.
							var changedRow = fabDetTable[e.NewIndex];

							if (changedRow.HaveErrorRow)
							{
								currentSelectPartRow.FabErrorRow = changedRow.FabErrorRow;
								currentSelectPartRow.MEF_NAM = changedRow.MEF_NAM;

								disableTheCellUpdate = true;
								// Compares by reference: with three rows and row 1 changed, rows 0
								// and 2 get HaveErrorRow set to false.
								for (var i = 0; i < fabDetTable.Count; i++)
								{
									if (changedRow != fabDetTable[i])
									{
										fabDetTable[i].HaveErrorRow = false;
									}
								}
								// Reset only after the loop, so later user clicks are handled
								// again.
								disableTheCellUpdate = false;
							}
							else
							{
								currentSelectPartRow.MEF_NAM = string.Empty;
								currentSelectPartRow.FabErrorRow = null;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Événement de changement de la liste des éléments selectionné
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ListChangedEventArgs"/> instance containing the event data.</param>
		private void SelectPartOfMefTable_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Additions are ignored; only deletions and edits re-check the OK button.
            if (e.ListChangedType == ListChangedType.ItemDeleted ||
                e.ListChangedType == ListChangedType.ItemChanged)
            {
                // Example: if row A is still flagged and row B is not, toAllow becomes true and OK
                // stays disabled until A is edited or deleted.
                bool toAllow = false;
                for (int i = 0; i < selectPartOfMefTable.Count; i++)
                {
                    if (selectPartOfMefTable[i].CanNotInsertInMef)
                    {
                        toAllow = true;
                        break;
                    }
                }
                Form.btnOk.Enabled = !toAllow;

                // Repaints the part grid so the rows show their new state.
                Form.dgvPart.Invalidate();

                if (e.ListChangedType == ListChangedType.ItemDeleted)
                {
                    // RemovedItem is the row just deleted; its error link is dropped and it is
                    // also removed from the shared table.
                    selectPartOfMefTable.RemovedItem.FabErrorRow = null;
                    selectPartTable.Remove(selectPartOfMefTable.RemovedItem);

                    // Deleting the last row clicks OK by code, which validates, saves and closes
                    // the dialog.
                    if (selectPartOfMefTable.Count == 0)
                    {
                        Form.btnOk.RaiseClick();
                    }
                }
            }
		}

		/// <summary>
		/// Événement de click pour l'annulation
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void btnCancel_Click(object sender, EventArgs e)
        {
            // Rows are collected here and removed from selectPartTable only after the loop.
            List<Select_Part_Row> selectToDelete = new List<Select_Part_Row>();
            int i = 0;
            for (i = 0; i < selectPartOfMefTable.Count; i++)
            {
                //On remet le FabErrorRow à nul
                selectPartOfMefTable[i].FabErrorRow = null;

                // Looks up a row with the same drawing, assembly, piece and PRE ids and the same
                // order. The text keys are quoted; SPA_ORD is numeric and unquoted.
                Select_Part_Row cancelRow = selectPartTable.SelectFirst($"DWG_ID = '{selectPartOfMefTable[i].DWG_ID}' and ASS_ID = '{selectPartOfMefTable[i].ASS_ID}' and PCE_ID = '{selectPartOfMefTable[i].PCE_ID}' and PRE_ID = '{selectPartOfMefTable[i].PRE_ID}' and SPA_ORD = {selectPartOfMefTable[i].SPA_ORD}");
                
                // A row with no match keeps its quantity and is not removed.
                if (cancelRow != null)
                {
                    selectToDelete.Add(selectPartOfMefTable[i]);
                    // Example: if the matching row holds 3 and the shown row holds 2, the matching
                    // row ends at 5.
                    cancelRow.SLC_QTY = cancelRow.SLC_QTY.ToInt32() + selectPartOfMefTable[i].SLC_QTY.ToInt32();
                }
            }
            
            //Mise à jour de la table Select_Part
            foreach (var r in selectToDelete)
            {
                selectPartTable.Remove(r);

            }

            // Saves only after all quantities are merged and the rows removed.
            dataBase.Save();

			// Setting DialogResult on a modal form closes it.
			Form.DialogResult = DialogResult.Cancel;
        }

		/// <summary>
		/// Événement de click d'acceptation des modifications
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void btnOk_Click(object sender, EventArgs e)
        {
            // If validation fails, nothing is saved and the dialog stays open.
            if (Form.Validate())
            {
                dataBase.Save();

                for (int i = 0; i < selectPartOfMefTable.Count; i++)
                {
                    // The links are cleared only after Save has run.
                    selectPartOfMefTable[i].FabErrorRow = null;
                }
                Form.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Événement d'annulation du form
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                // Escape goes through the Cancel handler, so quantities are merged back exactly as
                // with the button.
                Form.btnCancel.RaiseClick();
            }
        }

        /// <summary>
        /// Initialisation des colonnes des tableaux
        /// </summary>
        private void InitTable()
        {
            Form.dgvFabDet.CanShowToolBar = false;
            // The grid allows editing, but only the checkbox column is left writable below.
            Form.dgvFabDet.EditGrid = true; 
            Form.dgvFabDet.CanEditGrid = false;
            Form.dgvFabDet.RowHeadersVisible = false;
            Form.dgvFabDet.AllowUserToResizeColumns = false;
            Form.dgvFabDet.AllowUserToResizeRows = false;
            Form.dgvFabDet.Columns.Clear();

            var errorName = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("MEF_NAM", "SP_GLB_061");
            errorName.ReadOnly = true;
			errorName.Width = 120;
			Form.dgvFabDet.Columns.Add(errorName);

            var errorColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ErrorRow", "SP_FAB_001");
            errorColumn.ReadOnly = true;
            errorColumn.Width = 80;
			Form.dgvFabDet.Columns.Add(errorColumn);

			DataGridViewCheckBoxXColumn checkDataGridViewCheckBoxXColumn = new DataGridViewCheckBoxXColumn();
			{
				checkDataGridViewCheckBoxXColumn.ReadOnly = false;
				checkDataGridViewCheckBoxXColumn.Width = 22;
				checkDataGridViewCheckBoxXColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
				// Bound to Checked, the property that FabDetTable_ListChanged watches.
				checkDataGridViewCheckBoxXColumn.DataPropertyName = "Checked";
			}

			Form.dgvFabDet.Columns.Add(checkDataGridViewCheckBoxXColumn);

            Form.dgvPart.Columns.Clear();

            Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("MEF_NAM", "SP_GLB_061"));
			Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("DWG_ID", "SP_GLB_010"));
			// The phase column is added only when Param.bPhase is set; the assembly number column
			// below follows Param.bPreAssemblage the same way.
			if (Param.bPhase)
			{
				Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PCE_PHS_NUM", "SP_GLB_017"));
			}
			Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ASS_NAM", "SP_NST_006"));

			Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("DWG_NUM", "SP_NST_005"));
			Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ASS_ID", "SP_NST_001", true, Traduction.TradWord("SP_NST_001")));
			Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ASS_LHT", "SP_NST_019"));
			if (Param.bPreAssemblage)
			{
				Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ASS_NUM", "SP_NST_007", true, Traduction.TradWord("SP_NST_007")));
			}
			Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("DSG_NAM", "SP_GLB_036"));

            Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("ASS_WDT", "SP_GLB_097", "SP_GLB_080"));
            Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("ASS_HEG", "SP_GLB_098", "SP_GLB_080"));
			Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("MAT_NAM", "SP_GLB_093"));
			Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("MAT_THK", "SP_GLB_095"));
			Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ASS_LEN", "SP_GLB_096"));
            Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ASS_QTY", "SP_NST_050"));
            Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("REMARK", "SP_GLB_188"));
			Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("SLC_DIM_", "SP_NST_530")); // dimension
            // Area and weight are shown in the unit set by Param.Unite.
            Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("ASS_ARA", Param.Unite, MeasurementType.Area, true));
            Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("ASS_WGT", Param.Unite, MeasurementType.Weight, true));

            Form.dgvPart.CanEditGrid = false;
            Form.dgvPart.AllowUserToResizeRows = false;
        }

        /// <summary>
        /// Evénement de changement de ligne du tableau select part
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BsSelectPartTable_CurrentItemChanged(object sender, EventArgs e)
        {
            // The as cast gives null when there is no current Select_Part_Row; ManageFilter then
            // leaves the filter unchanged.
            currentSelectPartRow = Form.bsSelectPartTable.Current as Select_Part_Row;
            ManageFilter();
        }

        /// <summary>
        /// Gestion du filtre des pièces
        /// </summary>
        private void ManageFilter()
        {
            // fabDetTable is null before Load, so a row change before Load does not filter.
            if (currentSelectPartRow != null && fabDetTable != null)
            {
                // Uses the same five keys as the lookup in the Cancel handler.
                string fil = $"DWG_ID = '{currentSelectPartRow.DWG_ID}' and ASS_ID = '{currentSelectPartRow.ASS_ID}' and PCE_ID = '{currentSelectPartRow.PCE_ID}' and PRE_ID = '{currentSelectPartRow.PRE_ID}' and SPA_ORD = {currentSelectPartRow.SPA_ORD}";
                Form.bsFabDetTable.Filter = fil;
            }
        }

        /// <summary>
        /// Initialize form
        /// </summary>
        public override void Load()
        {
            base.Load();

            // OK stays disabled until SelectPartOfMefTable_ListChanged finds no flagged row left.
            Form.btnOk.Enabled = false;

            fabDetTable = Fabdet_Factory.GetFabDetForSelect(nomesId, mode, false);
            errorTable = Fab_Error_Factory.GetById(-1);
            fabDetTable.FabErrorTable = errorTable;

            Form.bsFabDetTable.DataSource = fabDetTable;

            // Cleared first so that running Load again does not add the rows twice.
            selectPartOfMefTable.Clear();
            for (int i = 0; i < selectPartTable.Count; i++)
            {
                //On ajoute ou pas dans la mef les doublons
                if (selectPartTable[i].CanNotInsertInMef)
                {
                    selectPartOfMefTable.Add(selectPartTable[i]);
                }
            }

            Form.bsSelectPartTable.DataSource = selectPartOfMefTable;

            // Subscribed only after fabDetTable has been loaded and bound.
            fabDetTable.ListChanged += FabDetTable_ListChanged;

            // The database object holds the select-part table and the error table that OK and
            // Cancel save.
            dataBase = new SP_Database();
            dataBase.Add(selectPartTable);
            dataBase.Add(errorTable);

            // Applies the filter for whichever part row is current at load time.
            ManageFilter();

            Form.dgvPart.Focus();
        }

		/// <summary>
		/// Handles the events.
		/// </summary>
		protected override void HandleEvents()
        {
            base.HandleEvents();

            // Wires the row-change filter, the list checks, the Escape key and both buttons.
            Form.bsSelectPartTable.CurrentItemChanged += BsSelectPartTable_CurrentItemChanged;
            selectPartOfMefTable.ListChanged += SelectPartOfMefTable_ListChanged;
            Form.KeyDown += Form_KeyDown;
            Form.btnCancel.Click += btnCancel_Click;
            Form.btnOk.Click += btnOk_Click;
        }

        /// <summary>
        /// Unhandles the events.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.KeyDown -= Form_KeyDown;
            Form.btnOk.Click -= btnOk_Click;
            selectPartOfMefTable.ListChanged -= SelectPartOfMefTable_ListChanged;
            Form.btnCancel.Click -= btnCancel_Click;
            Form.bsSelectPartTable.CurrentItemChanged -= BsSelectPartTable_CurrentItemChanged;
        }

        /// <summary>
        /// Traduction
        /// </summary>
		protected override void Trad()
		{
			base.Trad();

            // The form's title text is used as a translation key.
            Form.Text = Traduction.TradWord(Form.Text);
		}
	}
}
