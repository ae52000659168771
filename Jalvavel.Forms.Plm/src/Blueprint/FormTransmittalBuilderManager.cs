/*
 * Drives a form that builds a transmittal: one transmittal row plus its action rows, with dgvData
 * listing candidate documents and dgvDetail showing the actions already attached. Open or New
 * picks the row, AfterOpenAndNew loads its action table and binds both, and the contract, project,
 * drawing, type and check-box filters each rebuild dgvData through LoadingDataAuto and
 * TransmittalBuilderTable.BuildTable. Picking an action template (TAT_ID) on builder rows flags
 * the form as modified, and BeforeSave turns those rows into action rows for the transmittal.
 * After a save or a cancel the builder table is restored, and the filters lock while the
 * transmittal has any action.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace Jalvavel.Forms.Plm.Blueprint
{
    public sealed class FormTransmittalBuilderManager : Jalvavel.Forms.Data.FormStandardManager<Jalvavel.Forms.Plm.Blueprint.FormTransmittalBuilder>
    {
        /// <summary>
        /// Set only by the one-argument constructor; Form_Load selects this element in the key box
        /// so it opens at start-up.
        /// </summary>
        private ValvoNia.Base.Element transmittalElement;
        /// <summary>
        /// Set only by the three-argument constructor; when null, the key query and the next-number
        /// lookup get project id -1, and New leaves COM_ID as it is.
        /// </summary>
        private ValvoNia.Base.Element projectElement;
        /// <summary>
        /// The table that owns transmittalRow: either the caller's shared table or one loaded or
        /// created here. AfterOpenAndNew adds it to SpDatabase.
        /// </summary>
        private NormeLin.Plm.Transmittal.Transmittal_Table loadedTransmittalTable;
        private NormeLin.Plm.Transmittal.Transmittal_Row transmittalRow;
        private NormeLin.Plm.TransmittalAction.TransmittalAction_Table transmittalActionTable;
        /// <summary>
        /// When a caller supplies this table, Open looks the row up in it and New adds the row to
        /// it, rather than reading from or creating a separate table.
        /// </summary>
        private NormeLin.Plm.Transmittal.Transmittal_Table sharedTransmittalTable;
        /// <summary>
        /// The DataSource from the last dgvData load; it is replaced on every reload, and only the
        /// current one is watched for TAT_ID changes.
        /// </summary>
        private TransmittalBuilderTable builderTable;
        /// <summary>
        /// Loaded in Load and given to the TAT_ID search column as its list of action templates.
        /// </summary>
        private NormeLin.Plm.TransmittalActionTemplate.TransmittalActionTemplate_Table actionTemplateTable;

        /// <summary>
        /// The constructor chain runs the parameterless body first, then sets transmittalElement,
        /// then sharedTransmittalTable, and only then projectElement. That is why this body builds
        /// the key query again, now with the real project id.
        /// </summary>
        public FormTransmittalBuilderManager(ValvoNia.Base.Element transmittal, NormeLin.Plm.Transmittal.Transmittal_Table transmittalTable, ValvoNia.Base.Element project)
        : this(transmittal, transmittalTable)
        {
            projectElement = project;
            Form.ecCle0.Requete = NormeLin.Plm.Transmittal.Transmittal_Factory.QueryGetByCpyIdAndState(ValvoNia.Base.CurrentCompany.ID, (projectElement != null) ? projectElement.ID : -1, new ValvoNia.Base.Enums.TransmittalStatus[1]);
            this.SetTradControlRecursifException(new object[] { Form.dgvData, Form.dgvDetail });
        }

        public FormTransmittalBuilderManager(ValvoNia.Base.Element transmittal, NormeLin.Plm.Transmittal.Transmittal_Table transmittalTable)
        : this(transmittal)
        {
            sharedTransmittalTable = transmittalTable;
        }

        public FormTransmittalBuilderManager(ValvoNia.Base.Element transmittal)
        : this()
        {
            transmittalElement = transmittal;
        }

        /// <summary>
        /// Filled by the out parameter of GetNextNum in Load and copied into TTL_PRJ_IDX by New; it
        /// stays -1 if New runs before Load.
        /// </summary>
        private int projectIndex = -1;

        /// <summary>
        /// Sets the shared form setup that every other constructor reaches through chaining:
        /// internal docking, a mandatory project filter, a lock scope named after the form, and a
        /// contract filter shown only when the Contract parameter is on.
        /// </summary>
        public FormTransmittalBuilderManager()
        {
            dockingMode = Jalvavel.Forms.Data.DockMode.Internal;
            ChampObligatoire(Form.dbstbFilterProject);
            LockStandard = new NormeLin.Base.Lock.LockStandard(Form.Name, "FormTransmittalManager_FormTransmittalManager_FormTransmittalManager");
            Form.icFilterContract.Visible = ValvoNia.Base.Param.Contract;
            // The detail grid only displays existing actions; new actions come from builder rows
            // at save time, never from direct edits here.
            Form.dgvDetail.Function = new ValvoNia.Base.Function() { bCreation = false, bDelete = false, bModification = false };
            // This runs inside the parameterless constructor, before any chained constructor body
            // assigns projectElement, so the project id passed here is always -1; the
            // three-argument constructor rebuilds the query once the project is set.
            Form.ecCle0.Requete = NormeLin.Plm.Transmittal.Transmittal_Factory.QueryGetByCpyIdAndState(ValvoNia.Base.CurrentCompany.ID, (projectElement != null) ? projectElement.ID : -1, new ValvoNia.Base.Enums.TransmittalStatus[1]);
            Form.ecCle0.ModeRequete = true;
        }

        /// <summary>
        /// Reads the template list before AddDataColumns needs it for the TAT_ID column, then puts
        /// the next transmittal number in the key box.
        /// </summary>
        public override void Load()
        {
            base.Load();
            actionTemplateTable = NormeLin.Plm.TransmittalActionTemplate.TransmittalActionTemplate_Factory.GetAll();
            AddDataColumns(Form.dgvData, Form.ilChecBoxImages, actionTemplateTable);
            FormTransmittalManagementManager.AddTransmittalDetailColumns(Form.dgvDetail, false, false);
            // The next number depends on the company and the project (-1 without one), and the
            // same call returns the project index that New stores on the row.
            string NextNum = NormeLin.Plm.Transmittal.Transmittal_Factory.GetNextNum(ValvoNia.Base.CurrentCompany.ID, (projectElement != null) ? projectElement.ID : -1, out projectIndex);
            if (!string.IsNullOrWhiteSpace(NextNum))
            {
                // The 48-character limit matches New, which cuts the number to 48 characters with
                // SP_Substring, so the key box and the stored TTL_NUM agree.
                Form.ecCle0.MaxLength = 48;
                Form.ecCle0.Text = NextNum;
                // When the TransmittalLockNumber parameter is set, the user cannot change the
                // suggested number.
                if (ValvoNia.Base.Param.TransmittalLockNumber)
                {
                    Form.ecCle0.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Each of the eighteen handlers attached here is detached again in UnhandleEvents; keep
        /// the two lists in step when adding one.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.dbstbFilterContract.Enter += DbstbFilterContract_Enter;
            Form.dgvData.CellDoubleClick += DgvData_CellDoubleClick;
            Form.Load += Form_Load;
            Form.btnActionTemplateSelection.Click += BtnActionTemplateSelection_Click;
            Form.dgvData.LoadDataAutoCompleted += DgvData_LoadDataAutoCompleted;
            Form.dbstbFilterProject.Enter += DbstbFilterProject_Enter;
            Form.tetsType.ValueChanged += TetsType_ValueChanged;
            Form.ecCle0.CreateNewData += EcCle0_CreateNewData;
            Form.btnActionTemplateAll.Click += BtnActionTemplateAll_Click;
            Form.dbstbFilterProject.PropertyChanged += DbstbFilterProject_PropertyChanged;
            Form.dbstbFilterDrawing.Enter += DbstbFilterDrawing_Enter;
            Form.dbstbFilterDrawing.PropertyChanged += DbstbFilterDrawing_PropertyChanged;
            Form.dbstbFilterContract.PropertyChanged += DbstbFilterContract_PropertyChanged;
            Form.dgvData.BeginLoadDataAuto += DgvData_BeginLoadDataAuto;
            Form.dgvData.LoadingDataAuto += DgvData_LoadingDataAuto;
            Form.cbiUsed.CheckedChanged += CbiUsed_CheckedChanged;
            Form.cbiOnHold.CheckedChanged += CbiOnHold_CheckedChanged;
            Form.dgvDetail.CellDoubleClick += DgvDetail_CellDoubleClick;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.dgvData.CellDoubleClick -= DgvData_CellDoubleClick;
            Form.dgvData.LoadDataAutoCompleted -= DgvData_LoadDataAutoCompleted;
            Form.dbstbFilterDrawing.Enter -= DbstbFilterDrawing_Enter;
            Form.cbiUsed.CheckedChanged -= CbiUsed_CheckedChanged;
            Form.dbstbFilterProject.PropertyChanged -= DbstbFilterProject_PropertyChanged;
            Form.btnActionTemplateSelection.Click -= BtnActionTemplateSelection_Click;
            Form.dgvDetail.CellDoubleClick -= DgvDetail_CellDoubleClick;
            Form.cbiOnHold.CheckedChanged -= CbiOnHold_CheckedChanged;
            Form.btnActionTemplateAll.Click -= BtnActionTemplateAll_Click;
            Form.dbstbFilterContract.Enter -= DbstbFilterContract_Enter;
            Form.dgvData.LoadingDataAuto -= DgvData_LoadingDataAuto;
            Form.tetsType.ValueChanged -= TetsType_ValueChanged;
            Form.dbstbFilterContract.PropertyChanged -= DbstbFilterContract_PropertyChanged;
            Form.Load -= Form_Load;
            Form.dbstbFilterDrawing.PropertyChanged -= DbstbFilterDrawing_PropertyChanged;
            Form.ecCle0.CreateNewData -= EcCle0_CreateNewData;
            Form.dbstbFilterProject.Enter -= DbstbFilterProject_Enter;
            Form.dgvData.BeginLoadDataAuto -= DgvData_BeginLoadDataAuto;
        }

        /// <summary>
        /// An unreadable key becomes -1 through ToInt32(-1). With a shared table, the row is found
        /// by primary key inside it and not read from the database again.
        /// </summary>
        protected override void Open(string Key)
        {
            base.Open(Key);
            if (sharedTransmittalTable == null)
            {
                loadedTransmittalTable = NormeLin.Plm.Transmittal.Transmittal_Factory.GetById(Key.ToInt32(-1));
                transmittalRow = loadedTransmittalTable.GetFirst();
            }
            else
            {
                loadedTransmittalTable = sharedTransmittalTable;
                transmittalRow = sharedTransmittalTable.FindPrimaryKey(Key.ToInt32(-1));
            }

            // The lock key is the transmittal id, so the lock applies to this one transmittal and
            // not to the whole form.
            LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(transmittalRow.TTL_ID.ToString());
        }

        /// <summary>
        /// Builds the row against the schema of loadedTransmittalTable, fills number, project index
        /// and project, then adds it to that table.
        /// </summary>
        protected override void New(string Nom)
        {
            if (sharedTransmittalTable == null)
            {
                loadedTransmittalTable = NormeLin.Plm.Transmittal.Transmittal_Factory.GetEmpty();
            }
            else
            {
                loadedTransmittalTable = sharedTransmittalTable;
            }

            transmittalRow = new NormeLin.Plm.Transmittal.Transmittal_Row(loadedTransmittalTable.GetTable());
            transmittalRow.TTL_NUM = Nom.SP_Substring(0, 48);
            transmittalRow.TTL_PRJ_IDX = projectIndex;
            if (projectElement != null)
            {
                transmittalRow.COM_ID = projectElement.ID;
            }

            // COM_ID must be set before this lookup, because the row's CPY_ID is copied from the
            // project found here; a null COM_ID turns into id 0 through ToInt32(0).
            var Project = NormeLin.Base.Project.Project_Factory.GetById(transmittalRow.COM_ID.ToInt32(0)).GetFirst();
            transmittalRow.CPY_ID = Project.CPY_ID;
            loadedTransmittalTable.NewRow(transmittalRow);
        }

        /// <summary>
        /// Subscribing to PropertyChanged first means a TTL_ID given to the row later, for example
        /// on its first save, is passed on to its action rows.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            transmittalRow.PropertyChanged += TransmittalRow_PropertyChanged;
            transmittalActionTable = transmittalRow.GetTransmittalActionTable();
            // Must follow GetTransmittalActionTable, because the read-only state and the forced
            // entity type both come from the action rows just loaded.
            UpdateFilterReadOnly();
            SpDatabase.Add(loadedTransmittalTable);
            SpDatabase.Add(transmittalActionTable);
            Form.bsTransmittalRow.DataSource = transmittalRow;
            Form.bsTransmittalActionTable.DataSource = transmittalActionTable;
            base.AfterOpenAndNew();
        }

        /// <summary>
        /// Builder rows become action rows under the current TTL_ID before base.BeforeSave, so they
        /// are saved together with the transmittal; project data on the row is refreshed in the
        /// same step.
        /// </summary>
        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            if (builderTable != null)
            {
                builderTable.AddTransmittalActionRows(transmittalRow.TTL_ID.ToInt32(0));
            }

            if (transmittalRow != null)
            {
                transmittalRow.UpdateProjectData();
            }

            base.BeforeSave(e);
        }

        /// <summary>
        /// Restores the builder table and recomputes the filter lock, because the save may have
        /// added the first actions to the transmittal.
        /// </summary>
        protected override void AfterSave()
        {
            base.AfterSave();
            if (builderTable != null)
            {
                builderTable.Restore();
            }

            UpdateFilterReadOnly();
            // A transmittal created in this session had no final id when New ran, so the lock key
            // is only set now.
            if (bEnCreation)
            {
                LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(transmittalRow.TTL_ID.ToString());
            }
        }

        /// <summary>
        /// Restores the builder table on cancel too, so TransmittalBuilderTable.Restore follows a
        /// cancelled edit as well as a save.
        /// </summary>
        protected override void Cancel()
        {
            base.Cancel();
            if (builderTable != null)
            {
                builderTable.Restore();
            }
        }

        /// <summary>
        /// Hides the dock tab of every DotNetBar Bar in the fill dock site, then runs the first
        /// load of dgvData once the form is visible.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();
            if (GetBarManager().FillDockSite != null)
            {
                foreach (System.Windows.Forms.Control Control in GetBarManager().FillDockSite.Controls)
                {
                    if (Control is DevComponents.DotNetBar.Bar Bar)
                    {
                        // DockTabHider holds the bar so that its parameterless Hide method fits
                        // the MethodInvoker delegate given to InvokeMethod.
                        DockTabHider Param = new DockTabHider() { bar = Bar };
                        if (Param.bar != null)
                        {
                            InvokeMethod((System.Windows.Forms.MethodInvoker)Param.Hide);
                        }
                    }
                }
            }

            Form.dgvData.LoadDataAuto();
        }

        /// <summary>
        /// Detaches the row handler so the row no longer refers back to this manager once the form
        /// closes.
        /// </summary>
        protected override void BeforeClose()
        {
            base.BeforeClose();
            if (transmittalRow != null)
            {
                transmittalRow.PropertyChanged -= TransmittalRow_PropertyChanged;
                // A row still Detached or Added was never stored, so it gives no result; any other
                // state returns its id and number to the caller.
                if ((transmittalRow.State != System.Data.DataRowState.Detached) && (transmittalRow.State != System.Data.DataRowState.Added))
                {
                    Retour = new ElnoRa.Data.FormRetour(transmittalRow.TTL_ID.ToString(), transmittalRow.TTL_NUM.ToString());
                }
            }
        }

        /// <summary>
        /// Whenever a TTL_ID change is reported on the transmittal row, its current TTL_ID is
        /// copied onto every action row so they stay attached to it.
        /// </summary>
        private void TransmittalRow_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TTL_ID")
            {
                foreach (NormeLin.Plm.TransmittalAction.TransmittalAction_Row ActionRow in transmittalActionTable)
                {
                    ActionRow.TTL_ID = transmittalRow.TTL_ID;
                }
            }
        }

        /// <summary>
        /// Blocks creating a transmittal whose trimmed number already exists, and shows the
        /// translated message that ExistingTransmittal returns.
        /// </summary>
        private void EcCle0_CreateNewData(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string NumLabel = null;
            e.Cancel = NormeLin.Plm.Transmittal.Transmittal_Factory.ExistingTransmittal(Form.ecCle0.Text.Trim(), out NumLabel);
            if (e.Cancel)
            {
                ElnoRa.MessageBox.Show(NumLabel.TradWord(), "", ValvoNia.Base.Enums.SP_Message_Image.Error);
            }
        }

        /// <summary>
        /// With no actions, the project, contract and type filters stay editable and the type is
        /// reset to Nothing. With at least one action, they lock and the type follows the first
        /// action, so later builder rows match the entity type already in use. The drawing filter
        /// is never locked here.
        /// </summary>
        private void UpdateFilterReadOnly()
        {
            if (transmittalActionTable.Count == 0)
            {
                Form.dbstbFilterProject.ReadOnly = false;
                Form.dbstbFilterContract.ReadOnly = false;
                Form.tetsType.ReadOnly = false;
                Form.tetsType.Value = ValvoNia.Base.Enums.TransmittalEntityType.Nothing;
            }
            else
            {
                Form.dbstbFilterProject.ReadOnly = true;
                Form.dbstbFilterContract.ReadOnly = true;
                Form.tetsType.ReadOnly = true;
                // The ENTITY_TYPE text of the first action row is converted to
                // TransmittalEntityType; only the first row is read.
                Form.tetsType.Value = ((NormeLin.Table<NormeLin.Plm.TransmittalAction.TransmittalAction_Row>)transmittalActionTable).GetFirst().ENTITY_TYPE.ToEnumType<ValvoNia.Base.Enums.TransmittalEntityType>();
            }
        }

        /// <summary>
        /// Selecting the key here, on the form's Load event, opens the transmittal passed to the
        /// one-argument constructor.
        /// </summary>
        private void Form_Load(object sender, System.EventArgs e)
        {
            if (transmittalElement != null)
            {
                this.form.ecCle0.SelectKey(transmittalElement.Name, transmittalElement.ID);
            }
        }

        /// <summary>
        /// Reacts only when the Contract parameter is on and only to a change of the selected key;
        /// the project filter is cleared because the old project may not belong to the new
        /// contract.
        /// </summary>
        private void DbstbFilterContract_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (ValvoNia.Base.Param.Contract)
            {
                if (e.PropertyName == nameof(ElnoRa.Data.DBSearchTextBox.ValeurCleInt))
                {
                    Form.dbstbFilterProject.ValeurCleInt = null;
                    Form.dgvData.LoadDataAuto();
                }
            }
        }

        private void DbstbFilterContract_Enter(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// A new project makes the drawing filter stale, so it is cleared before dgvData reloads.
        /// </summary>
        private void DbstbFilterProject_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ElnoRa.Data.DBSearchTextBox.ValeurCleInt))
            {
                Form.dbstbFilterDrawing.ValeurCleInt = null;
                Form.dgvData.LoadDataAuto();
            }
        }

        /// <summary>
        /// The project query is rebuilt each time the box gets focus, so it always reflects the
        /// current contract. With the Contract parameter on and a contract id above 0 (say 7), only
        /// that contract's projects are listed; otherwise all projects of the current company.
        /// </summary>
        private void DbstbFilterProject_Enter(object sender, System.EventArgs e)
        {
            Form.dbstbFilterProject.ModeRequete = true;
            if (ValvoNia.Base.Param.Contract)
            {
                if (Form.dbstbFilterContract.ValeurCleInt.ToInt32(-1) > 0)
                {
                    Form.dbstbFilterProject.Requete = NormeLin.Base.Project.Project_Factory.sRequeteGetByCpyIdCntIdComId(ValvoNia.Base.CurrentCompany.ID, Form.dbstbFilterContract.ValeurCleInt.ToInt32(0), -1, false, false, false, null);
                    return;
                }
            }

            Form.dbstbFilterProject.Requete = NormeLin.Base.Project.Project_Factory.RequestGetByCpyId(ValvoNia.Base.CurrentCompany.ID, false);
        }

        private void DbstbFilterDrawing_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ElnoRa.Data.DBSearchTextBox.ValeurCleInt))
            {
                Form.dgvData.LoadDataAuto();
            }
        }

        /// <summary>
        /// Lists only the drawings of the selected project; with no project, ToInt32(-1) passes -1
        /// to the query.
        /// </summary>
        private void DbstbFilterDrawing_Enter(object sender, System.EventArgs e)
        {
            Form.dbstbFilterDrawing.ModeRequete = true;
            Form.dbstbFilterDrawing.Requete = NormeLin.Plm.Drawing.Drawing_Factory.sRequeteDrawingForProject(Form.dbstbFilterProject.ValeurCleInt.ToInt32(-1), false);
        }

        /// <summary>
        /// Moves the ListChanged subscription from the old builder table to the new one, so a
        /// replaced table no longer marks the form modified. A null DataSource leaves no table
        /// watched.
        /// </summary>
        private void DgvData_LoadDataAutoCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
        {
            if (builderTable != null)
            {
                builderTable.ListChanged -= BuilderTable_ListChanged;
            }

            builderTable = (TransmittalBuilderTable)e.DataSource;
            if (builderTable != null)
            {
                builderTable.ListChanged += BuilderTable_ListChanged;
            }
        }

        /// <summary>
        /// Opens the document of the double-clicked builder row; any exception is shown in a
        /// message box and not passed on.
        /// </summary>
        private void DgvData_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                if ((Form.dgvData.CurrentRow != null) && (Form.dgvData.CurrentRow.DataBoundItem is TransmittalBuilderRow))
                {
                    ElnoRa.Data.Alridex.Blueprints.BlueprintEditor.OpenFile(((TransmittalBuilderRow)Form.dgvData.CurrentRow.DataBoundItem).DOC_ID.ToInt32(-1));
                }
            }
            catch (System.Exception E)
            {
                ElnoRa.MessageBox.Show(E);
            }
        }

        /// <summary>
        /// Same as the data grid, but for an action row already attached to the transmittal.
        /// </summary>
        private void DgvDetail_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                if ((Form.dgvDetail.CurrentRow != null) && (Form.dgvDetail.CurrentRow.DataBoundItem is NormeLin.Plm.TransmittalAction.TransmittalAction_Row))
                {
                    ElnoRa.Data.Alridex.Blueprints.BlueprintEditor.OpenFile(((NormeLin.Plm.TransmittalAction.TransmittalAction_Row)Form.dgvDetail.CurrentRow.DataBoundItem).DOC_ID.ToInt32(-1));
                }
            }
            catch (System.Exception E)
            {
                ElnoRa.MessageBox.Show(E);
            }
        }

        private void DgvData_BeginLoadDataAuto(object sender, ElnoRa.BeginLoadDataAutoEventArgs e)
        {
        }

        /// <summary>
        /// Each filter key is read with ToInt32(-1), and only values above 0 become a filter; empty
        /// or zero means no filter. Example: contract empty, project 12, drawing empty gives CntId
        /// null, ComId 12, BlpId null.
        /// </summary>
        private void DgvData_LoadingDataAuto(object sender, ElnoRa.LoadingDataAutoEventArgs e)
        {
            int? CntId = null;
            int? ComId = null;
            int? BlpId = null;
            if (Form.dbstbFilterContract.ValeurCleInt.ToInt32(-1) > 0)
            {
                CntId = Form.dbstbFilterContract.ValeurCleInt.ToInt32(0);
            }

            if (Form.dbstbFilterProject.ValeurCleInt.ToInt32(-1) > 0)
            {
                ComId = Form.dbstbFilterProject.ValeurCleInt.ToInt32(0);
            }

            if (Form.dbstbFilterDrawing.ValeurCleInt.ToInt32(-1) > 0)
            {
                BlpId = Form.dbstbFilterDrawing.ValeurCleInt.ToInt32(0);
            }

            // BuildTable also gets the current action table and the type and used/on-hold flags,
            // and its result becomes the grid's DataSource; LoadDataAutoCompleted then stores it
            // as builderTable.
            e.DataSource = TransmittalBuilderTable.BuildTable(transmittalRow.TTL_ID.ToInt32(0), Form.tetsType.Value, transmittalActionTable, Form.cbiUsed.Checked, Form.cbiOnHold.Checked, CntId, ComId, BlpId);
        }

        private void TetsType_ValueChanged(object sender, System.EventArgs e)
        {
            Form.dgvData.LoadDataAuto();
        }

        /// <summary>
        /// Only an item edit of TAT_ID marks the form modified; other list changes, such as the
        /// check column, do not.
        /// </summary>
        private void BuilderTable_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            if ((e.ListChangedType == System.ComponentModel.ListChangedType.ItemChanged) && (e.PropertyDescriptor.Name == "TAT_ID"))
            {
                ModificationRow();
            }
        }

        /// <summary>
        /// Gives the chosen template, or null if none is picked, to every row of the builder table,
        /// whether or not it is selected.
        /// </summary>
        private void BtnActionTemplateAll_Click(object sender, System.EventArgs e)
        {
            if (builderTable != null)
            {
                foreach (TransmittalBuilderRow Row in builderTable)
                {
                    Row.TAT_ID = Form.dbstbTransmittalActionTemplate.ValeurCleInt;
                }
            }
        }

        /// <summary>
        /// Same assignment as above, limited to the rows selected in dgvData.
        /// </summary>
        private void BtnActionTemplateSelection_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.DataGridViewRow GridRow in Form.dgvData.SelectedRow)
            {
                if (GridRow.DataBoundItem is TransmittalBuilderRow Row)
                {
                    Row.TAT_ID = Form.dbstbTransmittalActionTemplate.ValeurCleInt;
                }
            }
        }

        private void CbiUsed_CheckedChanged(object sender, System.EventArgs e)
        {
            Form.dgvData.LoadDataAuto();
        }

        private void CbiOnHold_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            Form.dgvData.LoadDataAuto();
        }

        /// <summary>
        /// Builds the dgvData columns in display order, bound to builder row fields. Translated
        /// headers override the default text for file, shipping date and action template.
        /// </summary>
        private static void AddDataColumns(ElnoRa.SP_DataGridView grid, System.Windows.Forms.ImageList images, NormeLin.Plm.TransmittalActionTemplate.TransmittalActionTemplate_Table templates)
        {
            DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn Column1 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            Column1.CheckState = System.Windows.Forms.CheckState.Unchecked;
            Column1.CheckBoxImageChecked = images.Images["COCHEROUI"];
            Column1.CheckValueChecked = "1";
            Column1.CheckBoxImageUnChecked = images.Images["DECOCHE"];
            Column1.CheckValueUnchecked = "0";
            Column1.CheckBoxImageIndeterminate = images.Images["COCHEROUGE"];
            // The three-state check column stores "1", "0" or "-1" in CHECKED, and each state
            // shows its image from the given image list.
            Column1.CheckValueIndeterminate = "-1";
            Column1.ThreeState = true;
            Column1.Checked = false;
            Column1.Width = 20;
            Column1.HeaderText = "";
            Column1.Name = "c_Checked";
            Column1.ReadOnly = false;
            Column1.DataPropertyName = "CHECKED";
            grid.Columns.Add(Column1);
            var Column2 = ElnoRa.SP_DataGridViewColumn.AddImageColumn("IMG_ACTION", ElnoRa.SP_ImageColumnType.CircleBoldCheck, true);
            grid.Columns.Add(Column2);
            var Column3 = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("TAC_FILE", "FormTransmittalManagementManager_DataGridControls_TAC_FILE");
            Column3.HeaderText = ValvoNia.Base.Traduction.TradWord("BQS_FILE");
            grid.Columns.Add(Column3);
            var Column4 = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("TAC_NUM", "FormTransmittalManagementManager_DataGridControls_TAC_IDENTITY");
            Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            grid.Columns.Add(Column4);
            var Column10 = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("TAC_NBR_DATE_RECIPIENT", "FormTransmittalManagementManager_DataGridControls_TAC_NBR_DATE_RECIPIENT", false);
            grid.Columns.Add(Column10);
            var Column5 = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("TAC_REVISION", "FormTransmittalManagementManager_DataGridControls_TAC_REVISION");
            Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            grid.Columns.Add(Column5);
            var Column11 = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("LOC_NAME", "FormTransmittalManagementManager_DataGridControls_TAC_LOC");
            Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            Column11.HeaderText = ValvoNia.Base.Traduction.TradWord("SHIPPING_DATE");
            grid.Columns.Add(Column11);
            // The TAT_ID column searches the template table loaded in Load, so changing templates
            // on a row goes through this list.
            ElnoRa.Data.DbSearchTextBoxColumn Column7 = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("TAT_ID", "FormTransmittalManagementManager_DataGridControls_ACT_NAME", "PLM_TRANSMITTAL_ACTION_TEMPLATE", templates);
            Column7.HeaderText = ValvoNia.Base.Traduction.TradWord("ACTION_TEMPLATE");
            grid.Columns.Add(Column7);
            var Column8 = ElnoRa.SP_DataGridViewColumn.AddDateTimeColumn("TAC_DATE", "FormTransmittalManagementManager_DataGridControls_TAC_DATE");
            // Both date columns use the short date pattern of the current thread's culture, so the
            // format follows the user's regional settings.
            Column8.CustomFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
            Column8.Width = 80;
            grid.Columns.Add(Column8);
            var Column9 = ElnoRa.SP_DataGridViewColumn.AddDateTimeColumn("TAC_PLANNED", "FormTransmittalManagementManager_DataGridControls_TAC_PLANNED");
            Column9.CustomFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
            Column9.Width = 80;
            grid.Columns.Add(Column9);
        }

        sealed class DockTabHider
        {
            public DevComponents.DotNetBar.Bar bar;

            internal void Hide()
            {
                bar.AlwaysDisplayDockTab = false;
            }
        }
    }
}
