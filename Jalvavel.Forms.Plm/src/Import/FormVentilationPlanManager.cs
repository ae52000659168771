using System;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using DevComponents.DotNetBar;
using System.Data;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Plm.Import.Objects;
using ElnoRa.Data;
using ElnoRa;
using System.ComponentModel;
using ValvoNia.Base.Collections;
using NormeLin.Base.Contract;
using NormeLin.Plm.Drawing;
using NormeLin.Base.Project;

namespace Jalvavel.Forms.Plm.Import
{
    /// <summary>
    /// Manager du formulaire de parametres d'import des plans de ventilations
    /// </summary>
    public sealed class FormVentilationPlanManager : FormManager<FormVentilationPlan>
    {
        /// <summary>
        /// Datatable de données
        /// </summary>
        private DataTable dataTable = null;

        /// <summary>
        /// Liste des conversions en cours
        /// </summary>
        public SortableBindingList<Conversion> bradavanConversion = new SortableBindingList<Conversion>();

        /// <summary>
        /// Cellule de la grille en cours d'edition
        /// </summary>
        private string oldCellValue = string.Empty;

        /// <summary>
        /// Contrat sélectionné
        /// </summary>
        private int selectedContractId = -1;

        /// <summary>
        /// Projet séléctionné
        /// </summary>
        private int selectedProjectId = -1;

        /// <summary>
        /// Dessins sélectionnés
        /// </summary>
        private int selectedDrawingId = -1;

        /// <summary>
        /// Identifiant société courante
        /// </summary>
        private int companyId = CurrentCompany.ID;

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        /// <param name="dt">Le dt.</param>
        public FormVentilationPlanManager(DataTable dt)
        {
            // Only the contract variant shows the extra "CNT_EQUI" column and the contract button,
            // so it gets the wider form.
            if (Param.Contract)
            {
                this.Form.Size = new System.Drawing.Size(570, this.form.Size.Height);
            }
            else
            {
                this.Form.Size = new System.Drawing.Size(480, this.form.Size.Height);
            }

            // Columns are added in this order on purpose: SetupColumn makes the first two
            // read-only, so "COM_EQUI" and "DWG_EQUI" must stay first.
            SP_TextBoxDataGridViewColumn Col_CodeArticle = this.SetupColumn("COM_EQUI", "", Traduction.TradWord("Index"));
            this.Form.dgvConversion.Columns.Add(Col_CodeArticle);
            SP_TextBoxDataGridViewColumn Col_CodeArticleDWG = this.SetupColumn("DWG_EQUI", "", Traduction.TradWord("Index dessin"));
            this.Form.dgvConversion.Columns.Add(Col_CodeArticleDWG);

            // The "CNT_EQUI" column exists only when contracts are enabled; handlers that look for
            // it by DataPropertyName find nothing otherwise.
            if (Param.Contract)
            {
                SP_TextBoxDataGridViewColumn Col_CodeArticleContrat = this.SetupColumn("CNT_EQUI", "", Traduction.TradWord("Indice contrat"));
                this.Form.dgvConversion.Columns.Add(Col_CodeArticleContrat);
            }

            this.Form.btnContract.Visible = Param.Contract;

            SP_TextBoxDataGridViewColumn Col_CodeArticleContratDeprecated = this.SetupColumn("CNT_EQUI_Deprecated", "", Traduction.TradWord("Index"));
            this.Form.dgvConversion.Columns.Add(Col_CodeArticleContratDeprecated);
            SP_TextBoxDataGridViewColumn Col_CodeArticleDWGCNT = this.SetupColumn("DWG_CNT_EQUI", "", Traduction.TradWord("Index dessin"));
            this.Form.dgvConversion.Columns.Add(Col_CodeArticleDWGCNT);

            // Editing is allowed but starts off, so the grid opens in read mode until the user
            // switches it on.
            this.Form.dgvConversion.CanEditGrid = true;
            this.Form.dgvConversion.EditGrid = false;

            // The table is used with Rows.Find, which needs a primary key. A null table means no
            // item index is known, and several handlers act differently in that case.
            this.dataTable = dt;

            // Upper-casing here matches the column CharacterCasing, so the comparisons against
            // grid values stay consistent.
            this.Form.tbAffPlan.TextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;

            this.Form.tbAffPlan.TextBox.MaxLength = 31;
        }

