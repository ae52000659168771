/*
 * Runs the edit screen for one welder approval record. It loads or creates the approval row with
 * its detail rows and renewal rows, binds them to the form and registers them with SpDatabase for
 * saving. Open or New chooses the row and the helper table, either from a table passed in through
 * WelderApprovalTableEnter or from the factory, and AfterOpenAndNew then builds the detail and
 * renewal tables from them. The enum editors read their checked values from the detail table and
 * write every selection change back to it, tagged as Test or Validity. Before a save with pending
 * renewal changes, the approval's EXPIRY is recomputed from the renewals and ExpiryHasChanged is
 * raised.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.EnumEditor;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.EnumTable;
using NormeLin.Base.Lock;
using NormeLin.Plm.WelderApproval;
using NormeLin.Plm.WelderApprovalDet;
using NormeLin.Plm.WelderApprovalRenewal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DateTimeInputColumn = DevComponents.DotNetBar.Controls.DataGridViewDateTimeInputColumn;

namespace Jalvavel.Forms.Plm.Welder
{
    /// <summary>
    /// Interface de gestion des qualifications soudeur
    /// </summary>
    public class FormWelderApprovalManager : Data.FormStandardManager<FormWelderApproval>
    {
        #region Properties
        /// <summary>
        /// Table supplied from outside through WelderApprovalTableEnter; when it is set, Open and
        /// New look up or add the row in it instead of loading a table from the factory.
        /// </summary>
        private WelderApproval_Table _WelderApprovalTable;
        /// <summary>
        /// Table actually used for the current record, either _WelderApprovalTable or a
        /// factory-loaded one; this is the table registered with SpDatabase and the one detail and
        /// renewal rows depend on.
        /// </summary>
        private WelderApproval_Table _WelderApprovalTableHelper;
        /// <summary>
        /// Row being edited; its WAPP_ID keys every detail and renewal lookup, filter and new row
        /// in this class.
        /// </summary>
        private WelderApproval_Row _WelderApprovalRow;
        private WelderApprovalDet_Table _WelderApprovalDetTable;
        private WelderApprovalRenewal_Table _WelderApprovalRenewalTable;
        public WelderApproval_Table WelderApprovalTableEnter 
        {
            set { _WelderApprovalTable = value; }
            get { return _WelderApprovalTable; } 
        }
        /// <summary>
        /// Set to true in BeforeSave when renewal changes recompute EXPIRY; nothing in this class
        /// resets it, so only the public setter clears it.
        /// </summary>
        private bool _ExpiryHasChanged = false;
        public bool ExpiryHasChanged 
        {
            set 
            {
                _ExpiryHasChanged = value;
            }
            get { return _ExpiryHasChanged; } 
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Marks the test number as required, caps the text boxes at 31 characters, gives the
        /// thickness and diameter boxes the configured unit, assigns each enum editor its list id,
        /// adds the renewal grid columns and creates the lock for WELDER_APPROVAL.
        /// </summary>
        public FormWelderApprovalManager()
            : base()
        {
            ChampObligatoire(
                Form.tbTestNumber          
                );

            Form.tbOpeMod.MaxLength = 31;
            Form.tbTestNumber.MaxLength = 31;
            Form.tbReference.MaxLength = 31;
            Form.tbMatAux.MaxLength = 31;
            Form.tbMatAuxValid.MaxLength = 31;
            Form.tbCmt1.MaxLength = 31;
            Form.tbCmt2.MaxLength = 31;
            Form.tbCmt3.MaxLength = 31;

            Form.tsGeneral.SelectedTab = Form.tiGeneral; 
            Form.tbMatThk.SP_Unite = Param.Unite;
            Form.tbMatThkValid.SP_Unite = Param.Unite;
            Form.tbPipeOutDiameter.SP_Unite = Param.Unite;
            Form.tbPipeOutDiameterValid.SP_Unite = Param.Unite;


            // Each test-side editor and its Valid counterpart get the same EnumId, so both pick
            // from the same welding enum list; SetEditorItems later loads the items by this id.
            Form.tbNorm.EnumId = 45;
            Form.tbNorm.ShowText = true;
            Form.tbProcess.EnumId = 37;
            Form.tbProcessValid.EnumId = 37;
            Form.tbKind.EnumId = 38;
            Form.tbKindValid.EnumId = 38;
            Form.tbJointType.EnumId = 39;
            Form.tbJointTypeValid.EnumId = 39;
            Form.tbMatGrp.EnumId = 40;
            Form.tbMatGrpValid.EnumId = 40;
            Form.tbMatTyp.EnumId = 41;
            Form.tbMatTypValid.EnumId = 41;
            Form.tbShieldingGas.EnumId = 42;
            Form.tbShieldingGasValid.EnumId = 42;
            Form.tbWeldingPosition.EnumId = 43;
            Form.tbWeldingPositionValid.EnumId = 43;
            Form.tbWeldingDetail.EnumId = 44;
            Form.tbWeldingDetailValid.EnumId = 44;

            AddColumns();

            // The lock's key is only filled in later, by Open for an existing record or by
            // AfterSave for a new one.
            LockStandard = new LockStandard(Name, "WELDER_APPROVAL");
        }
        #endregion

        #region event

        /// <summary>
        /// Stores the whole current selection of a test-side editor in the detail table for the
        /// current approval, under Test mode and the editor's EnumId; the sender must be an
        /// EnumEditor, or the cast throws.
        /// </summary>
        private void CheckKey(object sender, EventArgs e)
        {
            EnumEditor control = (EnumEditor)sender;
            _WelderApprovalDetTable.SetSelectedItems(_WelderApprovalRow.WAPP_ID.ToInt32(), WelderApprovalMode.Test, control.EnumId, control.SelectedItems);       
        }

        /// <summary>
        /// Same as CheckKey, but stores the selection of a validity-side editor under Validity
        /// mode.
        /// </summary>
        private void CheckKeyValid(object sender, EventArgs e)
        {
            EnumEditor control = (EnumEditor)sender;
            _WelderApprovalDetTable.SetSelectedItems(_WelderApprovalRow.WAPP_ID.ToInt32(), WelderApprovalMode.Validity, control.EnumId, control.SelectedItems);       
        }

        /// <summary>
        /// Once an employee is chosen in the first key box, the second key box is switched to query
        /// mode and limited to that employee's approvals.
        /// </summary>
        private void form_KeySelected(object sender, KeySelectedEventArgs e)
        {
            // A key that cannot be read as a number gives -1, and any value of 0 or below leaves
            // the second key box unchanged.
            int empId = Form.ecCle0.ValeurCleInt.ToInt32(-1);

            if (empId > 0)
            {
                Form.ecCle1.ModeRequete = true;
                Form.ecCle1.Requete = WelderApproval_Factory.GetApprovalsByEmpIdQuery(empId);
            }
        }

        /// <summary>
        /// On the Test tab the detail table is filtered to the test-type rows of the current
        /// approval; any other tab removes the filter. Nothing happens before a detail table is
        /// loaded.
        /// </summary>
        void Form_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            if (_WelderApprovalDetTable != null)
            {
                if (Form.tsGeneral.SelectedTab == Form.tiTest)
                {
                    var filter = WelderApprovalDet_Factory.GetTestTypeFilter(_WelderApprovalRow.WAPP_ID.ToInt32());
                    _WelderApprovalDetTable.Filter = filter;
                }
                else
                {
                    _WelderApprovalDetTable.RemoveFilter();
                }
            }
        }

        /// <summary>
        /// Supplies the object for a row added through the renewal grid: it is built on the renewal
        /// table's schema, linked to the current approval's WAPP_ID, added with NewRow(..., false)
        /// and returned as e.NewObject so binding uses it instead of a default object.
        /// </summary>
        private void NewRenewalRow(object sender, AddingNewEventArgs e)
        {
            WelderApprovalRenewal_Row newrenrow = new WelderApprovalRenewal_Row(_WelderApprovalRenewalTable.GetTable());
            newrenrow.WAPP_ID = _WelderApprovalRow.WAPP_ID.ToInt32();
            _WelderApprovalRenewalTable.NewRow(newrenrow, false);
            e.NewObject = newrenrow;
        }

        /// <summary>
        /// A click on a checkbox cell of the renewal grid flips its value at once unless the cell
        /// is read-only; a value that cannot be read as a boolean counts as false, so the first
        /// click sets it to true.
        /// </summary>
        private void Form_DataGridViewClic(object sender, ElnoRa.NormeLinGridViewClicEventArgs e)
        {
            if (e.Type == DataGridViewHitTestType.Cell)
            {
                if (e.CellClic != null)
                {
                    if (Form.dgvRenewals.Columns[e.CellClic.ColumnIndex] is DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn)
                    {
                        bool chk = e.CellClic.Value.ToBoolean(false);
                        if (!e.CellClic.ReadOnly)
                        {
                            e.CellClic.Value = !chk;
                        }
                    }
                }
            }
        }
        #endregion

        #region Methods nested
        /// <summary>
        /// Test-side editors are the direct EnumEditor children of the norm group and of the test
        /// items panel; editors nested deeper inside other containers are not found.
        /// </summary>
        List<EnumEditor> GetAllEditor()
        {
            List<EnumEditor> enumList = new List<EnumEditor>();
            enumList.AddRange(Form.grpNorm.Controls.OfType<EnumEditor>());
            enumList.AddRange(Form.pnlTestItems.Controls.OfType<EnumEditor>());
            return enumList;
        }

        List<EnumEditor> GetAllEditorValid()
        {
            List<EnumEditor> enumList = new List<EnumEditor>();
            enumList.AddRange(Form.pnlValidItems.Controls.OfType<EnumEditor>());
            return enumList;
        }

        /// <summary>
        /// For every editor, loads the welding enum list of its EnumId, sorts it numerically when
        /// HasNumericSort says so for that id, assigns it as the items and hooks the selection
        /// change to CheckKey or CheckKeyValid depending on the side.
        /// </summary>
        void SetEditorItems()
        {
            foreach (var item in GetAllEditor())
            {
                var enumitemList = Enum_Factory.GetWeldingEnum(item.EnumId).AsEnumerable();
                var enumList = new EnumItemCollection(enumitemList.ToList());
                if (NormeLin.Base.EnumTable.EnumExtensions.HasNumericSort((WeldingEnumId)item.EnumId))
                {
                    enumList.NumericSort();
                }
                item.Items = enumList;
                item.SelectionChanged += new EventHandler(CheckKey);

            }

            foreach (var item in GetAllEditorValid())
            {
                var enumitemList = Enum_Factory.GetWeldingEnum(item.EnumId).AsEnumerable();
                var enumList = new EnumItemCollection(enumitemList.ToList());
                if (NormeLin.Base.EnumTable.EnumExtensions.HasNumericSort((WeldingEnumId)item.EnumId))
                {
                    enumList.NumericSort();
                }
                item.Items = enumList;
                item.SelectionChanged += new EventHandler(CheckKeyValid);

            }
        }

        /// <summary>
        /// Pushes the selections stored in the detail table back into the editors. When there is no
        /// detail table or it has no rows, the editors keep whatever they currently show.
        /// </summary>
        void MakeEditorChecked()
        {
            foreach (var item in GetAllEditor())
            {
                if (_WelderApprovalDetTable != null)
                {
                    if (_WelderApprovalDetTable.Count > 0)
                    {
                        item.SelectedItems = _WelderApprovalDetTable.GetSelectedItems(_WelderApprovalRow.WAPP_ID.ToInt32(), WelderApprovalMode.Test, item.EnumId, item.ShowText);
                    }
                }

            }

            foreach (var item in GetAllEditorValid())
            {
                if (_WelderApprovalDetTable != null)
                {
                    if (_WelderApprovalDetTable.Count > 0)
                    {
                        item.SelectedItems = _WelderApprovalDetTable.GetSelectedItems(_WelderApprovalRow.WAPP_ID.ToInt32(), WelderApprovalMode.Validity, item.EnumId, item.ShowText);
                    }
                }
            }

        }
        #endregion

        #region Methodes

        /// <summary>
        /// Builds the renewal grid columns: issue date, expiry date 150 pixels wide, and a visa
        /// number column that upper-cases input and is capped at 31 characters.
        /// </summary>
        private void AddColumns()
        {
            DateTimeInputColumn dtcolumnIssueDate = ElnoRa.SP_DataGridViewColumn.AddDateTimeInputColumn("RENEWAL_DATE", string.Empty, false, false, false, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Auto);
            DateTimeInputColumn dtcolumnExpiryDate = ElnoRa.SP_DataGridViewColumn.AddDateTimeInputColumn("RENEWAL_EXPIRY", string.Empty, false, false, false, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Auto);
            SP_TextBoxDataGridViewColumn textboxcolumnVisaNumb = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("RENEWAL_VISA_NUMB", string.Empty);
            textboxcolumnVisaNumb.CharacterCasing = CharacterCasing.Upper;
            dtcolumnExpiryDate.Width = 150;


            Form.dgvRenewals.Columns.Add(dtcolumnIssueDate);
            Form.dgvRenewals.Columns.Add(dtcolumnExpiryDate);
            Form.dgvRenewals.Columns.Add(textboxcolumnVisaNumb);

            textboxcolumnVisaNumb.MaxLength = 31;
        }


        /// <summary>
        /// The grid's new button turns on edit mode if needed, then moves the current cell to the
        /// last visible row, in the first visible column that is not read-only, so typing starts in
        /// the new row.
        /// </summary>
        private void form_ClickBtnNew(object sender, EventArgs e)
        {
            if (!Form.dgvRenewals.EditGrid)
            {
                Form.dgvRenewals.EditGrid = true;
            }
            DataGridViewCell lastCell = Form.dgvRenewals.Rows[Form.dgvRenewals.Rows.GetLastRow(DataGridViewElementStates.Visible)].Cells[Form.dgvRenewals.Columns.GetFirstColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.ReadOnly).Index];
            Form.dgvRenewals.CurrentCell = lastCell;
        }

        /// <summary>
        /// The detail table can belong to the helper table, which may be the table passed in from
        /// outside, so its filter is removed on close rather than left on it.
        /// </summary>
        protected override void BeforeClose()
        {
            base.BeforeClose();
            if (_WelderApprovalDetTable != null)
            {
                _WelderApprovalDetTable.RemoveFilter();
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Runs only when the base checks did not cancel the save; when renewals changed, the
        /// approval's EXPIRY takes the renewal table's expiry level cast to int.
        /// </summary>
        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            base.BeforeSave(e);

            if (!e.Cancel)
            {
                if (_WelderApprovalRenewalTable != null && _WelderApprovalRenewalTable.PendingChanges)
                {
                    _WelderApprovalRow.EXPIRY = (int)_WelderApprovalRenewalTable.GetExpiryLevel();
                    _ExpiryHasChanged = true;
                }
            }
        }

        /// <summary>
        /// Leaves grid edit mode after a save. New never sets the lock key, so a created record
        /// gets its key here from its WAPP_ID once it has been saved.
        /// </summary>
        protected override void AfterSave()
        {
            if (Form.dgvRenewals.EditGrid)
            {
                Form.dgvRenewals.EditGrid = false;
            }
            if (bEnCreation)
            {
                LockStandard.Key = LockKey.Key(_WelderApprovalRow.WAPP_ID.ToString());
            }
        }

        /// <summary>
        /// Adds a new approval row for the given employee and test number, either to the table
        /// passed in or to the table the factory returns for id -1; empId is converted with
        /// ToInt32.
        /// </summary>
        protected override void New(string empId, string testNumber)
        {
            if (_WelderApprovalTable != null)
            {
                _WelderApprovalTableHelper = _WelderApprovalTable;
            }
            else
            {
                _WelderApprovalTableHelper = WelderApproval_Factory.GetById(-1);
            }

            _WelderApprovalRow = new WelderApproval_Row(_WelderApprovalTableHelper.GetTable());

            _WelderApprovalRow.WAPP_TEST_NUMBER = testNumber;
            _WelderApprovalRow.EMP_ID = empId.ToInt32();
            DisableBtnDelete = false;
            _WelderApprovalTableHelper.NewRow(_WelderApprovalRow);
        }

        /// <summary>
        /// key2 is the approval id and is parsed with Convert.ToInt32, which throws on non-numeric
        /// text; the row comes from the passed-in table by primary key, otherwise from the first
        /// row of the factory result.
        /// </summary>
        protected override void Open(string key1, string key2)
        {
            base.Open(key1, key2);

            if (_WelderApprovalTable != null)
            {
                _WelderApprovalTableHelper = _WelderApprovalTable;
                _WelderApprovalRow = _WelderApprovalTableHelper.FindPrimaryKey(Convert.ToInt32(key2));
            }
            else
            {
                _WelderApprovalTableHelper = WelderApproval_Factory.GetById(Convert.ToInt32(key2));
                _WelderApprovalRow = _WelderApprovalTableHelper.GetFirst();
            }

            LockStandard.Key = LockKey.Key(_WelderApprovalRow.WAPP_ID.ToString());



        }

        /// <summary>
        /// The detail table is taken from the helper table and loaded from the factory only when
        /// the helper has none. NewRenewalRow is unhooked from the previous renewal table before a
        /// new one is loaded, so only the current table raises it. AddDefaultTestTypes runs before
        /// binding, so default test-type rows are shown and saved along with the approval. Without
        /// a renewal table the grid is disabled and nothing renewal-related is registered.
        /// SetEditorItems runs even when there is no helper table.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            if (_WelderApprovalTableHelper != null)
            {
                // Etablissement des sources de données
                _WelderApprovalDetTable = _WelderApprovalTableHelper.WelderApprovalDetTable;
                if (_WelderApprovalDetTable == null)
                {
                    _WelderApprovalDetTable = WelderApprovalDet_Factory.GetByWappId(_WelderApprovalRow.WAPP_ID.ToInt32());
                }

                // The renewal table is loaded for each opened or new approval.
                if (_WelderApprovalRenewalTable != null)
                {
                    _WelderApprovalRenewalTable.AddingNew -= new AddingNewEventHandler(NewRenewalRow);
                }
                _WelderApprovalRenewalTable = WelderApprovalRenewal_Factory.GetByWappId(_WelderApprovalRow.WAPP_ID.ToInt32());

                if (_WelderApprovalRenewalTable != null)
                {
                    _WelderApprovalRenewalTable.AllowNew = true;
                    _WelderApprovalRenewalTable.AddingNew +=new AddingNewEventHandler(NewRenewalRow);
                }
                else
                {
                    Form.dgvRenewals.Enabled = false;
                }

                _WelderApprovalDetTable.AddDefaultTestTypes(_WelderApprovalRow.WAPP_ID.ToInt32());

                Form.bsWelderApprovalDet.DataSource = _WelderApprovalDetTable;
                SpDatabase.Add(_WelderApprovalTableHelper);
                SpDatabase.Add(_WelderApprovalDetTable);
                SpDatabase.AddDependency(_WelderApprovalDetTable, new string[] { "WAPP_ID" }, _WelderApprovalTableHelper, new string[] { "WAPP_ID" }, "WAPP_ID");
                Form.bsWelderApprovalRow.DataSource = _WelderApprovalRow;

                Form.bsWelderApprovalRenewal.DataSource = _WelderApprovalRenewalTable;

                if (_WelderApprovalRenewalTable != null)
                {
                    SpDatabase.Add(_WelderApprovalRenewalTable);
                    // Unlike the detail table, which passes "WAPP_ID" as the last argument, the
                    // renewal dependency passes "RENEWAL_EXPIRY".
                    SpDatabase.AddDependency(_WelderApprovalRenewalTable,new string[]{"WAPP_ID"},_WelderApprovalTableHelper,new string[]{"WAPP_ID"},"RENEWAL_EXPIRY");
                }

            }
            SetEditorItems();
        }

        /// <summary>
        /// Narrows the detail table to this approval's rows before removing the approval row and
        /// calling Delete(false) on the detail table.
        /// </summary>
        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            int id = _WelderApprovalRow.WAPP_ID.ToInt32();
            _WelderApprovalDetTable.Filter = "WAPP_ID=" + id.ToString();
            _WelderApprovalTableHelper.Remove(_WelderApprovalRow);
            _WelderApprovalDetTable.Delete(false);
        }

        /// <summary>
        /// Each time the form is shown it returns to the general tab and focuses the test number;
        /// for a write-locked record, editing, adding and deleting renewal rows are all turned off.
        /// </summary>
        protected override void FormVisible() 
        {
            Form.tsGeneral.SelectedTab = Form.tiGeneral;
            form.tbTestNumber.Select();
            form.tbTestNumber.Focus();
            if (Verrou == Verrou.BloqueEnEcriture)
            {
                Form.dgvRenewals.AllowUserToChangeEditGrid = false;
                Form.dgvRenewals.AllowUserToAddRows = false;
                Form.dgvRenewals.AllowUserToDeleteRows = false;
            }
        }

        /// <summary>
        /// Undoes an unsaved creation: the new row leaves the helper table, detail changes are
        /// rejected, including the default test types added in AfterOpenAndNew, and the current row
        /// is cleared.
        /// </summary>
        protected override void AfterCancelNew()
        {
            if (_WelderApprovalTableHelper != null)
            {
                if (_WelderApprovalRow != null)
                {
                    _WelderApprovalTableHelper.Remove(_WelderApprovalRow);
                    if (_WelderApprovalDetTable != null)
                    {
                        _WelderApprovalDetTable.RejectChanges();
                    }

                }
            }
            _WelderApprovalRow = null;

        }

        /// <summary>
        /// A detached row was never kept in the table, so the form rebinds to the helper table's
        /// first row; the editors are then resynced from the detail table in every case.
        /// </summary>
        protected override void Cancel()
        {
            if (_WelderApprovalRow.State == DataRowState.Detached)
            {
                _WelderApprovalRow = _WelderApprovalTableHelper.GetFirst();
                this.form.bsWelderApprovalRow.DataSource = _WelderApprovalRow;
            }
            MakeEditorChecked();
        }

        /// <summary>
        /// Each handler hooked here is removed in UnhandleEvents; the renewal table's AddingNew
        /// handler is hooked separately in AfterOpenAndNew.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.dgvRenewals.ClickBtnNew += new BtnNewClickEventHandler(form_ClickBtnNew);
            Form.ecCle0.KeySelected += new DBSearchTextBox.KeySelectedEventHandler(form_KeySelected);
            Form.tsGeneral.SelectedTabChanged += new TabStrip.SelectedTabChangedEventHandler(Form_SelectedTabChanged);
            Form.dgvRenewals.DataGridViewClic += new NormeLinGridViewClicEventHandler(Form_DataGridViewClic);

        }

        /// <summary>
        /// Also removes NewRenewalRow from the current renewal table, which HandleEvents does not
        /// hook itself.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            if (_WelderApprovalRenewalTable != null)
            {
                _WelderApprovalRenewalTable.AddingNew -= new AddingNewEventHandler(NewRenewalRow);
            }
            Form.dgvRenewals.ClickBtnNew -= new BtnNewClickEventHandler(form_ClickBtnNew);            
            Form.ecCle0.KeySelected -= new DBSearchTextBox.KeySelectedEventHandler(form_KeySelected);
            Form.tsGeneral.SelectedTabChanged -= new TabStrip.SelectedTabChangedEventHandler(Form_SelectedTabChanged);
            Form.dgvRenewals.DataGridViewClic -= new NormeLinGridViewClicEventHandler(Form_DataGridViewClic);
        }
        #endregion
    }
}
