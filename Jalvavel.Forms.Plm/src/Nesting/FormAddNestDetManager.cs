/*
 * Lets the user pick part rows from a grid of provisional nesting details (nestdet rows) and
 * remove them from that grid. The constructor only stores the nesting type, the lookup tables and
 * the provisional table. Initialize then binds that table to the grid's binding source and builds
 * the columns, and HandleEvents wires the buttons, Enter/Escape, double-click and closing. Each
 * add removes the selected rows, and the form closes once the grid is empty. Every close raises
 * NewNestdetBeforeClose before grid editing is switched off.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ElnoRa;
using ElnoRa.Data;
using NormeLin.Base.Treatment;
using NormeLin.Base.Profile;
using NormeLin.Base.Material;
using NormeLin.Plm.Ws;
using NormeLin.Plm.Nestdet;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class FormAddNestDetManager : FormManager<FormAddNestDet>
    {
        /// <summary>
        /// Search columns take their choices from the lookup tables passed to the constructor. The
        /// rest are plain, measure or integer columns.
        /// </summary>
        private DbSearchTextBoxColumn dgvcProfil;
        private DbSearchTextBoxColumn dgvcStageCod;
        private DataGridViewColumn dgvcImage;
        private DataGridViewColumn dgvcGroup;
        private DataGridViewColumn dgvcLgt;
        private DataGridViewColumn dgvcDim1;
        private DataGridViewColumn dgvcDim2;
        private DataGridViewColumn dgvcSetupTime;
        private DataGridViewColumn dgvcEdTime;
        private DbSearchTextBoxColumn dgvcMaterial;
        private DbSearchTextBoxColumn dgvcTreatment;
        private DataGridViewColumn dgvcRef;
        private DataGridViewColumn dgvcQty;
        private DataGridViewColumn dgvcLgtMat;
        private DataGridViewColumn dgvcMtrQty;
        private NestingType _nestingType;
        private Profile_Table _profileTable;
        private Material_Table _materialTable;
        private Treatment_Table _treatmentTable;
        private Ws_Table _workStationTable;
        private Nestdet_Table _nestdetTable;
        /// <summary>
        /// Backing delegate for NewNestdetBeforeClose. It is null while nothing is subscribed.
        /// </summary>
        private NewNestdetEventHandler _newNestdetBeforeClose;
        public event NewNestdetEventHandler NewNestdetBeforeClose
        {
            add
            {
                // Combining with a null field yields the added handler itself, so the first
                // subscription needs no special case.
                _newNestdetBeforeClose = (NewNestdetEventHandler)Delegate.Combine(_newNestdetBeforeClose, value);
            }
            remove
            {
                // Removing the last handler sets the field back to null, which is why
                // Form_FormClosing checks for null before invoking it.
                _newNestdetBeforeClose = (NewNestdetEventHandler)Delegate.Remove(_newNestdetBeforeClose, value);
            }
        }

        /// <summary>
        /// Only stores references and does not touch the form. nestdetTableProvisoire becomes the
        /// grid's data source later, in Initialize.
        /// </summary>
        public FormAddNestDetManager(NestingType nestingType, Profile_Table profileTable, Material_Table materialTable, Treatment_Table treatmentTable, Ws_Table workStationTable, Nestdet_Table nestdetTableProvisoire)
        {
            _nestingType = nestingType;
            _profileTable = profileTable;
            _materialTable = materialTable;
            _treatmentTable = treatmentTable;
            _workStationTable = workStationTable;
            _nestdetTable = nestdetTableProvisoire;
        }

        public override void Dispose()
        {
            // The binding source is detached before base disposal, so the grid no longer holds the
            // provisional table while the form is torn down.
            base.Form.bsPart.DataSource = null;
            base.Dispose();
            _workStationTable = null;
            _profileTable = null;
            _treatmentTable = null;
            _nestingType = 0;
            _materialTable = null;
        }

        protected override void Initialize()
        {
            // base.Form is used only after base.Initialize. The data source is set before
            // InitializeColumns, so the added columns attach to a grid that is already bound.
            base.Initialize();
            base.Form.bsPart.DataSource = _nestdetTable;
            InitializeColumns();
        }

        /// <summary>
        /// Each subscription here has a matching removal in UnhandleEvents. Removal with a new
        /// delegate works because delegates to the same method and target compare equal.
        /// </summary>
        protected override void HandleEvents()
        {
            base.Form.btnClose.Click += new System.EventHandler(btnClose_Click);
            base.Form.btnAdd.Click += new System.EventHandler(btnAdd_Click);
            base.Form.dgvPartProvisoire.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvPartProvisoire_CellDoubleClick);
            base.Form.FormClosing += new System.Windows.Forms.FormClosingEventHandler(Form_FormClosing);
            ((System.Windows.Forms.Control)base.Form).KeyDown += new System.Windows.Forms.KeyEventHandler(Form_KeyDown);
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.Form.btnClose.Click -= new System.EventHandler(btnClose_Click);
            base.Form.btnAdd.Click -= new System.EventHandler(btnAdd_Click);
            base.Form.dgvPartProvisoire.CellDoubleClick -= new System.Windows.Forms.DataGridViewCellEventHandler(dgvPartProvisoire_CellDoubleClick);
            base.Form.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(Form_FormClosing);
            ((System.Windows.Forms.Control)base.Form).KeyDown -= new System.Windows.Forms.KeyEventHandler(Form_KeyDown);
            base.UnhandleEvents();
        }

        /// <summary>
        /// Runs on every close path: the close button, Escape, or the grid becoming empty after an
        /// add. The close is never cancelled here, and the event carries empty arguments.
        /// </summary>
        private void Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (_newNestdetBeforeClose != null)
            {
                _newNestdetBeforeClose(this, new NewNestdetEventArgs());
            }
            base.Form.dgvPartProvisoire.EditGrid = false;
        }

        /// <summary>
        /// Creation order differs from display order, and display order follows the Columns.Add
        /// calls. That order is image, group, reference, two dimensions, optional setup and end
        /// times, workstation, quantity, profile, material, treatment, length, optional material
        /// length, count and optional tooling. The first three are frozen, so they stay visible
        /// when scrolling sideways.
        /// </summary>
        private void InitializeColumns()
        {
            dgvcImage = ElnoRa.SP_DataGridViewColumn.AddImageColumn("aps.aicm(411517)", SP_ImageColumnType.BinaryImage, true, Traduction.TradWord("aps.aicm(411013)"));
            dgvcImage.Frozen = true;
            dgvcGroup = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("aps.aicm(411024)", "aps.aicm(411032)", true);
            dgvcGroup.Frozen = true;
            dgvcRef = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("aps.aicm(411073)", "aps.aicm(411099)", true);
            dgvcRef.Frozen = true;
            dgvcDim1 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("aps.aicm(410656)", "aps.aicm(410664)", true);
            dgvcDim2 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("aps.aicm(411120)", "aps.aicm(411128)", true);
            // The workstation choices come from a query built from the current company ID and the
            // nesting type, backed by _workStationTable.
            dgvcStageCod = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("aps.aicm(411104)", "aps.aicm(411110)", "aps.aicm(411117)", Ws_Factory.RequeteWorkstationForType(CurrentCompany.ID, _nestingType), _workStationTable);
            // This check and the one before Columns.Add must stay in step. Adding a column that
            // was never created would pass null to Columns.Add.
            if (Param.bPhase)
            {
                dgvcSetupTime = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("aps.aicm(410672)", "aps.aicm(410680)", true);
                dgvcEdTime = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("aps.aicm(410686)", "aps.aicm(410630)", true);
            }
            dgvcQty = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("aps.aicm(410634)", "aps.aicm(410642)", true);
            dgvcProfil = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("aps.aicm(410761)", "aps.aicm(410768)", "aps.aicm(410776)", "aps.aicm(410848)", _profileTable);
            dgvcMaterial = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("aps.aicm(410649)", "aps.aicm(410720)", "aps.aicm(410728)", "aps.aicm(410737)", _materialTable);
            dgvcTreatment = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("aps.aicm(410712)", "aps.aicm(410719)", "aps.aicm(410791)", "aps.aicm(410801)", _treatmentTable);
            dgvcLgt = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("aps.aicm(410696)", "aps.aicm(411099)", "aps.aicm(410704)");
            // The material-length column exists only for manual nesting and is guarded the same
            // way again when the columns are added.
            if (_nestingType == NestingType.Manual)
            {
                dgvcLgtMat = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("aps.aicm(410870)", "aps.aicm(411099)", "aps.aicm(410704)");
            }
            dgvcMtrQty = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("aps.aicm(410878)", "aps.aicm(410822)", false);
            base.Form.dgvPartProvisoire.Columns.Add(dgvcImage);
            base.Form.dgvPartProvisoire.Columns.Add(dgvcGroup);
            base.Form.dgvPartProvisoire.Columns.Add(dgvcRef);
            base.Form.dgvPartProvisoire.Columns.Add(dgvcDim1);
            base.Form.dgvPartProvisoire.Columns.Add(dgvcDim2);
            if (Param.bPhase)
            {
                base.Form.dgvPartProvisoire.Columns.Add(dgvcSetupTime);
                base.Form.dgvPartProvisoire.Columns.Add(dgvcEdTime);
            }
            base.Form.dgvPartProvisoire.Columns.Add(dgvcStageCod);
            base.Form.dgvPartProvisoire.Columns.Add(dgvcQty);
            base.Form.dgvPartProvisoire.Columns.Add(dgvcProfil);
            base.Form.dgvPartProvisoire.Columns.Add(dgvcMaterial);
            base.Form.dgvPartProvisoire.Columns.Add(dgvcTreatment);
            base.Form.dgvPartProvisoire.Columns.Add(dgvcLgt);
            if (_nestingType == NestingType.Manual)
            {
                base.Form.dgvPartProvisoire.Columns.Add(dgvcLgtMat);
            }
            base.Form.dgvPartProvisoire.Columns.Add(dgvcMtrQty);
            if (Param.DisplayToolingCod)
            {
                // The tooling column is created, given a translated header and added in one place,
                // so it needs no field.
                DataGridViewColumn dataGridViewColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("aps.aicm(410830)", "aps.aicm(411099)");
                dataGridViewColumn.HeaderText = Traduction.TradWord("aps.aicm(410843)");
                base.Form.dgvPartProvisoire.Columns.Add(dataGridViewColumn);
            }
        }

        /// <summary>
        /// Closing fires Form_FormClosing, so the NewNestdetBeforeClose subscribers run before the
        /// form goes away.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            ((System.Windows.Forms.Form)base.Form).Close();
        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            AddSelectedRows();
        }

        /// <summary>
        /// The form stays open while rows remain. For example, with 3 rows and 2 selected, an add
        /// leaves 1 row and the form open. Adding that last row leaves 0 rows and closes the form,
        /// which raises the event.
        /// </summary>
        private void AddSelectedRows()
        {
            base.Form.dgvPartProvisoire.RemoveSelectedRows();
            if (base.Form.dgvPartProvisoire.Rows.Count == 0)
            {
                ((System.Windows.Forms.Form)base.Form).Close();
            }
        }

        /// <summary>
        /// The form sees these keys before the grid because the designer sets KeyPreview. KeyData
        /// includes modifiers, so only a plain Enter or Escape matches, not Shift+Enter.
        /// </summary>
        private void Form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == System.Windows.Forms.Keys.Return)
            {
                // The form's own button is passed as the sender, so the key path behaves like a
                // click.
                btnAdd_Click(base.Form.btnAdd, new System.EventArgs());
            }
            else if (e.KeyData == System.Windows.Forms.Keys.Escape)
            {
                btnClose_Click(base.Form.btnClose, new System.EventArgs());
            }
        }

        /// <summary>
        /// Acts only when exactly one row is selected. With several rows selected (MultiSelect is
        /// on), a double-click adds nothing.
        /// </summary>
        private void dgvPartProvisoire_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (base.Form.dgvPartProvisoire.SelectedRow.Count == 1)
            {
                AddSelectedRows();
            }
        }
    }
}