        /// <summary>
        /// Méthode mettant en place les colonnes affichées dans le grid view, désactivant l'edition des deux premières colonnes de la grille.
        /// </summary>
        /// <param name="dataPropertyName">Nom de la propriété liée à la colonne</param>
        /// <param name="name">Nom de la colonne</param>
        /// <param name="headerText">Titre des colonnes</param>
        /// <returns></returns>
        private SP_TextBoxDataGridViewColumn SetupColumn(string dataPropertyName, string name, string headerText)
        {
            SP_TextBoxDataGridViewColumn column = new SP_TextBoxDataGridViewColumn();
            column.DataPropertyName = dataPropertyName;
            column.Name = name;
            column.HeaderText = headerText;
            column.CharacterCasing = CharacterCasing.Upper;
            // A comma is refused in every cell, so no typed value can contain one.
            column.ForbiddenChar = new char[] { ',' };
            // 31 matches the MaxLength put on tbAffPlan in the constructor, so values from the
            // grid and from the assignment box share the same length limit.
            column.MaxLength = 31;
            // Only the first two columns added are read-only: here "COM_EQUI" and "DWG_EQUI",
            // because Count is checked before each Add. Inserting a column ahead of them, or
            // reordering the Add calls, changes which columns can be edited.
            column.ReadOnly = this.Form.dgvConversion.Columns.Count < 2;
            return column;
        }

