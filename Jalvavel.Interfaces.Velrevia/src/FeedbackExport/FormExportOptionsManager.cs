/*
 * Drives the export options form, including the grid that maps workstations to table names. The
 * options' WsTableInfoList is copied into the binding source only when the Feedback tab is first
 * selected, and edits are made on that copy. Accept checks the required fields and, if none fail,
 * writes the copy back to the options. Each time the workstation column is entered, its search
 * query is rebuilt so that workstations already in the grid are excluded.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Interfaces.Velrevia.Base;
using System;
using Core = ValvoNia;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Data;
using NormeLin.Plm.Ws;

namespace Jalvavel.Interfaces.Velrevia.FeedbackExport
{
    public class FormExportOptionsManager : FormExportBaseOptionsManager<FormExportOptions>, Processes.Api.Model.SOLVEVANReadOnly
    {
        /// <summary>
        /// Required-field checker that reports to the form's error provider; -1 in integer inputs
        /// and an empty string in grid text editors count as empty.
        /// </summary>
        private ChampObligatoire champObligatoire;
        /// <summary>
        /// Kept as a field so its search query can be rewritten on each Enter and its handler
        /// detached in UnhandleEvents.
        /// </summary>
        private DbSearchTextBoxColumn dgcWsId;

        public WsTableInfoList WsTableInfoList
        {
            // The cast through object converts the generic options field to ExportOptions; it
            // throws InvalidCastException if options is of another type.
            get => ((ExportOptions)(object)options).WsTableInfos;
            set => ((ExportOptions)(object)options).WsTableInfos = value;
        }
        public FormExportOptionsManager(ExportOptions options, bool readOnly, bool isDebugMode = false)
            : base(options, readOnly)
        {
            champObligatoire = new Forms.Data.ChampObligatoire() { ErrorProvider = Form.errorProviderForm };
            champObligatoire.VoidValues[typeof(SpIntegerInput)] = -1;
            champObligatoire.VoidValues[typeof(SPTextBoxEditingControl)] = string.Empty;

            // A null DataSource is what makes LoadWsTableInfoList load the list on the first visit
            // to the Feedback tab.
            Form.bsWsTableInfoList.DataSource = null;

            Form.tsGeneral.SelectedTab = Form.tiGeneral;

            // The button appears only in debug mode or when Variables.CanEditFeedbackLastId allows
            // it.
            Form.btnEditLastId.Visible = isDebugMode || Core.Base.Variables.CanEditFeedbackLastId;

            // New grid rows must have TABLE_NAME, WS_NAME and WS_ID before they are accepted.
            Form.dgvTables.SetNewRowChampObligatoire("TABLE_NAME", "WS_NAME", "WS_ID");
            champObligatoire.Add(Form.dgvTables);

            BuildColumns();
        }
        private void TsGeneralSelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            // Runs on every switch to the Feedback tab, but the list loads only once because of
            // the null check in LoadWsTableInfoList.
            if (e.NewTab == Form.tiFeedback) LoadWsTableInfoList();
        }
        private void BtnEditLastIdClick(object sender, EventArgs e)
        {
            // Toggles editing of the last id and moves focus into the field when it becomes
            // editable.
            Form.iiLastId.Enabled = !Form.iiLastId.Enabled;
            if (Form.iiLastId.Enabled) { Form.iiLastId.Select(); Form.iiLastId.Focus(); }
        }
        private void BuildColumns()
        {
            // The search column is given the feedback-workstation query and the workstation list
            // for the current company.
            dgcWsId = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("WSIdText", "WS_Id", "WorkstationId",
                NormeLin.Plm.Ws.Ws_Factory.QueryForWorstationsWithFeedback(CurrentCompany.ID, true),
                NormeLin.Plm.Ws.Ws_Factory.GetByCpyId(CurrentCompany.ID));

            dgcWsId.DataPropertyName = "WS_ID";
            dgcWsId.HeaderText = Traduction.TradWord("WorkstationId");
            dgcWsId.Width = 120;
            dgcWsId.Enter += DgcWsIdEnter;

            Form.dgvTables.Columns.Add(dgcWsId);

            var dgcTable = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn(string.Empty, string.Empty);
            dgcTable.DataPropertyName = "TABLE_NAME";
            dgcTable.HeaderText = Traduction.TradWord("TableName");
            dgcTable.Width = 120;
            dgcTable.CharacterCasing = CharacterCasing.Upper;

            Form.dgvTables.Columns.Add(dgcTable);

            var dgcWsName = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn(string.Empty, string.Empty);
            dgcWsName.DataPropertyName = "WS_NAME";
            dgcWsName.HeaderText = Traduction.TradWord("WS_NAME");
            dgcWsName.Width = 120;
            dgcWsName.CharacterCasing = CharacterCasing.Upper;

            Form.dgvTables.Columns.Add(dgcWsName);

            Form.dgvTables.ShowColumnContextMenu = true;
            Form.dgvTables.CanEditGrid = true;
            Form.dgvTables.SupportFiltering = false;
            Form.dgvTables.SaveConfig = true;

            Form.dgvTables.AllowUserToAddRows = true;
            Form.dgvTables.AllowUserToDeleteRows = true;
            Form.dgvTables.ShowToolBar = true;

            Form.dgvTables.EditGrid = true;
            // Makes the workstation column the grid's search column.
            Form.dgvTables.SetColumnRecherche(dgcWsId);
        }
        private void DgcWsIdEnter(object sender, EventArgs e)
        {
            // The query is rebuilt on every Enter because the grid list can change between edits.
            dgcWsId.ModeRequete = true;
            var reqFact = NormeLin.Plm.Ws.Ws_Factory.QueryForWorstationsWithFeedback(CurrentCompany.ID, true);
            // Uses the grid copy once it is loaded, otherwise the options' list.
            var wsList = Form.bsWsTableInfoList.DataSource as WsTableInfoList ?? WsTableInfoList;

            if (wsList?.Count > 0)
            {
                // For workstation ids A and B this yields the filter " and WS_ID not in ('A', 'B')
                // ", with the values written straight into the query text.
                var ids = string.Join("', '", wsList.Select(inf => inf.WsId));
                // The list read here is the grid copy once loaded, so rows added in the current
                // session are filtered out too.
                reqFact += string.Format(" and WS_ID not in ('{0}') ", ids);  //Interdit de sélectionner un ws s'il est déjà dans la dgvTable
            }
            dgcWsId.Requete = reqFact;
        }
        /// <summary>
        /// Charge la liste des <see cref="WsTableInfo"/>.
        /// </summary>
        private void LoadWsTableInfoList()
        {
            //Liaison du DatasSource au BindingSource
            if (Form.bsWsTableInfoList.DataSource == null)
                try
                {
                    Form.Cursor = Cursors.WaitCursor;

                    // DoEvents lets the wait cursor show before the load starts.
                    System.Windows.Forms.Application.DoEvents();

                    // A new list is made so that grid edits leave the options untouched until
                    // Accept.
                    Form.bsWsTableInfoList.DataSource = new WsTableInfoList(WsTableInfoList);
                }
                catch (Exception ex)
                {
                    // If the load fails, DataSource stays null, so the next visit to the Feedback
                    // tab tries again.
                    ElnoRa.MessageBox.Show(ex);
                }
                finally
                {
                    Form.Cursor = null;
                }

        }
        protected override void Accept()
        {
            // Verify(true) flags missing fields; if any is flagged, base.Accept is skipped and
            // nothing is written back.
            champObligatoire.Verify(true);
            if (!Form.errorProviderForm.HasError)
            {
                Form.dgvTables.EditGrid = false;
                ///C'est le datasource de bsWsTableInfoList qui est renvoyé
                /// puisque <see cref="FormExportOptionsManager.LoadWsTableInfoList()"/>
                /// crée une nouvelle liste identique chargé dans le "ds"
                if (Form.bsWsTableInfoList.DataSource != null)
                    WsTableInfoList = Form.bsWsTableInfoList.DataSource as WsTableInfoList;

                // Called only after the edited copy has been stored in the options.
                base.Accept();
            }
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.tsGeneral.SelectedTabChanged += TsGeneralSelectedTabChanged;
            Form.btnEditLastId.Click += BtnEditLastIdClick;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // The Enter handler is attached in BuildColumns rather than in HandleEvents, so it is
            // detached here only when the column exists.
            if (dgcWsId != null) dgcWsId.Enter -= DgcWsIdEnter;

            Form.tsGeneral.SelectedTabChanged -= TsGeneralSelectedTabChanged;
            Form.btnEditLastId.Click -= BtnEditLastIdClick;
        }
    }
}
