/*
 * Edits a grid of flags for one company key, where each column is a thickness and each row is a
 * width, and each cell holds FLT_FLG of the FlatStd_Row with that width and thickness.
 * AfterOpenAndNew loads the thickness list, the width list and the flts table, then builds the
 * grid and fills it. Adding a value inserts it into one list and creates a flag-0 row for every
 * value on the other list. Deleting selected rows or columns removes every matching table row and
 * the list value. Column and row Tag values hold the dimensions that link grid positions back to
 * table rows.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Lock;
using NormeLin.Plm.FlatStd;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Les événements du manager d'un formulaire peuvent gèrer certains aspects
    /// des contrôles (comme le changement de couleurs, ou les événements de mise à jour
    /// de la mise en forme, qu'il n'est pas d'usage de mettre dans l'IHM).
    /// </summary>
    public class FormFlatStdManager : FormStandardManager<FormFlatStd>
    {
        private DpiManager DPI;
        private UnitConverter UC;
        /// <summary>
        /// Table of rows for the company in ecCle0, reloaded in AfterOpenAndNew and rolled back in
        /// Cancel.
        /// </summary>
        private FlatStd_Table flts;
        /// <summary>
        /// Shared scratch reference that OnValueChanged, RefreshData and SetIsNewLargeurOuEpaisseur
        /// overwrite in turn, so it holds no state between calls.
        /// </summary>
        private FlatStd_Row flt;
        /// <summary>
        /// Thickness values, one grid column each and kept sorted when a value is added; OnDelete
        /// removes entries for deleted columns.
        /// </summary>
        private List<double> lesEpaisseurs;
        /// <summary>
        /// Width values, one grid row each, kept sorted the same way as the thickness list.
        /// </summary>
        private List<double> lesLargeurs;

        public FormFlatStdManager()
        {
            DPI = DpiManager.GetDefault();
            UC = new UnitConverter();
            // Delete and New are disabled here; the grid has its own add and delete buttons
            // instead.
            LockStandard = new LockStandard(Name, "");
            DisableBtnDelete = true;
            DisableBtnNew = true;
            // Only the template height is scaled here; GenerateColumClassic sets each row's height
            // explicitly anyway.
            Form.dgvLargesPlats.RowTemplate.Height = DPI.GetY(Form.dgvLargesPlats.RowTemplate.Height);
        }

        /// <summary>
        /// Dialogues de sélection
        /// </summary>
        #region FLT_FLG
        /// <summary>
        /// Event sur la cellule à une valeur modifiée
        /// Reporte la valeur de la cellule dans FLT_FLG
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only cells built by GenerateColumClassic carry dimension tags on both their column
            // and their row; anything else is ignored.
            if (form.dgvLargesPlats.Columns[e.ColumnIndex].Tag != null)
            {
                if (form.dgvLargesPlats.Rows[e.RowIndex].Tag != null)
                {
                    // The column tag is the thickness and the row tag is the width, matching the
                    // parameter order of SelectOneWithSpecificElement.
                    flt = SelectOneWithSpecificElement((double)form.dgvLargesPlats.Columns[e.ColumnIndex].Tag, (double)form.dgvLargesPlats.Rows[e.RowIndex].Tag);
                    flt.BeginEdit();
                    // The cell value, set to 0 or 1 by the toggle and check buttons, is copied
                    // into the table row as an int.
                    flt.FLT_FLG = Convert.ToInt32(form.dgvLargesPlats.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                }
            }
        }

        /// <summary>
        /// Dialogue de modification cellule sélectionnée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDataGridSelectionChanged(object sender, EventArgs e)
        {
            // Hooked to CurrentCellDirtyStateChanged, so a pending edit is committed at once and
            // CellValueChanged reaches OnValueChanged without waiting for the cell to lose focus.
            form.dgvLargesPlats.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Modification des valeurs des cellules par double clic
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indexes come from header clicks, which have no cell to toggle.
            if (e.ColumnIndex >= 0)
            {
                if (e.RowIndex >= 0)
                {
                    // Toggles the cell: a value of 0 becomes 1 and any other value becomes 0.
                    // Setting Value raises CellValueChanged, which pushes the new flag to the
                    // table.
                    if (form.dgvLargesPlats.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToInt32(0) == 0)
                    {
                        form.dgvLargesPlats.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 1;
                    }
                    else
                    {
                        form.dgvLargesPlats.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Evènement d'ajout d'une épaisseur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddEpaisseurs(object sender, EventArgs e)
        {
            // True means the typed value is a thickness, which becomes a new column.
            SetIsNewLargeurOuEpaisseur(true);
        }

        /// <summary>
        /// Evènement d'ajout d'une largeur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddLargeurs(object sender, EventArgs e)
        {
            // False means the typed value is a width, which becomes a new row.
            SetIsNewLargeurOuEpaisseur(false);
        }

        /// <summary>
        /// Evènement de Validation de suppression des éléments hiérrachique
        /// Largeurs, Epaisseurs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDelete(object sender, EventArgs e)
        {
            bool blnHasSelection = false;
            // The flag is taken before anything is removed. SelectedRows and SelectedColumns only
            // contain whole rows or columns, so a plain cell selection deletes nothing.
            if (form.dgvLargesPlats.SelectedRows.Count > 0 || form.dgvLargesPlats.SelectedColumns.Count > 0) blnHasSelection = true;
            foreach (DataGridViewRow row in form.dgvLargesPlats.SelectedRows)
            {
                // The lookup returns only the first row with this width, so it is repeated until
                // none is left. For example, with three thicknesses, three table rows are removed
                // for one grid row.
                var tempflt = FindBylargeur_epaisseur((double)row.Tag);
                while (tempflt != null)
                {
                    flts.Remove(tempflt);
                    tempflt = FindBylargeur_epaisseur((double)row.Tag);
                }
                // The width also leaves the axis list, so the rebuilt grid has no row for it.
                lesLargeurs.Remove((double)row.Tag);
            }
            foreach (DataGridViewColumn col in form.dgvLargesPlats.SelectedColumns)
            {
                var tempflt = FindBylargeur_epaisseur2((double)col.Tag);
                while (tempflt != null)
                {
                    flts.Remove(tempflt);
                    tempflt = FindBylargeur_epaisseur2((double)col.Tag);
                }
                lesEpaisseurs.Remove((double)col.Tag);
            }
            // The grid is rebuilt from the updated lists and table instead of removing grid rows
            // and columns one by one.
            if (blnHasSelection)
            {
                form.dgvLargesPlats.Columns.Clear();
                GenerateColumClassic();
                RefreshData();
                form.dgvLargesPlats.Refresh();
            }
        }

        /// <summary>
        /// Evènement de selection de plaques
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnCheckAllSelection(object sender, EventArgs e)
        {
            // Each selected cell is set to 1; each assignment raises CellValueChanged, which
            // copies the flag into its table row.
            for (int i = 0; i < form.dgvLargesPlats.SelectedCells.Count; i++)
            {
                form.dgvLargesPlats.SelectedCells[i].Value = 1;
            }
        }

        /// <summary>
        /// Evènement de dé-selection des plaques
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnUnCheckAllSelection(object sender, EventArgs e)
        {
            for (int i = 0; i < form.dgvLargesPlats.SelectedCells.Count; i++)
            {
                form.dgvLargesPlats.SelectedCells[i].Value = 0;
            }
        }
        /// <summary>
        /// Evènement de désactivation du bouton de suppression
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTsBtnDeleteEnabledChanged(object sender, EventArgs e)
        {
            // Forces the toolbar delete button back to disabled whenever its state changes,
            // keeping deletion on btnDelete only.
            form.tsBtnDelete.Enabled = false;
        }
        private void OnEnter(object sender, EventArgs e)
        {
            // Sets the query used by the key control each time it gains focus.
            form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }
        #endregion
        /// <summary>
        /// Dialogues de gestion de l'affichage
        /// </summary>
        #region Gestion
        /// <summary>
        /// méthode de Génération de la dgv avec cellule de polymorphisme
        /// </summary>
        private void GenerateColumClassic()
        {
            // Rows are cleared first because columns cannot be removed while rows still depend on
            // them.
            form.dgvLargesPlats.Rows.Clear();
            form.dgvLargesPlats.Columns.Clear();
            for (int i = 0; i < lesEpaisseurs.Count; i++)
            {
                SpCamembertColumn col1 = new SpCamembertColumn();
                col1.HeaderText = UC.SetVal(lesEpaisseurs[i]);
                col1.Width = DPI.GetX(60);
                // The raw thickness is kept in Tag. OnValueChanged, RefreshData and OnDelete unbox
                // it as double, so it must stay a double.
                col1.Tag = lesEpaisseurs[i];
                form.dgvLargesPlats.Columns.Add(col1);
                form.dgvLargesPlats.ColumnHeadersHeight = DPI.GetY(30);
                form.dgvLargesPlats.RowHeadersWidth = DPI.GetX(100);
            }
            // A DataGridView cannot take rows before it has columns, so with no thickness the grid
            // stays empty even if widths exist.
            if (form.dgvLargesPlats.Columns.Count > 0)
            {
                for (int j = 0; j < lesLargeurs.Count; j++)
                {
                    DataGridViewRow Row1 = new DataGridViewRow();
                    DataGridViewRowHeaderCell Row1Header = new DataGridViewRowHeaderCell();
                    Row1Header.Value = UC.SetVal(lesLargeurs[j]);
                    // The row Tag holds the raw width, paired with the column Tag to find the
                    // table row for each cell.
                    Row1.Tag = lesLargeurs[j];
                    Row1.Height = DPI.GetY(60);
                    Row1.HeaderCell = Row1Header;
                    form.dgvLargesPlats.Rows.Add(Row1);
                }
            }
        }
        /// <summary>
        /// Méthode d'actualisation des cellules à partir des dossiers plats
        /// </summary>
        private void RefreshData()
        {
            // Walks every column–row pair and looks up the table row with that thickness and
            // width.
            for (int i = 0; i < form.dgvLargesPlats.Columns.Count; i++)
            {
                for (int j = 0; j < form.dgvLargesPlats.Rows.Count; j++)
                {
                    // The lookup needs a table row for every pair shown;
                    // SetIsNewLargeurOuEpaisseur keeps this true by creating one row per pair when
                    // a value is added.
                    flt = SelectOneWithSpecificElement((double)form.dgvLargesPlats.Columns[i].Tag, (double)form.dgvLargesPlats.Rows[j].Tag);

                    // Setting Value raises CellValueChanged, so OnValueChanged writes the same
                    // flag back into the row and calls BeginEdit on it.
                    form.dgvLargesPlats.Rows[j].Cells[i].Value = flt.FLT_FLG;
                    form.dgvLargesPlats.UpdateCellValue(i, j);
                }
            }
            form.dgvLargesPlats.RefreshEdit();
            form.dgvLargesPlats.Refresh();
        }
        #endregion
        /// <summary>
        /// Dialogues liés à la gestion des Largeurs et Epaisseurs
        /// </summary>
        #region LW/TH
        /// <summary>
        /// Méthode d'ajout de la valeur saisie comme nouvelle épaisseur ou largeur
        /// </summary>
        private void SetIsNewLargeurOuEpaisseur(bool isEpaisseur)
        {
            List<double> Dimension1 = null;
            List<double> Dimension2 = null;
            int i = 0;
            // The typed value goes through the same Round with 3 places as the lookups, so
            // comparisons against table values are made on equal footing.
            double pTbmVal = ValvoNia.Base.Tools.Math.Round(form.tbmValue.SP_Val, 3, false);
            if (isEpaisseur)
            {
                Dimension1 = lesEpaisseurs;
                Dimension2 = lesLargeurs;
            }
            else
            {
                Dimension1 = lesLargeurs;
                Dimension2 = lesEpaisseurs;
            }
            // Zero and duplicate values are ignored, and nothing changes in that case.
            if (Dimension1.Contains(pTbmVal) == false && pTbmVal != 0)
            {
                Dimension1.Add(pTbmVal);
                // Sorting keeps the columns and rows in ascending order after the rebuild.
                Dimension1.Sort();
                // One new row per value on the other axis. For example, adding thickness 5 when
                // widths are 100 and 200 creates rows (100, 5) and (200, 5), both with flag 0.
                for (i = 0; i < Dimension2.Count; i++)
                {
                    flt = new FlatStd_Row(flts.GetTable());
                    flt.CPY_ID = Convert.ToInt32(form.ecCle0.ValeurCle);
                    if (isEpaisseur)
                    {
                        flt.FLT_WDT = Dimension2[i];
                        flt.FLT_THK = pTbmVal;
                    }
                    else
                    {
                        flt.FLT_WDT = pTbmVal;
                        flt.FLT_THK = Dimension2[i];
                    }
                    flt.FLT_FLG = 0;
                    flts.NewRow(flt);
                }

                // Same rebuild sequence as in OnDelete, so the new value shows as a column or row
                // filled from the table.
                form.dgvLargesPlats.Columns.Clear();
                GenerateColumClassic();
                RefreshData();
                form.dgvLargesPlats.Refresh();
            }
        }
        /// <summary>
        /// Méthode de retour de la structure désirée
        /// </summary>
        /// <returns></returns>
        private FlatStd_Row SelectOneWithSpecificElement(double epaisseur, double largeur)
        {
            double euro = 0;
            double larg = 0;
            FlatStd_Row flat1 = null;
            // Both arguments and stored values are rounded the same way, so a value such as
            // 1.0000001 still matches 1.
            epaisseur = ValvoNia.Base.Tools.Math.Round(epaisseur, 3, false);
            largeur = ValvoNia.Base.Tools.Math.Round(largeur, 3, false);
            foreach (FlatStd_Row flt in flts)
            {
                // The while(true) only runs once: each break moves on to the next table row, and
                // the first row matching both width and thickness is returned.
                while (true)
                {
                    euro = ValvoNia.Base.Tools.Math.Round(flt.FLT_THK.ToDouble(0), 3, false);
                    larg = ValvoNia.Base.Tools.Math.Round(flt.FLT_WDT.ToDouble(0), 3, false);
                    if (largeur != larg)
                    {
                        break;
                    }
                    if (epaisseur != euro)
                    {
                        break;
                    }
                    flat1 = flt;
                    return flat1;
                }
            }
            // Null means no table row has this pair.
            return null;
        }
        /// <summary>
        /// Méthode de recherche de la dimension par largeur
        /// </summary>
        /// <param name="epaisseur"></param>
        /// <returns></returns>
        private FlatStd_Row FindBylargeur_epaisseur(double epaisseur)
        {
            double euro = 0;
            FlatStd_Row flat1 = null;
            epaisseur = ValvoNia.Base.Tools.Math.Round(epaisseur, 3, false);
            // Returns the first row whose FLT_WDT matches; OnDelete calls it again until it gives
            // null.
            foreach (FlatStd_Row flt in flts)
            {
                while (true)
                {
                    euro = ValvoNia.Base.Tools.Math.Round(flt.FLT_WDT.ToDouble(0), 3, false);

                    if (epaisseur != euro)
                    {
                        break;
                    }
                    flat1 = flt;
                    return flat1;
                }
            }
            return null;
        }
        /// <summary>
        /// Méthode de recherche de la dimension par épaisseur
        /// </summary>
        /// <param name="epaisseur"></param>
        /// <returns></returns>
        private FlatStd_Row FindBylargeur_epaisseur2(double epaisseur)
        {
            double euro = 0;
            FlatStd_Row flat1 = null;
            epaisseur = ValvoNia.Base.Tools.Math.Round(epaisseur, 3, false);
            // Same as the width search, but compares FLT_THK, for deleting thickness columns.
            foreach (FlatStd_Row flt in flts)
            {
                while (true)
                {
                    euro = ValvoNia.Base.Tools.Math.Round(flt.FLT_THK.ToDouble(0), 3, false);
                    if (epaisseur != euro)
                    {
                        break;
                    }
                    flat1 = flt;
                    return flat1;
                }
            }
            return null;
        }
        #endregion

        protected override void AfterOpenAndNew()
        {
            // All three loads use the current company key; the lists must be loaded before
            // GenerateColumClassic and flts before RefreshData.
            lesEpaisseurs = FlatStd_Factory.GetEpaisseurs(Convert.ToInt32(form.ecCle0.ValeurCle));
            lesLargeurs = FlatStd_Factory.GetLargeurs(Convert.ToInt32(form.ecCle0.ValeurCle));
            flts = FlatStd_Factory.GetForCompany(Convert.ToInt32(form.ecCle0.ValeurCle));
            UC.SP_Nb_Decimale = 2;
            UC.SP_separation_decimale = DecimalSeparator.Point;
            UC.SP_Type = MeasurementType.Length;
            UC.SP_Unite = Param.Unite;
            form.tbmValue.SP_Unite = Param.Unite;
            form.tbmValue.SP_Val = 0;
            // Without this, the grid's extra new row would have a null Tag, and RefreshData would
            // fail when it unboxes it as a double.
            form.dgvLargesPlats.AllowUserToAddRows = false;
            GenerateColumClassic();
            RefreshData();
            SpDatabase.Add(flts);
        }

        protected override void FormVisible()
        {
            // Buttons work only when the record is not write-locked and the matching delete or
            // create right is granted.
            form.btnDelete.Enabled = Verrou != Verrou.BloqueEnEcriture && bDroitSuppression;
            form.BtnAddEpaisseurs.Enabled = Verrou != Verrou.BloqueEnEcriture && bDroitCreation;
            form.btnAddLargeurs.Enabled = Verrou != Verrou.BloqueEnEcriture && bDroitCreation;
            form.dgvLargesPlats.Focus();
            // The grid can be edited only when creation, modification and deletion are all allowed
            // and there is no write lock.
            form.dgvLargesPlats.Enabled = Verrou != Verrou.BloqueEnEcriture && Function.bCreation && Function.bModification && Function.bDelete;
        }

        protected override void Cancel()
        {
            // The axis lists are reloaded and the table's changes rejected, so values added or
            // deleted since the load disappear from the rebuilt grid.
            lesEpaisseurs = FlatStd_Factory.GetEpaisseurs(Convert.ToInt32(form.ecCle0.ValeurCle));
            lesLargeurs = FlatStd_Factory.GetLargeurs(Convert.ToInt32(form.ecCle0.ValeurCle));
            flts.RejectChanges();
            form.dgvLargesPlats.Columns.Clear();
            GenerateColumClassic();
            RefreshData();
        }

        protected override void HandleEvents()
        {
            // Each handler attached here is detached in UnhandleEvents.
            base.HandleEvents();
            form.tsBtnDelete.EnabledChanged += OnTsBtnDeleteEnabledChanged;
            form.ecCle0.Enter += OnEnter;
            form.BtnAddEpaisseurs.Click += OnAddEpaisseurs;
            form.btnAddLargeurs.Click += OnAddLargeurs;
            form.btnUncheckAllSelection.Click += OnBtnUnCheckAllSelection;
            form.btnCheckAllSelection.Click += OnBtnCheckAllSelection;
            form.btnDelete.Click += OnDelete;
            form.dgvLargesPlats.CellValueChanged += OnValueChanged;
            form.dgvLargesPlats.CurrentCellDirtyStateChanged += OnDataGridSelectionChanged;
            form.dgvLargesPlats.CellDoubleClick += OnCellDoubleClick;
        }

        protected override void UnhandleEvents()
        {
            // Mirrors HandleEvents one for one, so no handler stays attached twice after another
            // HandleEvents call.
            base.UnhandleEvents();
            form.tsBtnDelete.EnabledChanged -= OnTsBtnDeleteEnabledChanged;
            form.ecCle0.Enter -= OnEnter;
            form.BtnAddEpaisseurs.Click -= OnAddEpaisseurs;
            form.btnAddLargeurs.Click -= OnAddLargeurs;
            form.btnUncheckAllSelection.Click -= OnBtnUnCheckAllSelection;
            form.btnCheckAllSelection.Click -= OnBtnCheckAllSelection;
            form.btnDelete.Click -= OnDelete;
            form.dgvLargesPlats.CellValueChanged -= OnValueChanged;
            form.dgvLargesPlats.CurrentCellDirtyStateChanged -= OnDataGridSelectionChanged;
            form.dgvLargesPlats.CellDoubleClick -= OnCellDoubleClick;
        }

    }
}