        /// <summary>
        /// Méthode déclenchée au click du bouton Oui
        /// </summary>
        /// <param name="sender">o.</param>
        /// <param name="e">e.</param>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Validate commits the pending cell edit, which runs CellEndEdit before CanSaveData
            // checks the rows.
            this.Form.Validate();
            if (this.Form.dgvConversion.CanSaveData() == true)
            {
                this.Form.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// Méthode déclenchée au click du bouton annuler
        /// </summary>
        /// <param name="sender">o.</param>
        /// <param name="e">e.</param>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Méthode déclenchée au click du bouton d'affectation du contract quand la grille n'a pas le focus
        /// </summary>
        /// <param name="sender">o.</param>
        /// <param name="e">e.</param>
        private void BtnContract_Click(object sender, EventArgs e)
        {
            // The contract code is copied to every row sharing the selected row's COM_EQUI, not
            // only to the selected rows. All rows of one item index end up with one contract
            // index.
            if (Form.tbAffPlan.Text.Trim() != "" && this.Form.dgvConversion.SelectedRow.Count > 0)
            {
                // The loop runs backwards over the selection. The inner loop rewrites rows outside
                // the selection too.
                for (int i = this.Form.dgvConversion.SelectedRow.Count - 1; i >= 0; i--)
                {
                    Conversion conv = this.Form.dgvConversion.SelectedRow[i].DataBoundItem as Conversion;
                    // A row that already holds the target value is skipped, since its whole group
                    // was set when another selected row carried it.
                    if (conv != null && conv.CNT_EQUI != Form.tbAffPlan.Text.Trim())
                    {
                        for (int j = 0; j < this.bradavanConversion.Count; j++)
                        {
                            if (this.bradavanConversion[j].COM_EQUI == conv.COM_EQUI)
                            {
                                this.bradavanConversion[j].CNT_EQUI = Form.tbAffPlan.Text.Trim();
                            }
                        }
                    }
                }
            }

            // The grid is refreshed even when nothing changed, because the bound objects are set
            // directly and may not raise change notifications.
            this.Form.dgvConversion.Refresh();
        }

        /// <summary>
        /// Méthode déclenchée au click du bouton d'affectation de l'index quand la grille n'a pas le focus
        /// </summary>
        /// <param name="sender">o.</param>
        /// <param name="e">e.</param>
        private void BtnAff_Click(object sender, EventArgs e)
        {
            // This stays empty when dataTable is null, so the selected rows get their contract
            // index cleared.
            string cntEqui = string.Empty;

            // Rows.Find uses the untrimmed text while the assigned COM_EQUI is trimmed, so
            // surrounding spaces make the lookup miss.
            if (Form.tbAffPlan.Text.Trim() != "" && this.Form.dgvConversion.SelectedRow.Count > 0)
            {
                if (this.dataTable != null)
                {
                    DataRow row = this.dataTable.Rows.Find(Form.tbAffPlan.Text);
                    // When the index is known in the table, its contract code is used. Otherwise
                    // the first selected row's current CNT_EQUI is reused for all selected rows.
                    if (row != null)
                    {
                        cntEqui = row[DractrConstants.CONTRACTTABLE.CONTRACT_CODE].ToString().Trim();
                    }
                    else
                        cntEqui = ((Conversion)this.Form.dgvConversion.SelectedRow[0].DataBoundItem).CNT_EQUI;
                }

                for (int i = this.Form.dgvConversion.SelectedRow.Count - 1; i >= 0; i--)
                {
                    Conversion conv = this.Form.dgvConversion.SelectedRow[i].DataBoundItem as Conversion;
                    if (conv != null)
                    {
                        conv.COM_EQUI = Form.tbAffPlan.Text.Trim();
                        conv.CNT_EQUI = cntEqui;
                    }
                }
            }

            this.Form.dgvConversion.Refresh();
        }

        /// <summary>
        /// Méthode déclenchée au click du bouton d'affectation de l'indice dessin quand la grille n'a pas le focus
        /// </summary>
        /// <param name="sender">o.</param>
        /// <param name="e">e.</param>
        private void BtnDrawing_Click(object sender, EventArgs e)
        {
            if (Form.tbAffPlan.Text.Trim() != "")
            {
                for (int i = this.Form.dgvConversion.SelectedRow.Count - 1; i >= 0; i--)
                {
                    Conversion conv = this.Form.dgvConversion.SelectedRow[i].DataBoundItem as Conversion;
                    if (conv != null)
                    {
                        // Drawings whose name starts with the revision prefix keep their drawing
                        // index.
                        if (!conv.DWG_NAM.StartsWith(DractrConstants.NAME_PREFIX_FOR_REVISION))
                        {
                            conv.DWG_EQUI = Form.tbAffPlan.Text.Trim();
                        }
                    }
                }
            }

            this.Form.dgvConversion.Refresh();
        }

        /// <summary>
        /// Méthode déclenchée au chargement de la grille, mise en place du databinding
        /// </summary>
        /// <param name="sender">o.</param>
        /// <param name="e">e.</param>
        private void Form_Load(object sender, EventArgs e)
        {
            this.Form.dgvConversion.DataSource = this.bradavanConversion;
        }

        /// <summary>
        /// Méthode déclenchée au dtarte de l'edition d'une cellule, sauvegarde de l'ancien libelle de la cellule
        /// </summary>
        /// <param name="sender">o.</param>
        /// <param name="e">e.</param>
        private void DgvConversion_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The check is made on DataPropertyName, because every column is created with an empty
            // Name.
            string colName = this.Form.dgvConversion.Columns[e.ColumnIndex].DataPropertyName;

            if (colName == DractrConstants.CONVERSIONTABLE.COM_EQUI)
            {
                if (this.dataTable != null)
                {
                    Conversion x = (Conversion)this.Form.dgvConversion.Rows[e.RowIndex].DataBoundItem;
                    // An index found in the table is treated as fixed, so its cell cannot be
                    // edited. The old value is still recorded.
                    if (this.dataTable.Rows.Find(x.COM_EQUI.ToString()) != null)
                    {
                        e.Cancel = true;
                    }
                    // This saves the value before editing so CellEndEdit can tell whether it
                    // changed. It assumes the cell is never null.
                    this.oldCellValue = this.Form.dgvConversion.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                }
                else
                {
                    // Without a data table the index column cannot be edited.
                    e.Cancel = true;
                }
            }
            else if (colName == DractrConstants.CONVERSIONTABLE.DWG_EQUI)
            {
                this.oldCellValue = this.Form.dgvConversion.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            }
        }

