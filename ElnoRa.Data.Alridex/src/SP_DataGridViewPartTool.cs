/*
 * Shows and edits a part's tool rows through a private BindingSource, with a tool search column as
 * the first column. SetTable binds a PartTool_Table and hooks its add, delete and column-change
 * events. The grid's row and cell events keep two lists in step with the rows: a session list of
 * chosen tool ids that feeds the search query, and the part row's BradavanUsi. Changes to those
 * lists, or to the cFLD_TOL_USI value of a row, call UpdateBradavanUsiNotMachineAndGrpProfile,
 * which rebuilds BradavanUsiNotMachine and recalculates the part's profile group. BeforeCancel and
 * AfterCancel bracket a cancel so this upkeep pauses meanwhile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using static ValvoNia.UI.Constants;
using ValvoNia.UI.Enums;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.PartView;

namespace ElnoRa.Data.Alridex
{
    public class SP_DataGridViewPartTool : ElnoRa.SP_DataGridView
    {
        /// <summary>
        /// Ids of tools chosen in this grid since the last cancel. Loaded rows and finished edits
        /// fill it, and BeforeCancel empties it. OnCellBeginEdit hands it to the tool search query
        /// once it holds any id.
        /// </summary>
        private readonly List<int> _ListeToolsUsedSelectedThisSessionObsolescence = new List<int>();
        /// <summary>
        /// Tool id the search cell held when its edit began; OnCellEndEdit puts it back when the
        /// edit ends on a negative id.
        /// </summary>
        private int _OldId;
        /// <summary>
        /// True between BeforeCancel and AfterCancel; OnRowLeave and OnCellEndEdit skip their work
        /// while it is set.
        /// </summary>
        private bool _IsOnCancel;
        /// <summary>
        /// Gates all upkeep of the part row's BradavanUsi list and of the profile group
        /// recalculation triggered by that upkeep.
        /// </summary>
        private bool _GestionGroupeProfile;
        private NormeLin.Base.Profile.Profile_Row _Profile_Row;
        private PartTool_Table _PartTool_Table;
        private PartView_Row _PartView_Row;
        /// <summary>
        /// The part row's GRP_ID as it was just before the last group recalculation; DBNull until
        /// the first one.
        /// </summary>
        private object _WakeValGrpFabBefore = DBNull.Value;
        private DbSearchTextBoxColumn _colNom;
        /// <summary>
        /// Stays -1 until Poids is set, and is passed as is to SetGrpProfil.
        /// </summary>
        private double _poids = -1;
        /// <summary>
        /// The grid is always bound to this source, never to a table directly; SetTable swaps its
        /// DataSource, and its ListChanged event drives OnListChanged.
        /// </summary>
        private BindingSource _bs;
        /// <summary>
        /// All tools, loaded once in the constructor and used to look up TOL_COR by tool id; it
        /// stays null in the designer.
        /// </summary>
        private Tooling_Table _ToollingTable;

        [Category("Brightwater Tools")]
        [Description("Poids de la pièce(Pas obligatoire).")]
        public double Poids
        {
            get
            {
                return _poids;
            }
            set
            {
                _poids = value;
            }
        }

        [Category("Brightwater Tools")]
        [Description("Profil de la pièce(Pas obligatoire).")]
        public Profile_Row Profile_Row
        {
            get
            {
                return _Profile_Row;
            }
            set
            {
                _Profile_Row = value;
            }
        }

        [Category("Brightwater Tools")]
        [Description("Booléen indiquant si il existe des groupes de profils.")]
        public bool GestionGroupeProfile
        {
            get
            {
                return _GestionGroupeProfile;
            }
            set
            {
                _GestionGroupeProfile = value;
            }
        }

        [Category("Brightwater Tools")]
        [Description("Valeur du groupe de profils avant traitement pouvant le modifier.")]
        public object ValGrpFabBefore
        {
            get
            {
                return _WakeValGrpFabBefore;
            }
            set
            {
                _WakeValGrpFabBefore = value;
            }
        }

        [DefaultValue(false)]
        public new bool AutoGenerateColumns
        {
            // Always false, and the setter drops the value, so neither the designer nor a caller
            // can make the grid generate columns over the template ones.
            get { return false; }
            set { }
        }

        public new object DataSource
        {
            // Returns the internal BindingSource and ignores assignments; data only reaches the
            // grid through SetTable.
            get { return _bs; }
            set { }
        }

        /// <summary>
        /// CanEditGrid and EditGrid are redeclared to give the designer a default of true, matching
        /// what the constructor sets.
        /// </summary>
        [DefaultValue(true)]
        public new bool CanEditGrid
        {
            get
            {
                return base.CanEditGrid;
            }
            set
            {
                base.CanEditGrid = value;
            }
        }

        [DefaultValue(true)]
        public new bool EditGrid
        {
            get
            {
                return base.EditGrid;
            }
            set
            {
                base.EditGrid = value;
            }
        }

        [Category("Brightwater Tools")]
        [Description("Indique si la colonne représentant le pourcentage de pièce concernée par l'usinage est affichée.")]
        [DefaultValue(false)]
        public bool DisplayPercentPceUsiCol { get => DisplayPercentPceUsiColValue; set => DisplayPercentPceUsiColValue = value; }
        /// <summary>
        /// Read only in OnLoad, so it must be set before the control loads for the percentage
        /// column to be added.
        /// </summary>
        private bool DisplayPercentPceUsiColValue = false;

        public SP_DataGridViewPartTool()
        {
            base.AutoGenerateColumns = false;
            this.RowHeadersWidth = 15;
            this.CanEditGrid = true;
            this.EditGrid = true;
            this.AllowUserToResizeRows = false;
            this.EditGrid = true;
            if (System.ComponentModel.LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // Loaded only at run time, so designer instances build their columns with a null
                // tooling table.
                _ToollingTable = Tooling_Factory.GetAll();
            }
            // Columns are built before any table is bound, with the search column first, which
            // OnCellBeginEdit relies on when it reads cell 0.
            AddColumnsTemplate();
            _bs = new BindingSource();
            _bs.ListChanged += this.OnListChanged;
            // Goes through base.DataSource because this class's own DataSource setter does
            // nothing.
            base.DataSource = _bs;
            _WakeValGrpFabBefore = DBNull.Value;
        }

        public void SetTable(PartTool_Table Parttool_Table)
        {
            SetTable(Parttool_Table, null);
        }

        public void SetTable(PartTool_Table Parttool_Table, PartView_Row PartView_Row)
        {
            this._PartView_Row = PartView_Row;
            _PartTool_Table = Parttool_Table;
            // The quantity column is made visible as soon as one row has a quantity; the loop
            // stops at the first non-null value.
            foreach (var rPartTool in Parttool_Table)
            {
                if (!rPartTool[PartTool_Row.cFLD_TOL_QTE].IsNullOrDbNull())
                {
                    Columns[PartTool_Row.cFLD_TOL_QTE].Visible = true;
                    break;
                }
            }
            _PartTool_Table.OnBeforeDeleteRow += new BeforeDeleteRow(MyPartTool_Table_OnBeforeDeleteRow);
            _PartTool_Table.AddingNew += new AddingNewEventHandler(MyPartTool_Table_AddingNew);
            // Revision handlers are attached only with a part view row and Param.GestionRevision
            // on, which is why they use _PartView_Row without null checks.
            if (_PartView_Row != null && Param.GestionRevision)
            {
                _PartTool_Table.RowAdded += new RowAddedEventHandler(OnRowAdded);
                _PartTool_Table.RowDataColumnChange += new DataColumnChangeEventHandler(MyPartTool_Table_RowDataColumnChange);
            }
            // Handlers are attached before the table reaches the binding source, so the rows the
            // binding brings in already pass through OnRowsAdded with the part view row set.
            this._bs.DataSource = Parttool_Table;
        }

        private void MyPartTool_Table_RowDataColumnChange(object sender, DataColumnChangeEventArgs e)
        {
            // Any column change on a tool row copies the table-level ComNbRev into the part row's
            // COM_NB_REV, when the part row has that property.
            if (this._PartView_Row.GetPartRow().ContainProperty(Part_Row.cFLD_COM_NB_REV))
            {
                this._PartView_Row.GetPartRow()[Part_Row.cFLD_COM_NB_REV] = this._PartView_Row.PartViewTable.ComNbRev;
            }
        }

        private void OnRowAdded(object sender, NormeLin.RowAddedEventArgs e)
        {
            ((PartTool_Row)e.Row).ComNbRev = this._PartView_Row.GetPartRow().ComNbRev;
        }

        public void BeforeCancel()
        {
            // Must be followed by AfterCancel; until then, rows left or cells edited are neither
            // removed nor recorded.
            _IsOnCancel = true;
            _ListeToolsUsedSelectedThisSessionObsolescence.Clear();
        }

        public void AfterCancel()
        {
            // Resetting makes the grid rebuild its rows, so OnRowsAdded refills the session list
            // from the rows still bound before the flag is cleared.
            _bs.ResetBindings(false);
            _IsOnCancel = false;
        }

        private void AddColumnsTemplate(bool recalcTol =false)
        {
            LongTimeSpanEditColumn colCycleTime;
            DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn colMachine;
            TradComboList<TradComboListItem> TraductionCategories;
            // The search column starts with the query that has no used-tool list; OnCellBeginEdit
            // replaces the query before each edit.
            _colNom = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(Work_Tooling_Row.cFLD_TOL_NOM, Tooling_Row.cFLD_TOL_NOM, SP_Text_Column.cTEMPLATE,
                Tooling_Factory.sRequeteToolingSansCorrespondanceForCompany(CurrentCompany.ID), _ToollingTable, 0);
            _colNom.MinimumWidth = 100;
            Columns.Add(_colNom);

            // SetTable makes this quantity column visible when any row has a quantity.
            IntegerInputColumn colEnCours = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn(PartTool_Row.cFLD_TOL_QTE, SP_Text_Column.cTEMPLATE, false);
            Columns.Add(colEnCours);

            Columns.Add(ElnoRa.SP_DataGridViewColumn.AddDoubleColumn(PartTool_Row.cFLD_TOL_SETUP_MIN, PartTool_Row.cFLD_TOL_SETUP_MIN, DataGridViewColumnSortMode.NotSortable));
            Columns.Add(ElnoRa.SP_DataGridViewColumn.AddDoubleColumn(PartTool_Row.cFLD_TOL_SETUP_MIN_DISPLAY, PartTool_Row.cFLD_TOL_SETUP_MIN_DISPLAY, DataGridViewColumnSortMode.NotSortable));

            Columns.Add(ElnoRa.SP_DataGridViewColumn.AddDoubleColumn(PartTool_Row.cFLD_TOL_RUN_MIN, PartTool_Row.cFLD_TOL_RUN_MIN, DataGridViewColumnSortMode.NotSortable));
            Columns.Add(ElnoRa.SP_DataGridViewColumn.AddDoubleColumn(PartTool_Row.cFLD_TOL_RUN_MIN_DISPLAY, PartTool_Row.cFLD_TOL_RUN_MIN_DISPLAY, DataGridViewColumnSortMode.NotSortable));

            Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(PartTool_Row.cFLD_TOL_CAL_NAME, SP_Text_Column.cTEMPLATE, false, true, 31));

            colCycleTime = new LongTimeSpanEditColumn();
            colCycleTime.CellValueType = ElnoRa.ValueType.IntTime;
            colCycleTime.HeaderText = Traduction.TradWord(PartTool_Row.cFLD_TOL_CYCLE_TIME);
            colCycleTime.DataPropertyName = PartTool_Row.cFLD_TOL_CYCLE_TIME;
            colCycleTime.Name = PartTool_Row.cFLD_TOL_CYCLE_TIME;
            colCycleTime.MinimumWidth = 90;
            colCycleTime.EditSecond = true;
            colCycleTime.Visible = false;
            Columns.Add(colCycleTime);

            colMachine = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            colMachine.HeaderText = Traduction.TradWord(PartTool_Row.cFLD_MAC_ID);
            colMachine.DataPropertyName = Machine_Row.cFLD_MAC_ID;
            colMachine.Name = (Machine_Row.cFLD_MAC_ID);
            // Copied from the grid's ReadOnly once, in the constructor; later changes to the
            // grid's ReadOnly don't reach this column.
            colMachine.ReadOnly = base.ReadOnly;
            colMachine.SortMode = DataGridViewColumnSortMode.NotSortable;
            colMachine.MinimumWidth = 90;
            colMachine.DisplayMember = Machine_Row.cFLD_MAC_NOM;
            colMachine.ValueMember = Machine_Row.cFLD_MAC_ID;
            colMachine.DropDownStyle = ComboBoxStyle.DropDownList;

            if (Param.SubContracting)
            {
                TraductionCategories = ValvoNia.Base.Tools.TradComboListHelper.GetAll<PartToolings>();
            }
            else
            {
                TraductionCategories = ValvoNia.Base.Tools.TradComboListHelper.GetAll<PartToolings>(PartToolings.SubContract);
            }

            // The PartToolings entries are translated before the list becomes the combo's data
            // source.
            TraductionCategories.DoTrad();
            colMachine.DataSource = TraductionCategories;
            Columns.Add(colMachine);
        }
        
        protected override void OnLoad(EventArgs e)
        {
            // The percentage column is added after the base load, and the loop below then sets
            // every column, this one included, to size on all cells.
            base.OnLoad(e);
            if (DisplayPercentPceUsiColValue)
            {
                // ajout de la colonne pourcentage pièce
                ElnoRa.SP_100ProgressBarColumn colPercPce = new SP_100ProgressBarColumn();
                colPercPce.MinimumWidth = 120;
                colPercPce.AddColumnValue(Colors.Gray.Normal, ElnoRa.SP_DataGridViewColumn.cFLD_PERCENT_PCE, Traduction.TradWord(Base_Column.cTEMPLATE_PERCENT_PCE));
                colPercPce.TotalColumn = ElnoRa.SP_DataGridViewColumn.cFLD_PERCENT_PCE;
                colPercPce.HeaderText = Traduction.TradWord(Plan_Projet.cTradPctPce);
                colPercPce.TooltipType = SPTooltipMessageColumn.PercentPce;
                colPercPce.ActiveTooltip = true;
                Columns.Add(colPercPce);
            }
            foreach (DataGridViewColumn colonne in Columns)
            {
                colonne.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }
        }

        private void MyPartTool_Table_AddingNew(object sender, AddingNewEventArgs e)
        {
            // Builds the item the binding source asks for when a row is added; PCE_ID is -1 when
            // no part view row was given.
            var row = new PartTool_Row(_PartTool_Table.GetTable());
            row.PCE_ID = (_PartView_Row == null ? -1 : (int)_PartView_Row.PCE_ID);

            _PartTool_Table.NewRow(row, false);
            if (_PartView_Row != null)
            {
                if (Param.GestionRevision)
                {
                    // Revision fields are set after NewRow, from the part row's current ComNbRev,
                    // only when Param.GestionRevision is on.
                    row.PTO_REV = this._PartView_Row.GetPartRow().ComNbRev;
                    row.ComNbRev = this._PartView_Row.GetPartRow().ComNbRev;
                }
            }
            e.NewObject = row;
        }

        private void MyPartTool_Table_OnBeforeDeleteRow(object sender, SPDeleteRowEventArgs e)
        {
            // The revision number is copied first, so it also happens for deletions that are
            // cancelled below.
            if (_PartView_Row != null)
            {
                if (Param.GestionRevision)
                {
                    if (this._PartView_Row.GetPartRow().ContainProperty(Part_Row.cFLD_COM_NB_REV))
                    {
                        this._PartView_Row.GetPartRow()[Part_Row.cFLD_COM_NB_REV] = this._PartView_Row.PartViewTable.ComNbRev;
                    }
                }
            }
            Tooling_Row rTooling = null;
            PartTool_Row r = e.Row as PartTool_Row;
            if (r != null)
            {
                // Rows whose tool is not in the tooling table are deleted without any list upkeep.
                rTooling = _ToollingTable.FindPrimaryKey((int)r.TOL_ID);
                // Si la ligne est pas deja détachée
                if (r.State != DataRowState.Detached)
                {
                    // Si il sagit d'un outil avec correction
                    if (rTooling != null)
                    {
                        // A tool with TOL_COR above zero cannot be deleted: the event is cancelled
                        // and neither list changes.
                        if ((int)rTooling.TOL_COR > 0)
                        {
                            e.Cancel = true;
                            return;
                        }
                        if (_ListeToolsUsedSelectedThisSessionObsolescence.Contains((int)r.TOL_ID))
                        {
                            _ListeToolsUsedSelectedThisSessionObsolescence.Remove((int)r.TOL_ID);
                        }
                        if (_GestionGroupeProfile)
                        {
                            if (_PartView_Row != null)
                            {
                                if (_PartView_Row.GetPartRow().BradavanUsi != null)
                                {
                                    // The id leaves BradavanUsi and the group is recalculated
                                    // while the row is still in the binding source.
                                    _PartView_Row.GetPartRow().BradavanUsi.Remove((int)r.TOL_ID);
                                    UpdateBradavanUsiNotMachineAndGrpProfile();
                                }
                            }
                        }
                    }
                }
            }
        }

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            Tooling_Row r = null;
            // Handles a block of e.RowCount rows starting at e.RowIndex.
            for (int numeroLigne = e.RowIndex; numeroLigne < e.RowIndex + e.RowCount; numeroLigne++)
            {
                // This fires for every row the binding brings in, including loaded ones, so the
                // session list and BradavanUsi are filled from existing data as well as from new rows.
                if (this.Rows[numeroLigne].Cells[PartTool_Row.cFLD_TOL_ID].Value != null)
                {
                    if (this.Rows[numeroLigne].Cells[PartTool_Row.cFLD_TOL_ID].Value == DBNull.Value)
                    {
                        continue;
                    }
                    r = _ToollingTable.FindPrimaryKey(Convert.ToInt32(this.Rows[numeroLigne].Cells[PartTool_Row.cFLD_TOL_ID].Value));
                    if (r != null)
                    {
                        ((PartTool_Row)(this.Rows[numeroLigne].DataBoundItem)).WithCor = Convert.ToInt32(r.TOL_COR) > 0;
                        if (Convert.ToInt32(r.TOL_COR) == 0)
                        {
                            if (!_ListeToolsUsedSelectedThisSessionObsolescence.Contains((int)r.TOL_ID))
                            {
                                _ListeToolsUsedSelectedThisSessionObsolescence.Add((int)r.TOL_ID);
                            }

                        }
                        if (_GestionGroupeProfile)
                        {
                            if (_PartView_Row != null)
                            {
                                // BradavanUsi is created lazily here.
                                // UpdateBradavanUsiNotMachineAndGrpProfile is not called during bulk
                                // adds, so the profile group is not recalculated per loaded row.
                                if (_PartView_Row.GetPartRow().BradavanUsi == null)
                                {
                                    _PartView_Row.GetPartRow().BradavanUsi = new List<int>();
                                }
                                if (!_PartView_Row.GetPartRow().BradavanUsi.Contains((int)r.TOL_ID))
                                {
                                    _PartView_Row.GetPartRow().BradavanUsi.Add((int)r.TOL_ID);
                                }
                            }
                        }
                    }
                }
            }
            // The base call runs after the loop, so RowsAdded subscribers see WithCor already set.
            base.OnRowsAdded(e);
        }

        protected override void OnRowLeave(DataGridViewCellEventArgs e)
        {
            if (!this.Disposing)
            {
                if (!_IsOnCancel)
                {
                    // Commits the pending edit first, so the TOL_ID checked below includes what
                    // was just chosen.
                    this.EndEdit();
                    // A row left without a tool (null, DBNull or -1) is discarded. For example, a
                    // user adds a row, picks nothing and moves to another row; that row is removed
                    // and the bindings refreshed.
                    if (this.Rows[e.RowIndex].Cells[PartTool_Row.cFLD_TOL_ID].Value == null
                        || this.Rows[e.RowIndex].Cells[PartTool_Row.cFLD_TOL_ID].Value == DBNull.Value
                        || Convert.ToInt32(this.Rows[e.RowIndex].Cells[PartTool_Row.cFLD_TOL_ID].Value) == -1)
                    {
                        // Removes only when the source's current item is the row being left and
                        // lies within the list.
                        if (_bs.Position == this.CurrentRow.Index && _bs.Position >= 0 && _bs.Position < _bs.Count)
                        {
                            _bs.RemoveCurrent();
                            _bs.ResetBindings(false);
                        }
                    }
                }
            }
            base.OnRowLeave(e);
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            int oldId;
            if (this.Columns[e.ColumnIndex] is DbSearchTextBoxColumn)
            {
                // A null or DBNull value in the search cell is read as -1, meaning no tool.
                oldId = (this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == DBNull.Value)
                    ? -1 : (int)this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                _OldId = oldId;
                // The old id is dropped from both lists before the query is built, so the row's
                // own tool is not in the list passed to it; OnCellEndEdit adds back whatever id
                // the cell ends with.
                if (_ListeToolsUsedSelectedThisSessionObsolescence.Contains(oldId))
                {
                    _ListeToolsUsedSelectedThisSessionObsolescence.Remove((int)oldId);
                }

                if (_GestionGroupeProfile)
                {
                    if (_PartView_Row != null)
                    {
                        if (_PartView_Row.GetPartRow().BradavanUsi != null)
                        {
                            if (_PartView_Row.GetPartRow().BradavanUsi.Contains(oldId))
                            {
                                _PartView_Row.GetPartRow().BradavanUsi.Remove(oldId);
                                UpdateBradavanUsiNotMachineAndGrpProfile();
                            }
                        }
                    }
                }

                // With an empty list the plain company query is used; otherwise the list goes to
                // sRequeteToolingSansCorrespondanceForCompanyOnlyNoUse with the company id.
                if (_ListeToolsUsedSelectedThisSessionObsolescence.Count == 0)
                {
                    ((DbSearchTextBoxColumn)this.Columns[e.ColumnIndex]).Requete = Tooling_Factory.sRequeteToolingSansCorrespondanceForCompany(CurrentCompany.ID);
                }
                else
                {
                    ((DbSearchTextBoxColumn)this.Columns[e.ColumnIndex]).Requete = Tooling_Factory.sRequeteToolingSansCorrespondanceForCompanyOnlyNoUse(CurrentCompany.ID, _ListeToolsUsedSelectedThisSessionObsolescence);
                }
            }
            else
            {
                // Other columns open for editing only once column 0, the tool search column, holds
                // a non-negative id, so a new row must get a tool first.
                if (this.Rows[e.RowIndex].Cells[0].Value == null || this.Rows[e.RowIndex].Cells[0].Value == DBNull.Value
                    || (int)this.Rows[e.RowIndex].Cells[0].Value < 0)
                {
                    e.Cancel = true;
                }
            }
            base.OnCellBeginEdit(e);
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            if (!_IsOnCancel)
            {
                if ((this.Columns[e.ColumnIndex] is DbSearchTextBoxColumn))
                {
                    DbSearchTextBoxColumn SearchTextBoxColumn = (DbSearchTextBoxColumn)this.Columns[e.ColumnIndex];
                    object value = this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    if ((value != null) && (value != DBNull.Value))
                    {
                        int newId = (int)value;

                        // A negative id after the search, with a positive previous id, puts the
                        // old tool back. For example, old id 12 and a search leaving -1 set the
                        // cell back to 12, which is then recorded below. With an old id of -1 or 0
                        // the negative value stays and nothing is recorded.
                        if (newId < 0 && _OldId > 0)
                        {
                            this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = _OldId;
                            newId = _OldId;
                        }
                        // Unlike OnRowsAdded, any non-negative id enters the session list here,
                        // whatever its TOL_COR.
                        if (newId >= 0 && !_ListeToolsUsedSelectedThisSessionObsolescence.Contains(newId))
                        {
                            _ListeToolsUsedSelectedThisSessionObsolescence.Add(newId);
                        }
                        if (_GestionGroupeProfile && newId >= 0)
                        {
                            if (_PartView_Row != null)
                            {
                                if (_PartView_Row.GetPartRow().BradavanUsi == null)
                                {
                                    _PartView_Row.GetPartRow().BradavanUsi = new List<int>();
                                }
                                if (!_PartView_Row.GetPartRow().BradavanUsi.Contains(newId))
                                {
                                    _PartView_Row.GetPartRow().BradavanUsi.Add(newId);
                                    // Recalculates only when the id was not already in
                                    // BradavanUsi.
                                    UpdateBradavanUsiNotMachineAndGrpProfile();
                                }
                            }
                        }
                    }
                }
            }
            base.OnCellEndEdit(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The ListChanged handler is removed before the base dispose, so disposal-time list
            // changes no longer reach UpdateBradavanUsiNotMachineAndGrpProfile.
            _bs.ListChanged -= this.OnListChanged;
            base.Dispose(disposing);
        }

        private void UpdateBradavanUsiNotMachineAndGrpProfile()
        {
            // Does nothing without a part view row, since every list and group it touches belongs
            // to that row's part.
            if (_PartView_Row == null)
            {
                return;
            }

            // on recalcul la liste des outils ne passants pas par des machines
            _PartView_Row.GetPartRow().BradavanUsiNotMachine = new List<int>();
            foreach (PartTool_Row rPartTool in _bs)
            {
                if (rPartTool.PTO_USI.ToInt32() == 1)
                {
                    _PartView_Row.GetPartRow().BradavanUsiNotMachine.Add(rPartTool.TOL_ID.ToInt32());
                }
            }

            // Saved before SetGrpProfil, so both the comparison below and ValGrpFabBefore see the
            // group from before this recalculation.
            _WakeValGrpFabBefore = _PartView_Row.GetPartRow().GRP_ID;

            _PartView_Row.GetPartRow().UpdateTolCodList();
            // Uses the profile row and weight given through the properties; the weight is -1
            // unless Poids was set.
            _PartView_Row.GetPartRow().SetGrpProfil(_PartView_Row.PartViewTable.GetPartTable().DsGrpProfilAuto, _Profile_Row, _poids, false, false);

            // The values are compared, so only a real change of group clears GrpProfilForced.
            if (!object.Equals((object)_PartView_Row.GetPartRow().GRP_ID, _WakeValGrpFabBefore))
            {
                _PartView_Row.GetPartRow().GrpProfilForced = false;
            }
        }

        private void OnListChanged(object o, ListChangedEventArgs e)
        {
            // Only item changes naming the cFLD_TOL_USI property trigger the recalculation.
            // Additions, deletions and resets carry no property descriptor and are ignored here.
            if (e.PropertyDescriptor != null)
            {
                if (e.PropertyDescriptor.Name == PartTool_Row.cFLD_TOL_USI)
                {
                    UpdateBradavanUsiNotMachineAndGrpProfile();
                }
            }
        }
    }
}
