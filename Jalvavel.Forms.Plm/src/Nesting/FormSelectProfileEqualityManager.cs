/*
 * Sets up a dialog grid where each profile that has no equality is paired with another profile,
 * and on OK copies those pairs into the equality table. The constructor takes the profile and
 * equality tables, loading them from the factories when null, and then builds three columns. After
 * that, the handlers wired in HandleEvents do the work. Grid load binds the pending rows, and
 * entering a cell or the search column rebuilds the search command from the current row's category
 * and the ids already in use. OK commits the rows when the grid reports no errors.
 */
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class FormSelectProfileEqualityManager : FormManager<FormSelectProfileEquality>
    {
        public FormSelectProfileEqualityManager(Profile_Table profileTable, ProfileEquality_Table profileEqualityTable, SortableBindingList<ProfileEquality_Row> profilesWithoutEquality)
        {
            Form.Text = Traduction.TradWord(Form.Text);

            // Only the two tables have factory fallbacks; profilesWithoutEquality must be
            // non-null, because _getDgvProfilesId and _validateForm enumerate it.
            prfTable = profileTable ?? Profile_Factory.GetAllIdAndName();
            prfEqTable = profileEqualityTable ?? ProfileEquality_Factory.GetAll();
            prfsWithoutEq = profilesWithoutEquality;
            // _init must run after prfTable is assigned, because it hands that table to the search
            // column as SPTable.
            _init();
        }

        /// <summary>
        /// Read once from Param.DefaultStockUnit; it decides both the header swap in _init and
        /// which row id _getProfileCategoryValid looks up.
        /// </summary>
        private Unite unit = Param.DefaultStockUnit;
        private DataGridViewTextBoxColumn dgvBeam;
        private DbSearchTextBoxColumn dgvProfile;
        private SortableBindingList<ProfileEquality_Row> prfsWithoutEq;
        private ProfileEquality_Table prfEqTable;
        private Profile_Table prfTable;

        private void _init()
        {
            this.Form.dgvProfilEquality.RowTemplateHeight = 25;

            var beamHeaderText = Traduction.TradWord("Poutre");
            var profileHeaderText = Traduction.TradWord("Profilé");
            this.dgvBeam = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("dgvBeam", "dgvBeam", true);
            // This read-only column shows the name of PRF1, and the editable column PRF2 (the rows
            // hold one name per profile, PRF_NAM1/PRF_NAM2, in either unit mode).
            this.dgvBeam.DataPropertyName = nameof(ProfileEquality_Row.PRF_NAM1);
            // In metric mode the PRF1 column takes the profile header and the PRF2 column the beam
            // header; in any other unit the two are reversed.
            this.dgvBeam.HeaderText = this.unit == Unite.Metrique ? profileHeaderText : beamHeaderText;
            this.dgvBeam.Width = 180;
            this.Form.dgvProfilEquality.Columns.Add(this.dgvBeam);

            this.dgvProfile = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("dgvProfile", "dgvProfile", "dgvProfile", false);
            this.dgvProfile.HeaderText = this.unit == Unite.Metrique ? beamHeaderText : profileHeaderText;
            this.dgvProfile.DataPropertyName = nameof(ProfileEquality_Row.PRF_NAM2);
            // The query starts empty; the Enter and CellEnter handlers set the Command later, once
            // a row is current.
            this.dgvProfile.Requete = string.Empty;
            this.dgvProfile.ForceSearchButton = true;
            this.dgvProfile.AutoCreation = true;
            this.dgvProfile.SPTable = prfTable;
            this.dgvProfile.ModeRequete = true;
            this.dgvProfile.Width = 180;
            this.Form.dgvProfilEquality.Columns.Add(this.dgvProfile);

            // Linked to the search column by its name, and named "dgvProfilCat", which is the key
            // _setGuiManually uses to find the row's category cell.
            var dgvProfilCat = ElnoRa.SP_DataGridViewColumn.AddProfileCategoryColumn("dgvProfilCat", "dgvProfile");
            dgvProfilCat.ReadOnly = true;
            this.Form.dgvProfilEquality.Columns.Add(dgvProfilCat);

        }

        private void _setProfileCategory(object sender, EventArgs e)
        {
            var profCat = _getProfileCategoryValid();
            this.dgvProfile.ModeRequete = true;
            // The command is built from the unit, the set of profile ids already present in
            // pending and existing equalities, and the current row's category (Null when
            // unresolved).
            this.dgvProfile.Command = Profile_Factory.GetCommandForProfileEquality(this.unit, _getDgvProfilesId().ToList(), profCat);
            this.dgvProfile.Requete = string.Empty;
        }

        // Obtient la catégorie du profilé de la ligne courante si elle est trouvée, sinon une catégorie par défaut
        private Profile_Category _getProfileCategoryValid()
        {
            // Null (no category) is kept when the row is unbound, has no ids, or its profile is not found in
            // prfTable.
            Profile_Category result = Profile_Category.Null;

            if (this.Form.dgvProfilEquality.CurrentRow.DataBoundItem is ProfileEquality_Row prfEq)
            {
                if (!prfEq.PRF_ID1.IsNullOrDbNull() || !prfEq.PRF_ID2.IsNullOrDbNull())
                {
                    int id = -1;

                    // The id is picked to follow the unit-dependent column swap: metric reads
                    // PRF_ID2, any other unit PRF_ID1.
                    if (this.unit == Unite.Metrique)
                        id = prfEq.PRF_ID2.ToInt32();
                    else
                        id = prfEq.PRF_ID1.ToInt32();

                    // A row whose id is not in prfTable leaves the result at Null.
                    var prfRow = prfTable.FindPrimaryKey(id);
                    if (prfRow != null)
                        result = prfRow.PRF_CAT.ToProfileCategory(result);

                }
            }
            return result;
        }

        private HashSet<int> _getDgvProfilesId()
        {
            // Starts with PRF_ID1 of every pending row, then adds both ids of each existing
            // equality; the set drops duplicates, so pending {5} with equalities (5,8) and
            // (null,3) gives {5,8,3}.
            var result = new HashSet<int>(this.prfsWithoutEq.Select(prfEq => prfEq.PRF_ID1.ToInt32()));
            if (this.prfEqTable != null)
            {
                foreach (var prfEq in this.prfEqTable)
                {
                    var id1 = prfEq.PRF_ID1.ToInt32(-1);
                    var id2 = prfEq.PRF_ID2.ToInt32(-1);

                    // Missing ids convert to -1, so this test skips them along with zero.
                    if (id1 > 0)
                        result.Add(id1);

                    if (id2 > 0)
                        result.Add(id2);
                }
            }
            return result;
        }

        private void _validateForm(object sender, EventArgs e)
        {
            if (this.Form.Validate())
            {
                var rowsInError = this.Form.dgvProfilEquality.HaveRowError();
                // Commits only when HaveRowError returns a non-null, empty collection; a null
                // result blocks it as an error would.
                if (rowsInError != null && rowsInError.Count <= 0)
                {
                    foreach (var prfEq in this.prfsWithoutEq)
                    {
                        // Every pending row is copied into prfEqTable, so nothing is added until
                        // OK succeeds.
                        this.prfEqTable.NewRowWithSource(prfEq);
                    }

                    // Setting DialogResult on a modal WinForms form closes it, and the caller
                    // reads OK as "equalities added".
                    this.Form.DialogResult = DialogResult.OK;
                }
            }
        }

        private void _cancelForm(object sender, EventArgs e)
        {
            // Cancel adds no rows, leaving prfEqTable unchanged.
            this.Form.DialogResult = DialogResult.Cancel;
        }

        private void _resetProfileCategory(object sender, EventArgs e)
        {
            // Binding on grid Load means the columns created in _init already exist when the rows
            // are bound.
            this.Form.dgvProfilEquality.DataSource = this.prfsWithoutEq;
        }


        private void _setGuiManually(object sender, DataGridViewCellEventArgs e)
        {
            var colName = this.Form.dgvProfilEquality.Columns[e.ColumnIndex].Name;
            // The category command is set only when the entered column is the profile search
            // column (dgvProfile, a DbSearchTextBoxColumn).
            if (colName == this.dgvProfile.Name)
            {
                if (this.Form.dgvProfilEquality.Columns[e.ColumnIndex] is DbSearchTextBoxColumn dgvPrf)
                {
                    if (this.Form.dgvProfilEquality.Rows[e.RowIndex].Cells["dgvProfilCat"] is SPProfileCategoryCell cell)
                    {
                        // The category text shown in the row replaces any command set by
                        // _setProfileCategory for this cell.
                        dgvPrf.Command = Profile_Factory.GetCommandPrfCategory(cell.FormattedValue.ToString());
                    }
                }
            }
        }


        #region Handle Events
        // Subscribe events used in the form
        // WARNING: Each event must be unsubscribed in UnhandleEvents method
        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Each handler added here is removed in UnhandleEvents, so the two lists must stay
            // matched.
            this.Form.dgvProfilEquality.CellEnter += this._setGuiManually;
            this.Form.dgvProfilEquality.Load += this._resetProfileCategory;
            this.dgvProfile.Enter += this._setProfileCategory;
            this.Form.btnOK.Click += this._validateForm;
            this.Form.btnCancel.Click += this._cancelForm;
        }

        // Unsubscribe events used in the form
        // WARNING : Each unsubscribing must be do with "-=" operator
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.dgvProfile.Enter -= this._setProfileCategory;
            this.Form.btnOK.Click -= this._validateForm;
            this.Form.dgvProfilEquality.CellEnter -= this._setGuiManually;
            this.Form.dgvProfilEquality.Load -= this._resetProfileCategory;
            this.Form.btnCancel.Click -= this._cancelForm;
        }
        #endregion
    }
}
