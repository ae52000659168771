/*
 * Edits pairs of profile ids, a bound profile (PRF_ID1) and a linked profile (PRF_ID2), in a
 * single editable grid. The constructor sets up the lock and the required columns and builds two
 * lookup columns that share one table of all profiles. On open or new, the grid's auto-load raises
 * three events in turn: begin, loading (which fetches profiles and equalities and applies the
 * filter) and completed (which swaps the table registered in SpDatabase and hands the profile
 * table to both columns). Entering either lookup column rebuilds its command from the category of
 * the profile on the other side of the current row and from every id already used in the grid.
 */
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using Jalvavel.Forms.Base.Properties;
using Jalvavel.Forms.Data;
using System;
using System.Linq;
using System.Collections.Generic;
using NormeLin.Base.Lock;

namespace Jalvavel.Forms.Base
{
    public sealed class FormProfileEqualityManager :
        FormStandardManager<FormProfileEquality>
    {
        #region Properties
        /// <summary>
        /// The grid's current data. Each completed load replaces it and keeps it registered in
        /// SpDatabase.
        /// </summary>
        private ProfileEquality_Table _equalityTable;
        /// <summary>
        /// All profiles with id, name and category, reloaded on each load. It backs both lookup
        /// columns and the category lookup.
        /// </summary>
        private Profile_Table _allProfileTable;
        private DbSearchTextBoxColumn _searchColumn;
        private DbSearchTextBoxColumn _linkColumn;
        #endregion

        #region Constructors
        public FormProfileEqualityManager()
        {
            this.LockStandard = new LockStandard(this.Name, "PROFILE_EQUALITY");

            this.Form.dgvProfileEquality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DisableBtnDelete = true;
            // Both profile ids are required on a new row.
            this.Form.dgvProfileEquality.SetNewRowChampObligatoire(
                EqualityProperties.PRF_ID1,
                EqualityProperties.PRF_ID2);
            this.ChampObligatoire(this.Form.dgvProfileEquality);
            // Creates _searchColumn and _linkColumn. They stay null until this runs, and
            // HandleEvents and UnhandleEvents use them.
            InitializeComponent();
        }
        #endregion

        #region Methods heritate
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // Each open or new gets a fresh lock key.
            this.LockStandard.Key = NormeLin.Base.Lock.LockKey.Key();
            this.Form.dgvProfileEquality.Function = this.Function;
            // Starts the auto-load that flows through the BeginLoadDataAuto, LoadingDataAuto and
            // LoadDataAutoCompleted handlers.
            Dgv_Filled_Null();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.dgvProfileEquality.ClickBtnNew += Dgv_ClickBtnNew;
            _searchColumn.Enter += SearchColumn_Enter;
            this.Form.dgvProfileEquality.LoadingDataAuto += DgvProfileEquality_LoadingDataAuto;
            _linkColumn.Enter += LinkColumn_Enter;
            this.Form.dgvProfileEquality.BeginLoadDataAuto += DgvProfileEquality_BeginLoadDataAuto;
            this.Form.dgvProfileEquality.LoadDataAutoCompleted += DgvProfileEquality_LoadDataAutoCompleted;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.dgvProfileEquality.ClickBtnNew -= Dgv_ClickBtnNew;
            this.Form.dgvProfileEquality.LoadDataAutoCompleted -= DgvProfileEquality_LoadDataAutoCompleted;
            _linkColumn.Enter -= LinkColumn_Enter;
            this.Form.dgvProfileEquality.BeginLoadDataAuto -= DgvProfileEquality_BeginLoadDataAuto;
            this.Form.dgvProfileEquality.LoadingDataAuto -= DgvProfileEquality_LoadingDataAuto;
            _searchColumn.Enter -= SearchColumn_Enter;
        }

        private void Default_Click(object sender, EventArgs e)
        {
            BtnDefault_Click();
        }

        private void SearchColumn_Enter(object sender, EventArgs e)
        {
            BtnSearch_Click();
        }

        private void LinkColumn_Enter(object sender, EventArgs e)
        {
            BtnDefaultLink_Click();
        }

