using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NormeLin;
using NormeLin.Base.Company;
using NormeLin.Base.Equivalence;
using ValvoNia.Base;
using ValvoNia.UI;

namespace ElnoRa.Data
{
    /// <summary>
    /// Editeur des équivalences (nuances matière ou profils) d'un élément, d'une société ou d'une affaire.
    /// The caller sets Type, Mode, the lookup tables, ID and EquivalenceTable, then calls LoadEditor;
    /// the grid edits the rows of EquivalenceTable in place (the screen's SpDatabase saves them).
    /// </summary>
    public class EquivalenceEditor : SpUserControl
    {
        private DataGridView dgvEquivalence;
        private BindingSource bsEquivalence;
        private DataTable _boundTable;

        /// <summary>Raised when an equivalence row is added, changed or removed.</summary>
        public event EventHandler MaterialUpgradeChanged;

        public EquivalenceEditor()
        {
            this.bsEquivalence = new BindingSource();
            this.dgvEquivalence = new DataGridView();
            this.dgvEquivalence.Dock = DockStyle.Fill;
            this.dgvEquivalence.AutoGenerateColumns = false;
            this.dgvEquivalence.Name = "dgvEquivalence";
            this.dgvEquivalence.DataSource = this.bsEquivalence;
            this.Controls.Add(this.dgvEquivalence);
            this.Name = "EquivalenceEditor";
        }

        #region Propriétés

        public EquivalenceType Type { get; set; } = EquivalenceType.Material;

        public ExplorerModeEquivalence Mode { get; set; } = ExplorerModeEquivalence.Element;

        /// <summary>Companies offered in the company column (multi-company); null hides the column.</summary>
        [Browsable(false)]
        public Company_Table CompanyTable { get; set; }

        /// <summary>Materials offered (MAT_ID, MAT_NAM).</summary>
        [Browsable(false)]
        public DataTable MaterialTable { get; set; }

        /// <summary>Profiles offered (PRF_ID, PRF_NAM).</summary>
        [Browsable(false)]
        public DataTable ProfileTable { get; set; }

        /// <summary>The equivalence rows edited.</summary>
        [Browsable(false)]
        public Equivalence_Table EquivalenceTable { get; set; }

        /// <summary>Id of the element, company or project whose equivalences are edited; new rows take it.</summary>
        public int ID { get; set; }

        /// <summary>The column that holds ID: the company for the company screen, the project for a project, else the element itself.</summary>
        internal string KeyColumn
        {
            get
            {
                if (this.Mode == ExplorerModeEquivalence.Company)
                    return "CPY_ID";
                if (this.Mode == ExplorerModeEquivalence.Affaire)
                    return "COM_ID";
                return this.Type == EquivalenceType.Profile ? "PRF_ID" : "MAT_ID";
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Builds the grid's columns for Type and Mode and binds it to EquivalenceTable.
        /// </summary>
        public void LoadEditor()
        {
            this.Unbind();
            this.dgvEquivalence.Columns.Clear();
            if (this.EquivalenceTable == null)
                return;

            this._boundTable = this.EquivalenceTable.GetTable();
            string key = this.KeyColumn;

            if (this.CompanyTable != null && key != "CPY_ID")
                this.AddLookupColumn("CPY_ID", ValvoNia.Base.Traduction.TradWord("Company"), this.CompanyTable.GetTable(), "CPY_ID", "CPY_NAM");
            if (this.Type == EquivalenceType.Profile)
            {
                if (key != "PRF_ID")
                    this.AddLookupColumn("PRF_ID", ValvoNia.Base.Traduction.TradWord("Profile"), this.ProfileTable, "PRF_ID", "PRF_NAM");
                this.AddLookupColumn("MAT_ID", ValvoNia.Base.Traduction.TradWord("Material"), this.MaterialTable, "MAT_ID", "MAT_NAM");
                this.AddLookupColumn("PRF_ID_EQUIV", ValvoNia.Base.Traduction.TradWord("Equivalent profile"), this.ProfileTable, "PRF_ID", "PRF_NAM");
                this.AddLookupColumn("MAT_ID_EQUIV", ValvoNia.Base.Traduction.TradWord("Equivalent material"), this.MaterialTable, "MAT_ID", "MAT_NAM");
            }
            else
            {
                if (key != "MAT_ID")
                    this.AddLookupColumn("MAT_ID", ValvoNia.Base.Traduction.TradWord("Material"), this.MaterialTable, "MAT_ID", "MAT_NAM");
                this.AddLookupColumn("MAT_ID_EQUIV", ValvoNia.Base.Traduction.TradWord("Equivalent material"), this.MaterialTable, "MAT_ID", "MAT_NAM");
            }
            if (this._boundTable.Columns.Contains("EQU_PRI"))
            {
                this.dgvEquivalence.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "EQU_PRI", Name = "EQU_PRI", HeaderText = ValvoNia.Base.Traduction.TradWord("Priority") });
            }

            this._boundTable.TableNewRow += this.BoundTable_TableNewRow;
            this._boundTable.RowChanged += this.BoundTable_Changed;
            this._boundTable.RowDeleted += this.BoundTable_Changed;
            this.bsEquivalence.DataSource = this._boundTable;
        }

        /// <summary>
        /// Empties the editor: no table is shown any more.
        /// </summary>
        public void Clear()
        {
            this.Unbind();
            this.dgvEquivalence.Columns.Clear();
            this.EquivalenceTable = null;
            this.ID = -1;
        }

        private void Unbind()
        {
            if (this._boundTable != null)
            {
                this._boundTable.TableNewRow -= this.BoundTable_TableNewRow;
                this._boundTable.RowChanged -= this.BoundTable_Changed;
                this._boundTable.RowDeleted -= this.BoundTable_Changed;
                this._boundTable = null;
            }
            this.bsEquivalence.DataSource = null;
        }

        private void AddLookupColumn(string column, string header, DataTable lookup, string valueMember, string displayMember)
        {
            if (!this._boundTable.Columns.Contains(column))
                return;
            if (lookup == null)
            {
                this.dgvEquivalence.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = column, Name = column, HeaderText = header });
                return;
            }
            this.dgvEquivalence.Columns.Add(new DataGridViewComboBoxColumn
            {
                DataPropertyName = column,
                Name = column,
                HeaderText = header,
                DataSource = lookup,
                ValueMember = valueMember,
                DisplayMember = lookup.Columns.Contains(displayMember) ? displayMember : valueMember
            });
        }

        /// <summary>
        /// A new equivalence belongs to the edited element, company or project; without a company list
        /// (single company) it belongs to the current company.
        /// </summary>
        private void BoundTable_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            string key = this.KeyColumn;
            if (e.Row.Table.Columns.Contains(key))
                e.Row[key] = this.ID;
            if (key != "CPY_ID" && this.CompanyTable == null && e.Row.Table.Columns.Contains("CPY_ID"))
                e.Row["CPY_ID"] = CurrentCompany.ID;
        }

        private void BoundTable_Changed(object sender, EventArgs e)
        {
            this.MaterialUpgradeChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
