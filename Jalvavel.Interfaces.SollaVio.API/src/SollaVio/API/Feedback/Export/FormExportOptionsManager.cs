/*
 * Edits an ExportOptions instance through an options form. The constructor fills the supplier
 * combo and binds the options to bsOptions. Load then fetches the company's used workstations and
 * its employees. It gives each one lacking a mapping a default entry, builds the grid columns,
 * binds both grids to the option lists and ties two panels' visibility to option flags. Load must
 * come after construction because the mapping and column steps read _wsTable and _employeeTable,
 * which Load fills first.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Employee;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data.Link;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Jalvavel.Interfaces.SollaVio.API.Feedback.Export
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        #region fields

        /// <summary>
        /// Shared by bsOptions, the base options view and both mapping grids; Load adds missing
        /// entries to its mapping lists.
        /// </summary>
        private ExportOptions _options;

        /// <summary>
        /// Filled in Load. It both drives the default rows in BuildWsMappings and serves as the
        /// lookup list that shows a name for each WsId.
        /// </summary>
        private Ws_Table _wsTable;
        private Employee_Table _employeeTable;
        #endregion
        #region constructors

        public FormExportOptionsManager(ExportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            // The combo is kept disabled while its data source and members are set and the options
            // are bound, and is enabled again only at the end.
            var supInfoClc = SupplierInfoCollection.GetAll();
            supInfoClc.DoTrad();
            Form.cbSupplierFieldContent.Enabled = false;
            Form.cbSupplierFieldContent.DataSource = supInfoClc;
            Form.cbSupplierFieldContent.ValueMember = "Index";
            Form.cbSupplierFieldContent.DisplayMember = "TradText";
            _options = options;
            // ManageVisility later binds panel visibility to this same binding source.
            Form.bsOptions.DataSource = _options;
            Form.cbSupplierFieldContent.Enabled = true;
        }
        #endregion
        #region methods

        protected override void Trad()
        {
            Form.Text = ValvoNia.Base.Traduction.TradWord(Form.Text);
            base.Trad();
        }
        public override void Load()
        {
            base.Load();
            // Both tables must be loaded before the Build calls below, and the mapping lists must
            // be complete before the grids are bound to them.
            _wsTable = Ws_Factory.GetOnlyUsed(ValvoNia.Base.CurrentCompany.ID);
            _employeeTable = Employee_Factory.GetByCpyId(ValvoNia.Base.CurrentCompany.ID);
            BuildWsMappings();
            BuildEmployeeMappings();
            BuildGridColumns();
            Form.dgvWsMappings.DataSource = _options.WorkstationMapping;
            Form.dgvEmpMappings.DataSource = _options.EmployeeMapping;
            ManageVisility();
            Form.Height = 381;
        }
        protected override void Initialize()
        {
            base.Initialize();
            Form.fsApiBaseOptionsView.SetFsApiBaseOptions(_options);
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnEditLastId.Click += btnEditLastId_Click;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnEditLastId.Click -= btnEditLastId_Click;
        }
        #endregion

        #region eventsHandlers

        void btnEditLastId_Click(object sender, EventArgs e)
        {
            // Each click flips the field between locked and editable; when it becomes editable,
            // focus moves into it so the value can be typed at once.
            Form.iiLastId.Enabled = !Form.iiLastId.Enabled;
            if (Form.iiLastId.Enabled)
            {
                Form.iiLastId.Select();
                Form.iiLastId.Focus();
            }
        }
        #endregion
        #region Other
        private void BuildGridColumns()
        {
            Form.dgvWsMappings.AutoGenerateColumns = false;

            // The grid's columns are all built by hand because auto-generation is off. This hidden
            // column and the next one both use WsId; the lookup column shows the WS_NAM of the
            // _wsTable row whose WS_ID matches.
            var colWsId = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(nameof(PriroBexWorkstation2SollaVioStation.WsId), "WSMAP", true);
            colWsId.Visible = false;

            var colWsName = ElnoRa.SP_DataGridViewColumn.AddCollectionLookupColumn(nameof(PriroBexWorkstation2SollaVioStation.WsId), "WSMAP", _wsTable, "WS_ID", "WS_NAM");
            colWsName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colWsName.HeaderText = ValvoNia.Base.Traduction.TradWord("NOM");

            var colEnableSave = ElnoRa.SP_DataGridViewColumn.AddCheckBoxColumn(nameof(PriroBexWorkstation2SollaVioStation.EnableSave), "WSMAP");
            colEnableSave.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            colEnableSave.HeaderText = string.Empty;
            colEnableSave.Frozen = false;

            var colStationName = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(nameof(PriroBexWorkstation2SollaVioStation.SollaVioStationName), "WSMAP");
            colStationName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colStationName.HeaderText = ValvoNia.Base.Traduction.TradWord("FS STATION");

            Form.dgvWsMappings.Columns.AddRange(colWsId, colWsName, colEnableSave, colStationName);


            Form.dgvEmpMappings.AutoGenerateColumns = false;

            var colEmpId = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(nameof(SpEmployee2FabsSuiteEmployee.EmpId), "EMPMAP", true);
            colEmpId.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            colEmpId.HeaderText = "ID";
            colEmpId.Visible = false;

            // The employee grid follows the same pattern, with EmpId resolved to EMP_NAME through
            // _employeeTable.
            var colEmpName = ElnoRa.SP_DataGridViewColumn.AddCollectionLookupColumn(nameof(SpEmployee2FabsSuiteEmployee.EmpId), "EMPMAP", _employeeTable, "EMP_ID", "EMP_NAME");
            colEmpName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colEmpName.HeaderText = ValvoNia.Base.Traduction.TradWord("NOM");

            var colFsEmployelabelName = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(nameof(SpEmployee2FabsSuiteEmployee.SollaVioEmployeeName), "EMPMAP");
            colFsEmployelabelName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colFsEmployelabelName.HeaderText = ValvoNia.Base.Traduction.TradWord("FS EMPLOYEE");

            Form.dgvEmpMappings.Columns.AddRange(colEmpId, colEmpName, colFsEmployelabelName);

        }

        /// <summary>
        /// Ensures every workstation in _wsTable has exactly one mapping entry, matched on WS_ID as
        /// an Int32. For example, with workstations 1, 2 and 3 and a saved entry for 2, entries for
        /// 1 and 3 are added with saving off and an empty name, and entry 2 is left as is. Entries
        /// for workstations no longer in the table are kept. A null list is replaced by an empty
        /// one first.
        /// </summary>
        private void BuildWsMappings()
        {
            if (_options.WorkstationMapping == null)
            {
                _options.WorkstationMapping = new List<PriroBexWorkstation2SollaVioStation>();
            }
            foreach (var ws in _wsTable)
            {
                if (_options.WorkstationMapping.Where(m => m.WsId == ws.WS_ID.ToInt32()).FirstOrDefault() == null)
                {
                    _options.WorkstationMapping.Add(new PriroBexWorkstation2SollaVioStation()
                    {
                        WsId = ws.WS_ID.ToInt32(),
                        EnableSave = false,
                        SollaVioStationName = string.Empty,
                    });
                }
            }
        }


        /// <summary>
        /// Same as BuildWsMappings, but for employees matched on EMP_ID; new entries only get an
        /// empty name.
        /// </summary>
        private void BuildEmployeeMappings()
        {
            if (_options.EmployeeMapping == null)
            {
                _options.EmployeeMapping = new List<SpEmployee2FabsSuiteEmployee>();
            }
            foreach (var e in _employeeTable)
            {
                if (_options.EmployeeMapping.Where(m => m.EmpId == e.EMP_ID.ToInt32()).FirstOrDefault() == null)
                {
                    _options.EmployeeMapping.Add(new SpEmployee2FabsSuiteEmployee()
                    {
                        EmpId = e.EMP_ID.ToInt32(),
                        SollaVioEmployeeName = "",
                    });
                }
            }
        }

        //L'option est visible seulement si l'option 'Envoie au terminal FS' qu'on n'utilise pas est activé
        private void ManageVisility()
        {
            // Each panel's Visible follows its boolean option through bsOptions, so the panel
            // shows only while that option is true. This must run once, because adding a second
            // binding for the same property throws.
            Form.pnlExpShopFloorSave.DataBindings.Add("Visible", Form.bsOptions, nameof(_options.PartsShopFloorSaveEnabled), true, DataSourceUpdateMode.OnPropertyChanged);
            Form.pnlExpTFSCut.DataBindings.Add("Visible", Form.bsOptions, nameof(_options.BarTFSCutEnabled), true, DataSourceUpdateMode.OnPropertyChanged);
        }
        #endregion
    }
}