        private void DgvProfileEquality_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            Dgv_EnabledChangedAndPerformClickAnnuler();
        }

        private void DgvProfileEquality_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // The profile table is fetched here but only given to the columns once the load
            // completes.
            _allProfileTable = Profile_Factory.GetAllIdNameCategory(null);
            var equalityTable = ProfileEquality_Factory.GetAll(null);

            if (equalityTable != null)
            {
                if (equalityTable.GetTable().Constraints.Count > 0)
                {
                    if (equalityTable.GetTable().PrimaryKey != null)
                        equalityTable.GetTable().PrimaryKey = null;
                }
                // The filter from the event args is applied here. A null table is still passed on
                // as the data source, and the completion handler then disables the grid.
                equalityTable.Filter = e.Filter.Value;
            }
            e.DataSource = equalityTable;
        }

        private void DgvProfileEquality_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // Unregisters the previous table so SpDatabase does not keep a stale one after the
            // swap.
            if (_equalityTable != null && SpDatabase.Contains(_equalityTable))
                SpDatabase.Remove(_equalityTable);

            _equalityTable = e.DataSource as ProfileEquality_Table;
            _searchColumn.SPTable = _allProfileTable;
            _linkColumn.SPTable = _allProfileTable;

            if (_equalityTable != null)
            {
                // Guards against registering the same instance twice when the load returns a table
                // already held.
                if (SpDatabase.Contains(_equalityTable))
                    SpDatabase.Remove(_equalityTable);

                SpDatabase.Add(_equalityTable);

                Dgv_EnabledChangedAndPerformClickAnnuler();
                return;
            }

            // Reached only when the load produced no ProfileEquality_Table.
            this.Form.dgvProfileEquality.Enabled = false;
        }

        private void Dgv_ClickBtnNew(object sender, EventArgs e)
        {
            if (!this.Form.dgvProfileEquality.EditGrid)
                this.Form.dgvProfileEquality.EditGrid = true;

            // Moves the cursor to the last visible row, at the first column that is visible and
            // not read-only, since GetFirstColumn includes the first filter and excludes the
            // second.
            this.Form.dgvProfileEquality.CurrentCell = this.Form.dgvProfileEquality.Rows[this.Form.dgvProfileEquality.Rows.GetLastRow(System.Windows.Forms.DataGridViewElementStates.Visible)].Cells[this.Form.dgvProfileEquality.Columns.GetFirstColumn(System.Windows.Forms.DataGridViewElementStates.Visible, System.Windows.Forms.DataGridViewElementStates.ReadOnly).Index];
        }
        #endregion

        #region Methods
        private void BtnDefault_Click()
        {
            // Asks for confirmation before the equalities are reset to their defaults.
            var reply = MessageBox.Show(Traduction.TradWord(ProfileProperties.MES_PARAMETERS_CONFIRM_RESTORE_DEFAULT), this.TradTitre, SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.YesNo);

            if (reply == System.Windows.Forms.DialogResult.Yes)
            {
                // The result is the count returned by SetDefaultEqualities. The information
                // message is shown only when it is greater than 0.
                int result = _equalityTable.SetDefaultEqualities(_allProfileTable);

                if (result > 0)
                {
                    MessageBox.Show(string.Format(ProfileProperties.MES_EQUALITY_PROFILE_RESTORE_DEFAULT, result, Traduction.TradWord(ProfileProperties.MES_EQUALITY_ID)), this.TradTitre, SP_Message_Image.Information, System.Windows.Forms.MessageBoxButtons.OK);
                }
            }
        }

        private void InitializeComponent()
        {
            _searchColumn = SP_DataGridViewColumn.AddDbSearchTextBoxColumn(ProfileProperties.DBF_PROFILE_VALUE, EqualityProperties.PRF_ID1, ProfileProperties.ALIAS_PROFILE_LABEL, false);
            _searchColumn.HeaderText = Traduction.TradWord(EqualityProperties.BINDING);
            _searchColumn.DataPropertyName = ProfileProperties.DBF_PROFILE_LABEL_PROFILE;
            _searchColumn.Width = 150;
            _searchColumn.ModeRequete = true;
            _searchColumn.Requete = string.Empty;
            _searchColumn.AutoCreation = true;
            this.Form.dgvProfileEquality.Columns.Add(_searchColumn);

            _linkColumn = SP_DataGridViewColumn.AddDbSearchTextBoxColumn(ProfileProperties.DBF_PROFILE_VALUE, EqualityProperties.PRF_ID2, ProfileProperties.ALIAS_PROFILE_LABEL, false);
            _linkColumn.HeaderText = Traduction.TradWord(EqualityProperties.LINKED);
            _linkColumn.DataPropertyName = ProfileProperties.DBF_PROFILE_LABEL;
            _linkColumn.Width = 150;
            _linkColumn.ModeRequete = true;
            _linkColumn.Requete = string.Empty;
            _linkColumn.AutoCreation = true;
            this.Form.dgvProfileEquality.Columns.Add(_linkColumn);

            this.Form.dgvProfileEquality.AllowUserToAddRows = true;
            this.Form.dgvProfileEquality.AllowUserToDeleteRows = true;
            this.Form.dgvProfileEquality.CanEditGrid = true;
            this.Form.dgvProfileEquality.SetColumnRecherche(_searchColumn);
        }

        /// <summary>
        /// fastened true reads the category of the linked profile (PRF_ID2), and false reads the
        /// bound one (PRF_ID1). A null id becomes 0 before the lookup, and any miss leaves
        /// NotFound. For example, a row (5, null) with fastened true looks up id 0.
        /// </summary>
        private Profile_Category GetProfileCategoryRibbon(bool fastened)
        {
            Profile_Category category = Profile_Category.NotFound;
            var row = this.Form.bsProfileEqualityTable.Current as ProfileEquality_Row;
            if (row != null)
            {
                // When both ids are null, no lookup is made and NotFound is returned.
                if (!row.PRF_ID1.IsNullOrDbNull() || !row.PRF_ID2.IsNullOrDbNull())
                {
                    var profileRow = this._allProfileTable.FindPrimaryKey(
                        fastened ? row.PRF_ID2.ToInt32(0) : row.PRF_ID1.ToInt32(0));
                    if (profileRow != null)
                        category = profileRow.PRF_CAT.ToProfileCategory(Profile_Category.NotFound);
                }
            }

            return category;
        }
        /// <summary>
        /// Collects every positive id from either column of every row. A null id becomes -1 and is
        /// skipped, and the set removes duplicates. For example, rows (3,7) and (7,null) give
        /// {3,7}.
        /// </summary>
        private HashSet<int> GetIdProfileSelected()
        {
            HashSet<int> array = new HashSet<int>();

            if (this._equalityTable != null)
            {
                foreach (ProfileEquality_Row item in this._equalityTable)
                {
                    int id1 = item.PRF_ID1.ToInt32(MathProperties.INT_MINUS_ONE);
                    int id2 = item.PRF_ID2.ToInt32(MathProperties.INT_MINUS_ONE);

                    if (id1 > 0)
                        array.Add(id1);

                    if (id2 > 0)
                        array.Add(id2);
                }
            }
            return array;
        }
        #endregion

        #region Btn
        private void BtnSearch_Click()
        {
            // The command is rebuilt on every cell entry, so it reflects the current row and any
            // rows added since the last entry.
            Profile_Category category = this.GetProfileCategoryRibbon(true);
            _searchColumn.ModeRequete = true;
            _searchColumn.Requete = string.Empty;
            _searchColumn.Command = Profile_Factory.GetCommandForProfileEquality(Unite.Fastened, GetIdProfileSelected().ToList(), category);
        }

        private void BtnDefaultLink_Click()
        {
            // For the linked column, the category comes from the bound profile of the current row.
            Profile_Category category = this.GetProfileCategoryRibbon(false);
            _linkColumn.ModeRequete = true;
            _linkColumn.Requete = string.Empty;
            _linkColumn.Command = Profile_Factory.GetCommandForProfileEquality(Unite.Link, GetIdProfileSelected().ToList(), category);
        }
        #endregion

        #region DataGridView
        private void Dgv_Filled_Null()
        {
            this.Form.dgvProfileEquality.LoadDataAuto();
        }

        private void Dgv_EnabledChangedAndPerformClickAnnuler()
        {
            Anim_Ferme();
            // Editing is off while the wait animation runs and back on once it stops.
            this.Form.dgvProfileEquality.EditGrid = !this.Form.dgvProfileEquality.EnableWaitAnim;
        }

        private void Anim_Ferme()
        {
            // The ribbon tabs are enabled only when no wait animation is running and the save
            // button is disabled.
            bool enable = !this.Form.dgvProfileEquality.EnableWaitAnim && !this.Form.tsBtnSave.Enabled;
            this.RibbonToolPanel.TabEnabled = enable;
        }
        #endregion
    }
}
