/*
 * Drives a dialog for picking catalog parts and adding them to a nesting. Initialize builds
 * selection criteria (profile, material, treatment, thickness) from the nesting's current rows. It
 * widens them with profile/material equivalences and, for Tole nesting, with profiles of the same
 * thickness, then loads the matching catalog parts into the grid through bsPart. A workstation
 * combo, limited to workstations the nesting already uses, narrows the grid through UpdateFilter.
 * Adding parts (button, Enter or double-click) creates nesting rows through SetColumnFabMef,
 * raises fabrication quantities and attaches part tools. It records the new row GUIDs, which
 * NewNestdetBeforeClose reports when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Nesting;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Base;

using ElnoRa;
using ElnoRa.Data;


using NormeLin.Base.Profile;
using NormeLin.Base.Material;
using NormeLin.Base.Treatment;

using NormeLin.Base.Equivalence;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.ProfileEquality;
using ValvoNia.Base.Extensions;
using Traduction = ValvoNia.Base.Traduction;
using NormeLin.Base.Material_Cod;

namespace Jalvavel.Forms.Plm.Nesting {
    public class FormAddNestDetCatalogManager : FormManager<FormAddNestDetCatalog> {

        #region Fields

        private DataGridViewColumn _ppcColumn;
        private DbSearchTextBoxColumn _wsColumn;
        private DataGridViewColumn _assColumn;
        private DataGridViewColumn _pceColumn;
        private DataGridViewColumn _revColumn;
        private DataGridViewColumn _stackColumn;
        private DbSearchTextBoxColumn _profileColumn;
        private DbSearchTextBoxColumn _materialColumn;
        private DataGridViewColumn _unexpandedlengthColumn;
        private DataGridViewColumn _unexpandedwidthColumn;
        private DbSearchTextBoxColumn _treatmentColumn;
        private DataGridViewColumn _quantityColumn;
        private Profile_Table _profileTable;
        private Material_Table _materialTable;
        private Treatment_Table _treatmentTable;
        private Ws_Table _workStationTable;
        private Ws_Table _workStationCatalogTable;
        /// <summary>
        /// Rows read from this table use the columns IndexRow, ID_FabMef and PCE_NAM.
        /// AddSelectedParts matches IndexRow against a part id, and UpdateFilter matches ID_FabMef
        /// against a workstation id. It stays null when the catalog holds no parts.
        /// </summary>
        private DataTable _workStationCatalogWithPieceName;
        private Nestdet_Table _nestdetTable;
        /// <summary>
        /// Catalog parts found for the nesting's criteria; it is the grid's data source, and its
        /// Filter is rewritten by UpdateFilter. It stays null when Initialize finds no criteria.
        /// </summary>
        private Nestdet_Table _allCatalogTable;
        private Fabdet_Table _fabdetTable;
        private int _nestingId;
        private int _idmef;
        private NestingType _nestingType;
        private Equivalence_Table _materialEquivTable;
        private Equivalence_Table _profileEquivTable;
        private MaterialEquality_Table _materialEqualityTable;
        /// <summary>
        /// GUIDs of every nesting row created through SetColumnFabMef during this dialog's life;
        /// they are handed to NewNestdetBeforeClose subscribers on closing.
        /// </summary>
        private List<string> _listGUID;
        /// <summary>
        /// Part-id filter ("PCE_ID IN (...)") built once in Initialize; UpdateFilter keeps it as
        /// the base and ANDs any workstation restriction onto it, so this field must not be
        /// overwritten by the combined filter.
        /// </summary>
        private string filter = "";
        private PartTool_Table partTools;
        private Part_Table parts;
        #endregion Fields

        #region Properties

        public List<string> ListNewGUID {
            get { return _listGUID; }
            internal set { _listGUID = value; }
        }
        #endregion Properties

        #region Events

        public event NewNestdetEventHandler NewNestdetBeforeClose {
            add { this._newNestdetBeforeClose += value; }
            remove { this._newNestdetBeforeClose -= value; }
        }

        public FormAddNestDetCatalogManager(Nestdet_Table nestdetTable, Profile_Table profileTable,
                                            Material_Table materialTable, Treatment_Table treatmentTable,
                                            Ws_Table workStationTable, int nestingId, Fabdet_Table fabdetTable,
                                            int idMef, NestingType nestingType, Equivalence_Table materialEquivTable,
                                            Equivalence_Table profileEquivTable,
                                            MaterialEquality_Table materialEqualityTable) {
            this._profileTable = profileTable;
            this._materialTable = materialTable;
            this._treatmentTable = treatmentTable;
            this._workStationTable = workStationTable;
            this._nestdetTable = nestdetTable;
            this._nestingId = nestingId;
            this._fabdetTable = fabdetTable;
            this._idmef = idMef;
            ListNewGUID = new List<string>();
            _nestingType = nestingType;
            _materialEquivTable = materialEquivTable;
            _profileEquivTable = profileEquivTable;
            _materialEqualityTable = materialEqualityTable;
        }

        /// <summary>
        /// The binding source is detached first so the grid stops reading the catalog table before
        /// the manager's tables are released and the base class disposes.
        /// </summary>
        public override void Dispose() {
            Form.bsPart.DataSource = null;
            this._profileTable = null;
            this._workStationTable = null;
            this._treatmentTable = null;
            this._materialTable = null;
            base.Dispose();
        }

        private event NewNestdetEventHandler _newNestdetBeforeClose;

        #endregion Events
        #region Methods

        #region Initialize / Deposit
        protected override void Initialize() {
            base.Initialize();
            AddColumns();
            ((Form)Form).Text = Traduction.TradWord("Sélectionner pièces");
            // Workstation ids already present in the nesting; they limit both the combo entries
            // and the later workstation/part lookup.
            HashSet<int> usedWsIdSet = new HashSet<int>();
            foreach (SP_DataRow r in _nestdetTable.GetDataTable().Rows)
                usedWsIdSet.Add(r["WS_ID"].ToInt32(0));
            Form.cbSelectWorkstation.ValueMember = "WS_ID";
            _workStationCatalogTable = Ws_Factory.GetWsByCpyIDForType(CurrentCompany.ID, this._nestingType);
            Form.cbSelectWorkstation.DisplayMember = "WS_NAM";

            // Only catalog workstations the nesting already uses are offered; a workstation of
            // this company and type with no nesting row is left out.
            foreach (Ws_Row ws in _workStationCatalogTable)
            {
                if (usedWsIdSet.Contains(ws.WS_ID.ToInt32()))
                {
                    Form.cbSelectWorkstation.Items.Add(ws);
                }
            }

            // With two or more real workstations, a blank row named "Plan existant" is put first
            // and selected by default. AddSelectedParts reads index 0 with a count above one as
            // this entry and then spreads each part over its existing workstations. With a single
            // workstation no such entry is added, and index 0 is that workstation.
            if (Form.cbSelectWorkstation.Items.Count > 1)
            {
                Ws_Row wsrupdate = new Ws_Row(this._workStationCatalogTable.GetTable());
                wsrupdate.WS_NAM = Traduction.TradWord("Plan existant");
                Form.cbSelectWorkstation.Items.Insert(0, wsrupdate);
            }
            if (Form.cbSelectWorkstation.Items.Count > 0)
            {
                Form.cbSelectWorkstation.SelectedIndex = 0;
            }
            // Each distinct combination found in the nesting becomes one criterion; a treatment id
            // of zero or below is stored as null.
            var materialCriteria = new HashSet<PartSelectionCriteria>();
            foreach (SP_DataRow dataRow in this._nestdetTable.GetDataTable().Rows)
            {
                var nestdetTableRow = (Nestdet_Row)dataRow.Row;
                var treatmentId = nestdetTableRow.TRT_ID.ToInt32();
                var thickness = nestdetTableRow.PRF_A.ToDouble();
                materialCriteria.Add(new PartSelectionCriteria(nestdetTableRow.PRF_ID.ToInt32(), nestdetTableRow.MAT_ID.ToInt32(),
                                                               treatmentId <= 0?(int?)null:treatmentId, thickness));
            }
            ProfileEquality_Factory.AddProfileEquality(materialCriteria);
            var profileEquivalenceCriteria = new HashSet<PartSelectionCriteria>();
            // For each criterion, its profile/material equivalences add further criteria with no
            // treatment but the original thickness. These are gathered in a separate set and
            // merged after the loop, because materialCriteria cannot be changed while it is being
            // enumerated.
            foreach (var materialCriterion in materialCriteria)
            {
                var equivMat = Equivalence_Factory.GetEquivForProfileMaterial(materialCriterion.ProfileId, materialCriterion.MaterialId, this._profileEquivTable,
                                                                              this._materialEquivTable, this._materialEqualityTable);
                foreach (Equivalence_Row equivalence in equivMat)
                {
                    profileEquivalenceCriteria.Add(new PartSelectionCriteria(equivalence.PRF_ID_EQUIV.ToInt32(), equivalence.MAT_ID_EQUIV.ToInt32(), null, materialCriterion.ProfileThickness));
                }
            }
            materialCriteria.UnionWith(profileEquivalenceCriteria);
            // For sheet nesting, every profile of category S, R, B or D whose PRF_A equals a
            // criterion's thickness is added with that criterion's material and treatment. For
            // example, a 3.0 criterion pulls in every such profile with PRF_A 3.0. The comparison
            // is an exact double equality.
            if (this._nestingType == NestingType.Tole) {
                List<Profile_Row> profList = this._profileTable.Where(row => row.PRF_CAT.ToString() == Profile_Category.S.ToString() ||
                                                                             row.PRF_CAT.ToString() == Profile_Category.R.ToString() ||
                                                                             row.PRF_CAT.ToString() == Profile_Category.B.ToString() ||
                                                                             row.PRF_CAT.ToString() == Profile_Category.D.ToString()).ToList();
                HashSet<PartSelectionCriteria> newperferow = new HashSet<PartSelectionCriteria>();
                foreach (PartSelectionCriteria criteria in materialCriteria)
                {
                    foreach (Profile_Row p in profList.Where(row => row.PRF_A.ToDouble() == criteria.ProfileThickness))
                    {
                        newperferow.Add(new PartSelectionCriteria(p.PRF_ID.ToInt32(), criteria.MaterialId, criteria.TreatmentId, criteria.ProfileThickness));
                    }

                }
                materialCriteria.UnionWith(newperferow);
            }
            // With no criteria the method ends here: the catalog table is not loaded, the grid is
            // not bound and UpdateFilter is not run.
            if (materialCriteria.Count == 0) {
                return;
            }
            _allCatalogTable = Nestdet_Factory.GetCatalogByProfileAndMaterial(materialCriteria, _nestingType, CurrentCompany.ID);
            this._allCatalogTable.QtyEditionAllowed = true;

            // Part ids of nesting rows whose COM_STD is Catalog; when there are any, the grid only
            // shows those parts. For example, ids 12 and 40 give the filter "PCE_ID IN (12,40)".
            HashSet<string> nonStandardPceIds = new HashSet<string>();
            foreach (Nestdet_Row r in _nestdetTable.Where(row => row.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.Catalog)) {
                nonStandardPceIds.Add(r.PCE_ID.ToString());
            }
            if (nonStandardPceIds.Count > 0) {
                this.filter = _allCatalogTable.Filter = String.Format("PCE_ID IN ({0})", String.Join(",", nonStandardPceIds));
            }

            // Ids of the catalog parts drive three lookups: their workstation assignments
            // restricted to the used workstations, their part tools, and the parts themselves. All
            // three stay null when the catalog is empty.
            List<int> opaPceId = new List<int>();
            foreach (Nestdet_Row o in this._allCatalogTable) {
                opaPceId.Add(o.PCE_ID.ToInt32());
            }
            if (opaPceId.Count > 0) {
                this._workStationCatalogWithPieceName = Ws_Factory.GetWsAndPartsByCpyIDForTypeAndPart(CurrentCompany.ID,
                                                                                                      _nestingType, opaPceId,
                                                                                                      usedWsIdSet.ToList());
                this.partTools = PartTool_Factory.GetByPceIdList(opaPceId, false);
                this.parts = Part_Factory.GetByIdList(opaPceId);
            }

            UpdateFilter();
        }

        /// <summary>
        /// Handlers are attached after base.HandleEvents except for the form's KeyDown and
        /// FormClosing; UnhandleEvents detaches the same set.
        /// </summary>
        protected override void HandleEvents() {
            Form.dgvPartCatalog.CellDoubleClick += this.OnDoubleClick;
            Form.btnClose.Click += this.OnBtnClose;
            Form.btnAdd.Click += this.OnBtnAdd;
            base.HandleEvents();
            ((Control)Form).KeyDown += FormAddNestDetCatalog_KeyDown;
            ((Form)Form).FormClosing += this.OnFormClosing;
            Form.cbSelectWorkstation.SelectedIndexChanged += OnWorkStationChange;
        }

        protected override void UnhandleEvents() {
            Form.dgvPartCatalog.CellDoubleClick -= this.OnDoubleClick;
            Form.cbSelectWorkstation.SelectedIndexChanged -= OnWorkStationChange;
            ((Form)Form).FormClosing -= this.OnFormClosing;
            Form.btnAdd.Click -= this.OnBtnAdd;
            Form.btnClose.Click -= this.OnBtnClose;
            base.UnhandleEvents();
            ((Control)Form).KeyDown -= FormAddNestDetCatalog_KeyDown;

        }

        #endregion Initialize / Deposit

        #region Columns

        /// <summary>
        /// Check-state, optional validation, PPC and part-name columns are frozen so they stay
        /// visible while the grid scrolls horizontally. The validation column exists only when
        /// Param.PartChecking is set, and the width column only for Tole nesting.
        /// </summary>
        private void AddColumns()
        {
            var chkCol = ElnoRa.SP_DataGridViewColumn.AddImageColumn("PCE_CHK", SP_ImageColumnType.PartCheckState, true, Traduction.TradWord("Pièce vérifiée"));
            Form.dgvPartCatalog.Columns.Add(chkCol);
            chkCol.Frozen = true;
            if (Param.PartChecking)
            {
                var _validateSignCol = ElnoRa.SP_DataGridViewColumn.AddImageColumn("PCE_VAL", SP_ImageColumnType.PartCheckState,
                                                                              true, Traduction.TradWord("Pièce validée"));
                Form.dgvPartCatalog.Columns.Add(_validateSignCol);
                _validateSignCol.Frozen = true;
            }

            _ppcColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PPC", "PPC", true);
            Form.dgvPartCatalog.Columns.Add(_ppcColumn);
            _ppcColumn.Frozen = true;

            _pceColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PCE_NAM", "PCE_NAM", true);
            Form.dgvPartCatalog.Columns.Add(_pceColumn);
            _pceColumn.Frozen = true;

            _revColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PCE_REV", "PCE_REV", true);

            _stackColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PCE_DORREVIK", "PCE_DORREVIK", true);

            _wsColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("WS_NAM", "POSTE", "WS_NAM",
                                                                     Ws_Factory.RequeteWorkstationForType(CurrentCompany.ID, NestingType.Barre),
                                                                     this._workStationTable);

            _assColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ASS_NAM", "ASS_NAM", true);
            Form.dgvPartCatalog.Columns.Add(_assColumn);

            _profileColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("PRF_NAM", "PRF_NAM", "PRF_NAM", "PRF_NAM", this._profileTable);
            Form.dgvPartCatalog.Columns.Add(_profileColumn);

            _materialColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("MAT_NAM", "MAT_NAM", "MAT_NAM", "MAT_NAM", this._materialTable);
            Form.dgvPartCatalog.Columns.Add(_materialColumn);

            _treatmentColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("TRT_NAM", "TRT_NAM", "TRT_NAM", "TRT_NAM", this._treatmentTable);
            Form.dgvPartCatalog.Columns.Add(_treatmentColumn);

            _unexpandedlengthColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PCE_LEN", "PCE_LEN", "PCE_LEN");
            Form.dgvPartCatalog.Columns.Add(_unexpandedlengthColumn);

            if (_nestingType == NestingType.Tole)
            {
                _unexpandedwidthColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PCE_WDT", "PCE_WDT", "PCE_WDT");
                Form.dgvPartCatalog.Columns.Add(_unexpandedwidthColumn);
            }

            _quantityColumn = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("QTY", "QTY", false);
            _quantityColumn.HeaderText = Traduction.TradWord("Quantité");
            Form.dgvPartCatalog.Columns.Add(_quantityColumn);
        }


        #endregion Columns

        #region Events

        private void OnBtnClose(object sender, EventArgs e) {
            ((Form)Form).Close();
        }

        /// <summary>
        /// When exactly one cell is selected, its row index is remembered. After EditGrid is turned
        /// off, that whole row is selected so AddSelectedParts, which walks selected rows, still
        /// finds the part. This covers, for example, a quantity cell that was being edited.
        /// </summary>
        private void OnBtnAdd(object sender, EventArgs e) {
            int firstDisplayed = -1;
            if (Form.dgvPartCatalog.SelectedCells != null) {
                if (Form.dgvPartCatalog.SelectedCells.Count == 1) {
                    if (Form.dgvPartCatalog.SelectedCells[0].RowIndex > -1) {
                        firstDisplayed = Form.dgvPartCatalog.SelectedCells[0].RowIndex;
                    }
                }
            }

            Form.dgvPartCatalog.EditGrid = false;
            if (firstDisplayed > -1) {
                Form.dgvPartCatalog.Rows[firstDisplayed].Selected = true;
            }
            AddSelectedParts();
        }

        private void AddSelectedParts() {
            // True only when the synthetic "Plan existant" entry is chosen, since that entry
            // exists only when the combo holds more than one workstation.
            bool existingPlan = Form.cbSelectWorkstation.SelectedIndex == 0 && Form.cbSelectWorkstation.Items.Count > 1;
            foreach (DataGridViewRow row in Form.dgvPartCatalog.SelectedRow) {
                var nestdetRow = row.DataBoundItem as Nestdet_Row;
                int quantity = 0;
                // A part with an import error is skipped; the loop moves on to the next selected
                // part.
                if (nestdetRow.PCE_ERR_IMP.ToInt32(0) == 1) {
                    continue;
                }
                var checkState = nestdetRow.PCE_CHK.ToInt32(0).ToEnumType<PartCheckState>();
                // && binds tighter than ||, so a rejected part stops the loop whatever Param says.
                // An unchecked part stops it only when both PartChecking and ExportUncheckedPart
                // are set. Here, return ends the whole method.
                if (Param.PartChecking && checkState == PartCheckState.UnChecked &&
                    Param.ExportUncheckedPart ||
                    checkState == PartCheckState.CheckedAndError) {
                    return;
                }
                // With a real workstation chosen, one nesting row is made on it. When the combo
                // has no selection, the row goes on the part's own WS_ID. The fabrication quantity
                // grows by the part's NED_QTY.
                if (!existingPlan) {
                    Nestdet_Row nestdetTableRow = new Nestdet_Row(this._nestdetTable.GetTable());
                    var workstation = this.Form.cbSelectWorkstation.SelectedItem as Ws_Row;
                    if (workstation != null)
                    {
                        SetColumnFabMef(nestdetRow, nestdetTableRow, workstation.WS_ID);
                    }
                    else
                    {
                        SetColumnFabMef(nestdetRow, nestdetTableRow, nestdetRow.WS_ID);
                    }
                    quantity = nestdetRow.NED_QTY.ToInt32(0);
                } else {
                    var dataRows = _workStationCatalogWithPieceName.Select("IndexRow=" + nestdetRow.PCE_ID.ToString());
                    for (int i = 0; i < dataRows.Length; i++)
                    {
                        var tolXml = dataRows[i];
                        var newRow = new Nestdet_Row(this._nestdetTable.GetTable());
                        SetColumnFabMef(nestdetRow, newRow, tolXml.Field<object>("ID_FabMef"));
                        quantity += nestdetRow.NED_QTY.ToInt32(0);
                    }
                }

                // The fabrication row is looked up by drawing, assembly and part. If none exists,
                // one is created for the current MEF with zero quantity and empty names, so the
                // addition below starts from 0.
                var fabdetRow = this._fabdetTable.FindByDwgAssPceJob(nestdetRow.DWG_ID.ToInt32(0), nestdetRow.ASS_ID.ToInt32(0),
                                                                     nestdetRow.PCE_ID.ToInt32(0), null, null, null, null);

                if (fabdetRow == null) {
                    fabdetRow = new Fabdet_Row(this._fabdetTable.GetTable());
                    fabdetRow.DWG_ID = nestdetRow.DWG_ID;
                    fabdetRow.ASS_ID = nestdetRow.ASS_ID;
                    fabdetRow.PCE_ID = nestdetRow.PCE_ID;
                    fabdetRow.DWG_NAM = string.Empty;
                    fabdetRow.ASS_NAM = string.Empty;
                    fabdetRow.JOB_NAM = string.Empty;
                    fabdetRow.PCE_NAM = null;
                    fabdetRow.COM_NAM = nestdetRow.COM_NAM;
                    fabdetRow.FAS_NAM = string.Empty;
                    fabdetRow["DWG_CAT"] = nestdetRow.DWG_CAT;
                    fabdetRow.LMF_QTY = 0;
                    fabdetRow.MEF_ID = _idmef;
                    this._fabdetTable.NewRow(fabdetRow);
                }

                //Add quantity
                fabdetRow.LMF_QTY = fabdetRow.LMF_QTY.ToInt32(0) + quantity;

                // Add Toolings to Parts
                if (partTools != null) {
                    // Tools are attached only when the loaded tool set contains at least one entry
                    // for this part and the part itself is found in the loaded parts.
                    if (partTools.Any(to => to.PCE_ID.ToInt32(0) == nestdetRow.PCE_ID.ToInt32(0))) {
                        parts?.FindPrimaryKey(nestdetRow.PCE_ID.ToInt32(0))?.AddParttool(partTools);
                    }
                }
            }
            //Suppression des lignes traitées
            Form.dgvPartCatalog.RemoveSelectedRows();

            // Saving partTools
            if (partTools != null) {
                // GetChanges returns null when nothing changed, so the save and AcceptChanges run
                // only when tools were added or modified.
                var changes = partTools.GetChanges(false);
                if (changes?.Rows != null) {
                    partTools.FactorySave();
                    partTools.AcceptChanges();
                }
            }

            // Once every catalog row has been added, the dialog closes by itself, which raises
            // FormClosing and reports the new GUIDs.
            if (Form.dgvPartCatalog.Rows.Count == 0) {
                ((Form)Form).Close();
            }
        }

        /// <summary>
        /// Builds one new nesting row from a catalog row for the given workstation id, adds it to
        /// the nesting table and records its GUID. The row is always marked Catalog, and its
        /// drawing, assembly, phase, job and workstation names are left empty.
        /// </summary>
        private void SetColumnFabMef(Nestdet_Row nestdetRow, Nestdet_Row nestdetTableRow, Object workstation) {
            nestdetTableRow.NES_ID = this._nestingId;
            nestdetTableRow.PCE_ID = nestdetRow.PCE_ID;
            nestdetTableRow.PCE_NAM = nestdetRow.PCE_NAM;
            nestdetTableRow.COM_STD = ProjectTypeStd.Catalog;
            nestdetTableRow.COM_ID = nestdetRow.COM_ID;
            nestdetTableRow.COM_NAM = nestdetRow.COM_NAM;
            nestdetTableRow.ASS_NAM = string.Empty;
            nestdetTableRow.DWG_NAM = string.Empty;
            nestdetTableRow.FAS_NAM = string.Empty;
            nestdetTableRow.JOB_NAM = string.Empty;
            nestdetTableRow.WS_NAM = string.Empty;

            nestdetTableRow.PRF_ID = nestdetRow.PRF_ID;
            // First throws InvalidOperationException when the part's profile is missing from the
            // loaded profile table.
            nestdetTableRow.PRF_NAM = this._profileTable.First(p => p.PRF_ID.ToInt32() == nestdetRow.PRF_ID.ToInt32()).PRF_NAM;
            nestdetTableRow.PRF_CAT = this._profileTable.First(p => p.PRF_ID.ToInt32() == nestdetRow.PRF_ID.ToInt32()).PRF_CAT;
            nestdetTableRow.PRF_A = nestdetRow.PRF_A;

            nestdetTableRow.MAT_ID = nestdetRow.MAT_ID;
            nestdetTableRow.MAT_NAM = nestdetRow.MAT_NAM;

            // The workstation's default material code is tried first; a result of -1 falls back to
            // the part's own MAT_COD_ID.
            var matId = Nestdet_Factory.GetDefaultMaterialForWS(nestdetRow, workstation.ToInt32(0), 0);
            if (matId == -1)
            {
                matId = nestdetRow.MAT_COD_ID.ToInt32();
            }

            nestdetTableRow.DEFAULT_MAT_COD_ID = matId;
            // The name is copied only when the chosen code is the part's own. Otherwise, or when
            // that name is null or DBNull, it is looked up in the company's material codes. First
            // throws if the code is not found there.
            if (matId == nestdetRow.MAT_COD_ID.ToInt32())
            {
                nestdetTableRow.MAT_COD_NAM = nestdetRow.MAT_COD_NAM;
            }
            if (nestdetTableRow.MAT_COD_NAM.IsNullOrDbNull() && matId > 0)
            {
                var materialCodTable = Material_Cod_Factory.GetByCpyId(CurrentCompany.ID);
                nestdetTableRow.MAT_COD_NAM = materialCodTable.First(m => m.MAT_COD_ID.ToInt32() == matId).MAT_COD_NAM.ToString();
            }


            nestdetTableRow.TRT_ID = nestdetRow.TRT_ID;

            nestdetTableRow.NED_QTY = nestdetRow.NED_QTY;

            nestdetTableRow.ASS_ID = nestdetRow.ASS_ID;
            nestdetTableRow.DWG_ID = nestdetRow.DWG_ID;
            nestdetTableRow.GRP_ID = nestdetRow.GRP_ID;
            nestdetTableRow.GRP_NAM = nestdetRow.GRP_NAM;

            nestdetTableRow.WS_ID = workstation;
            nestdetTableRow.NED_PRIORITY = nestdetRow.NED_PRIORITY;

            nestdetTableRow.PCE_LEN = nestdetRow.PCE_LEN;
            nestdetTableRow.PCE_WDT = nestdetRow.PCE_WDT;
            nestdetTableRow.PCE_PDS = nestdetRow.PCE_PDS;
            nestdetTableRow.PCE_UNI = nestdetRow.PCE_UNI;
            // Nesting errors for the part on this workstation are computed only for Tole nesting;
            // for other types NED_ERR is not set here.
            if (_nestingType == NestingType.Tole)
            {
                nestdetTableRow.NED_ERR = Nestdet_Factory.GetNestdetError(nestdetRow.PCE_ID.ToInt32(0), workstation.ToInt32(0));
            }

            nestdetTableRow.CNT_NAM = nestdetRow.CNT_NAM;
            nestdetTableRow.CNT_ID = nestdetRow.CNT_ID;

            nestdetTableRow.BOO_UPDATE_NIV = 0;
            nestdetTableRow.QTY_USE = 0;
            nestdetTableRow.PCE_REV = nestdetRow.PCE_REV;
            nestdetTableRow.PCE_DORREVIK = nestdetRow.PCE_DORREVIK;
            this._nestdetTable.NewRow(nestdetTableRow);
            // The GUID is read after NewRow, so it is the value the row holds once added to the
            // nesting table.
            _listGUID.Add(nestdetTableRow.NED_GUID.ToString());
        }


        /// <summary>
        /// KeyData must equal the key exactly, so Enter or Escape pressed with a modifier does
        /// nothing here.
        /// </summary>
        private void FormAddNestDetCatalog_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.Return) {
                OnBtnAdd(Form.btnAdd, new EventArgs());
            } else {
                if (e.KeyData == Keys.Escape) {
                    OnBtnClose(Form.btnClose, new EventArgs());
                }
            }
        }

        /// <summary>
        /// A double-click adds parts only when exactly one row is selected, so a double-click
        /// inside a multi-row selection is ignored.
        /// </summary>
        private void OnDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (Form.dgvPartCatalog.SelectedRow.Count == 1) {
                AddSelectedParts();
            }
        }

        private void OnWorkStationChange(object sender, EventArgs e) {
            UpdateFilter();
        }

        /// <summary>
        /// Subscribers are told about the new rows only when at least one was created, and EditGrid
        /// is turned off on every close.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e) {
            if (_newNestdetBeforeClose != null) {
                if (ListNewGUID.Count > 0) {
                    _newNestdetBeforeClose(this, new NewNestdetEventArgs(ListNewGUID));
                }
            }
            Form.dgvPartCatalog.EditGrid = false;
        }

        #endregion Events

        /// <summary>
        /// Builds the grid filter from the stored part-id filter and the selected workstation, then
        /// applies it and binds the grid. The local filter hides the field of the same name; the
        /// field is only read here.
        /// </summary>
        private void UpdateFilter() {
            string filter = null;
            var filterParts = new List<string>();
            // Index 0 adds no workstation restriction, whether it holds "Plan existant" or the
            // only real workstation.
            if (this.Form.cbSelectWorkstation.SelectedIndex > 0 && this._workStationCatalogWithPieceName != null) {
                var workstation = this.Form.cbSelectWorkstation.SelectedItem as Ws_Row;
                if (workstation != null) {
                    // Each PCE_NAM value assigned to the workstation is used as a filter term in
                    // its own parentheses and joined with OR. For example, two values A and B give
                    // "(A) OR (B)". With no assignment, "1=2" shows no rows at all.
                    var rows = this._workStationCatalogWithPieceName.Select("ID_FabMef=" + workstation.WS_ID.ToString());
                    for (int i = 0; i < rows.Length; i++) {
                        var tolXml = rows[i];
                        filterParts.Add(tolXml.Field<object>("PCE_NAM").ToString());
                    }

                    filter = filterParts.Count > 0 ? $"({String.Join(") OR (", filterParts)})" : "1=2";
                    filter = StringFunctions.JoinIgnoreNull(" AND ", this.filter, filter);
                }
            }

            // Without a workstation restriction the stored part-id filter applies alone; when that
            // is blank too, the filter stays null and every catalog row shows.
            if (filter == null && !string.IsNullOrWhiteSpace(this.filter)) {
                filter = this.filter;
            }

            // Filter and data source are assigned only when they differ, so an unchanged selection
            // does not reset the grid's binding.
            if (this._allCatalogTable.Filter != filter) {
                this._allCatalogTable.Filter = filter;
            }

            if (this.Form.bsPart.DataSource != this._allCatalogTable) {
                this.Form.bsPart.DataSource = this._allCatalogTable;
            }
        }
        #endregion Methods
    }
}