        /// <summary>
        /// Méthode déclenchée à la fin de l'edition d'une cellule. On renseigne les champs libellé equivalence et Indice effectif.
        /// </summary>
        /// <param name="sender">o.</param>
        /// <param name="e">e.</param>
        private void DgvConversion_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string colName = this.Form.dgvConversion.Columns[e.ColumnIndex].DataPropertyName;
            // Each branch acts only when the value differs from the one saved in CellBeginEdit.
            // oldCellValue is shared by all columns, so each end of edit must pair with its own
            // begin.
            if (colName == DractrConstants.CONVERSIONTABLE.CNT_EQUI_Deprecated)
            {
                if (this.Form.dgvConversion.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != this.oldCellValue)
                {
                    Conversion x = this.Form.dgvConversion.Rows[e.RowIndex].DataBoundItem as Conversion;
                    if (x != null)
                    {
                        // The trimmed contract index is spread to every row with the same
                        // COM_EQUI, keeping the rule of one contract index per item index.
                        x.CNT_EQUI = x.CNT_EQUI.Trim();

                        for (int i = 0; i < this.bradavanConversion.Count; i++)
                        {
                            if (this.bradavanConversion[i].COM_EQUI == x.COM_EQUI)
                            {
                                this.bradavanConversion[i].CNT_EQUI = x.CNT_EQUI;
                            }
                        }
                    }
                }
            }
            else if (colName == DractrConstants.CONVERSIONTABLE.COM_EQUI)
            {
                if (this.Form.dgvConversion.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != this.oldCellValue)
                {
                    Conversion x = this.Form.dgvConversion.Rows[e.RowIndex].DataBoundItem as Conversion;
                    if (x != null)
                    {
                        x.COM_EQUI = x.COM_EQUI.Trim();
                        if (this.dataTable != null)
                        {
                            // A known index takes its contract code from the table. An unknown one
                            // keeps its current CNT_EQUI.
                            DataRow findDtr = this.dataTable.Rows.Find(x.COM_EQUI);
                            if (findDtr != null)
                            {
                                x.CNT_EQUI = findDtr[DractrConstants.CONTRACTTABLE.CONTRACT_CODE].ToString();
                            }
                        }
                        else
                        {
                            // With no table, the contract index just mirrors the item index.
                            x.CNT_EQUI = x.COM_EQUI;
                        }
                    }
                }
            }
            else if (colName == DractrConstants.CONVERSIONTABLE.DWG_EQUI)
            {
                if (this.Form.dgvConversion.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != this.oldCellValue)
                {
                    Conversion x = this.Form.dgvConversion.Rows[e.RowIndex].DataBoundItem as Conversion;
                    if (x != null)
                    {
                        x.DWG_EQUI = x.DWG_EQUI.Trim();
                    }
                }
            }
        }

        /// <summary>
        /// Méthode déclenchée au double click d'une cellule, créé la boite de dialogue de recherche d'indice contrat (FrmDBSearchTextBox) et affecte le résultat dans le champ indice contrat des lignes de même index.
        /// </summary>
        /// <param name="sender">o.</param>
        /// <param name="e">e.</param>
        private void DgvConversion_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.Form.dgvConversion.Columns[e.ColumnIndex].DataPropertyName == DractrConstants.CONVERSIONTABLE.CNT_EQUI_Deprecated)
            {
                if (this.dataTable != null && e.RowIndex >= 0)
                {
                    Conversion conv = this.Form.dgvConversion.Rows[e.RowIndex].DataBoundItem as Conversion;
                    if (conv != null)
                    {
                        // The search is offered only for indexes not found in the table; known
                        // ones get their contract from the table.
                        if (this.dataTable.Rows.Find(conv.COM_EQUI.ToString()) == null)
                        {
                            FrmDBSearchTextBox searchBox = new FrmDBSearchTextBox(false, DractrConstants.RECHERCHE_TITLE,
                                DractrConstants.RECHERCHE_TITLE, "Liste des index contrat actifs", string.Empty, string.Empty, string.Empty, (Type)null, null, null, false, null, true, 0);
                            if (searchBox.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // An open cell editor is updated too, so ending the edit does not
                                // write the old text back over the chosen value.
                                if (this.Form.dgvConversion.EditingControl != null)
                                {
                                    if (this.Form.dgvConversion.EditingControl is TextBox)
                                        ((TextBox)this.Form.dgvConversion.EditingControl).Text = searchBox.ValeurRetour.Trim();
                                }

                                conv.CNT_EQUI = searchBox.ValeurRetour.Trim();

                                // The chosen value goes to all rows sharing the item index, the
                                // same rule as in CellEndEdit.
                                var indexFound = bradavanConversion.Where(item => item.COM_EQUI == conv.COM_EQUI);
                                foreach (var item in indexFound)
                                {
                                    item.CNT_EQUI = conv.CNT_EQUI;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ouvre la boite de dialogue de recherche commune à tous les boutons trouver. Puis selon le bouton sur lequel il a été cliqué, mémorise
        /// l'identifiant sélectionné et affecte la valeur choisie aux lignes sélectionnées.
        /// </summary>
        /// <param name="sender">La source.</param>
        /// <param name="e">e.</param>
        private void BtnFind_Click(object sender, EventArgs e)
        {
            int count;
            (string _titleText, string requetessaichamp, string titre, string name, string request) = this.GetSearchParameters((BaseItem)sender);
            string text = "";
            ElnoRa.Data.FrmDBSearchTextBox searchBox = new ElnoRa.Data.FrmDBSearchTextBox(true, requetessaichamp, titre, name, request, null, null, null, null, (object[])null, false, null, true, 0);
            try
            {
                // The search box has no title of its own beside its caption.
                searchBox.Text = _titleText;
                searchBox.ShowDialog();

                // Récupération des identifiants
                count = searchBox.ValeurRetourCle.ToInt32(-1);
                // Récupération des valeurs
                text = searchBox.ValeurRetour.ToString().Trim();
                // The chosen text is put in tbAffPlan because the assignment handlers read their
                // value from that box. It is cleared again below.
                this.Form.tbAffPlan.Text = text;

                // Pour le contrat
                if (name == DractrConstants.CONTRACT_NAME_UPPER)
                {
                    // Picking a contract resets the project and drawing choices, because those
                    // filter the later searches by contract.
                    this.selectedContractId = count;
                    this.selectedProjectId = -1;
                    this.selectedDrawingId = -1;
                    if (this.selectedContractId != -1)
                    {
                        this.BtnContract_Click(this, EventArgs.Empty);
                    }
                }
                // Pour le projet
                else if (name == DractrConstants.PROJECT_NAME_UPPER)
                {
                    // Picking a project clears only the drawing. The contract filter stays in
                    // place for drawing searches.
                    this.selectedProjectId = count;
                    this.selectedDrawingId = -1;
                    if (this.selectedProjectId != -1)
                    {
                        this.BtnAff_Click(this, EventArgs.Empty);
                    }
                }
                // Pour le dessin
                else if (name == DractrConstants.APQP_NAME_UPPER)
                {
                    this.selectedDrawingId = count;
                    if (this.selectedDrawingId != -1)
                    {
                        this.BtnDrawing_Click(this, EventArgs.Empty);
                    }
                }
                else
                {
                    // If this throws, tbAffPlan is not cleared. The dialog is still disposed by
                    // finally.
                    throw new Exception("La source du controle sur lequel le click est généré est inconnu");
                }

                //on vide le textbox de recherche
                this.Form.tbAffPlan.Text = "";
            }
            finally
            {
                if (searchBox != null)
                    searchBox.Dispose();
            }
        }

        /// <summary>
        /// Remplit les champs au préalable pour personnaliser la boite de recherche qui s'affiche au click d'un bouton trouver.
        /// </summary>
        /// <param name="item">Bouton trouver cliqué.</param>
        /// <returns>Titre, filtre, titre des colonnes, nom de la colonne et requête de la boite de recherche.</returns>
        private (string, string, string, string, string) GetSearchParameters(BaseItem item)
        {
            string filteringComponenetVentilationPlan;
            string showColumnsTitle;
            string columnTitle;
            string requestid;

            string titolbox = "";
            switch (item.Name)
            {
                case DractrConstants.CONTROLSUFFIX.BtnFindContract:
                    titolbox = Traduction.TradWord(DractrConstants.TITRESEARCHCONTRACT);
                    filteringComponenetVentilationPlan = DractrConstants.FILTRESEARCHCONTRACT;
                    showColumnsTitle = DractrConstants.TITLECOLUMNSEARCH;
                    columnTitle = DractrConstants.CODECONTRACT;
                    requestid = Contract_Factory.sRequeteIdContractForCompany(this.companyId);
                    break;

                case DractrConstants.CONTROLSUFFIX.BtnFindProject:
                    titolbox = Traduction.TradWord(DractrConstants.TITREPROJECTSEARCH);
                    filteringComponenetVentilationPlan = DractrConstants.FILTREPROJECTSEARCH;
                    showColumnsTitle = DractrConstants.TITLCOLUMNPROJECT_FILTERED;
                    columnTitle = DractrConstants.NAMPROJECT;
                    // Si un contrat a été sélectionné, on filtre la requête pour avoir les projets du contrat.
                    if (this.selectedContractId > 0)
                        requestid = Project_Factory.sRequeteIdNamProjectForContractAndCompany(this.selectedContractId, this.companyId);
                    else
                        // Sinon, on filtre pour obtebir les projets de la société uniquement 
                        requestid = Project_Factory.sRequeteIdNamProjectForCompany(this.companyId, true);
                    break;

                case DractrConstants.CONTROLSUFFIX.BtnFindDrawing:
                    titolbox = Traduction.TradWord(DractrConstants.TITRESEARCHDRAWING);
                    filteringComponenetVentilationPlan = DractrConstants.FILTRESEARCHDRAWING;
                    showColumnsTitle = DractrConstants.TITLCOLUMNDRAWING;
                    columnTitle = DractrConstants.ALLAPQP;
                    // A selected project takes priority over a selected contract when building the
                    // drawing query.
                    if (this.selectedContractId <= 0 && this.selectedProjectId <= 0)
                    {
                        requestid = Drawing_Factory.sRequeteDrawingForProject(-1, true);
                    }
                    else if (this.selectedProjectId > 0)
                    {
                        requestid = Drawing_Factory.sRequeteDrawingForProject(this.selectedProjectId, false);
                    }
                    else
                    {
                        // on cherche tous les dessins des projets du contrat
                        requestid = Drawing_Factory.sRequeteDrawingForContract(this.selectedContractId);
                    }
                    break;

                default:
                    throw new Exception("Le nom du bouton sur lequel l'utilisateur a clické n'est pas pris en charge");
            }

            return (titolbox, filteringComponenetVentilationPlan, showColumnsTitle, columnTitle, requestid);
        }

        #region Code added during the refactoring

        /// <summary>
        /// Method translated the form with Traduction custom layer
        /// </summary>
        protected override void Trad()
        {
            // The form title is translated before base.Trad, which has to run last.
            form.Text = Traduction.TradWord(form.Text);
            // always THE LAST STATEMENT
            base.Trad();
        }

        /// <summary>
        /// Every subscription here has a matching removal in UnhandleEvents. Keep the two lists in
        /// sync to avoid duplicate or leftover handlers.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.dgvConversion.CellBeginEdit += DgvConversion_CellBeginEdit;
            this.Form.btnContract.Click += BtnContract_Click;
            this.Form.btnDrawing.Click += BtnDrawing_Click;
            this.Form.btnAff.Click += BtnAff_Click;
            this.Form.btnOK.Click += BtnOK_Click;
            this.Form.btnCancel.Click += BtnCancel_Click;
            this.Form.dgvConversion.CellDoubleClick += DgvConversion_CellDoubleClick;
            this.Form.dgvConversion.CellEndEdit += DgvConversion_CellEndEdit;
            this.Form.btnFindContract.Click += BtnFind_Click;
            this.Form.btnFindProject.Click += BtnFind_Click;
            this.Form.btnFindDrawing.Click += BtnFind_Click;
            Form.Load += Form_Load;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.dgvConversion.CellBeginEdit -= DgvConversion_CellBeginEdit;
            this.Form.btnContract.Click -= BtnContract_Click;
            this.Form.btnDrawing.Click -= BtnDrawing_Click;
            this.Form.btnAff.Click -= BtnAff_Click;
            this.Form.btnOK.Click -= BtnOK_Click;
            this.Form.btnCancel.Click -= BtnCancel_Click;
            this.Form.dgvConversion.CellDoubleClick -= DgvConversion_CellDoubleClick;
            this.Form.dgvConversion.CellEndEdit -= DgvConversion_CellEndEdit;
            this.Form.btnFindContract.Click -= BtnFind_Click;
            this.Form.btnFindProject.Click -= BtnFind_Click;
            this.Form.btnFindDrawing.Click -= BtnFind_Click;
            Form.Load -= Form_Load;
        }
        #endregion
    }
}
