/*
 * Drives the welder approval window, with a tree of employees beside a grid of approvals bound
 * through bsWelderApproval. On open or new, ResyncAllTable reloads the approval and employee
 * tables, registers them in SpDatabase, rebuilds the tree and starts late loading of expiry data;
 * LoadColumns then builds the grid columns. A click on an employee node filters the grid by
 * EMP_ID, and double clicks open the employee form or the approval-detail form modally;
 * OnOpenFormShown and OnOpenFormClosed pass keys into those forms and resync afterwards.
 * BeforeSave and AfterSave share a list of deleted WAPP_IDs so that detail and renewal rows are
 * purged in the database and in memory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevComponents.AdvTree;

using NormeLin.Base.Company;
using ElnoRa.Graphics;
using NormeLin.Base.Employee;
using ElnoRa.Data.Alridex.Employee;
using ValvoNia.Base;
using NormeLin.Base.EnumTable;
using NormeLin.Plm.WelderApproval;
using NormeLin.Plm.WelderApprovalDet;
using NormeLin.Plm.WelderApprovalRenewal;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using Jalvavel.Forms;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Lock;

namespace Jalvavel.Forms.Plm.Welder
{
    /// <summary>
    /// The fields below are shared state between the form hooks and the event handlers, so the
    /// order in which those hooks run matters.
    /// </summary>
    public sealed class FormWelderManagementManager : Jalvavel.Forms.Data.FormStandardManager<FormWelderManagement>
    {
        #region Fields

        /// <summary>
        /// Grid column showing the owning employee's name, looked up in empTable; it is only
        /// created by LoadColumns, so it is null during the first ResyncAllTable.
        /// </summary>
        private DbSearchTextBoxColumn dbscDbSearchNom;
        /// <summary>
        /// Replaced on every ResyncAllTable; its ListChanged handler is detached from the old
        /// instance before the new one is subscribed.
        /// </summary>
        private WelderApproval_Table welderApprovalTable;
        /// <summary>
        /// Holds only the current company, or every company of the current user when the company is
        /// multi; it is loaded here and not read again in this class.
        /// </summary>
        private NormeLin.Base.Company.Company_Table companyTable;
        /// <summary>
        /// Employees with their approval info: the source of the tree nodes, of the name column
        /// lookup, and of the table handed to the employee form.
        /// </summary>
        private NormeLin.Base.Employee.Employee_Table empTable;
        /// <summary>
        /// Rights entry for the employee form, null when the current user has none; a null value
        /// disables the open button and makes onOpenEmployee do nothing.
        /// </summary>
        private Function function;
        /// <summary>
        /// Key handed to the employee form in OnOpenFormShown; set by onOpenEmployee and reset to
        /// null whenever any opened form closes.
        /// </summary>
        private Element elementRedirection;
        /// <summary>
        /// Approval chosen by a grid double click, or null for a new approval; it decides whether
        /// the approval form also receives the test number and WappId.
        /// </summary>
        private WelderApproval_Row currentWelderApproval;
        /// <summary>
        /// Node whose approval count was raised for the last added row, kept so the count can be
        /// lowered again if that row is detached before saving.
        /// </summary>
        private EmployeeNode empNode;
        /// <summary>
        /// Handoff from BeforeSave to AfterSave; null whenever there is nothing to purge.
        /// </summary>
        private List<int> lWappIdDetToDelete;

        /// <summary>
        /// Loads the expiry data in waves after the tables are bound; disposed in BeforeClose.
        /// </summary>
        private LateLoadingManager latelLoadingManager;

        #endregion

        #region Constructors
        /// <summary>
        /// Runs before HandleEvents, so every object that is subscribed to there, including the
        /// late loading manager, must exist by the end of this constructor.
        /// </summary>
        public FormWelderManagementManager()
        {
            // Returns null when the user has no access to the employee form, and the open button
            // is disabled accordingly.
            function = CurrentUser.GetFunctionByType(typeof(Jalvavel.Forms.Plm.FormEmployeeManager));
            base.Form.btnEmployeeListOpenEmployee.Enabled = this.function != null;

            //Supprimer les affectations automatique de tree view au datagrid view
            base.Form.tvEmployee.SelectedNode = null;
            base.Form.tvEmployee.AllowDrop = false;

            Enum_Factory.ClearCache();

            // Links the approval grid to its context menu bar under a fixed menu name.
            this.Form.dgvApprovals.SP_ContextMenuBar = this.Form.cmbApproval;
            this.Form.dgvApprovals.SP_ContextMenuName = "cmb_Approvals";

            base.LockStandard = new LockStandard(this.Name, "mer");


            // Created here rather than in ResyncAllTable so a single instance serves every resync
            // and event subscription.
            latelLoadingManager = new LateLoadingManager(Form, false);
        }

        #endregion


        #region SpFormManager

        /// <summary>
        /// Runs after the base save has executed the delete commands queued in BeforeSave.
        /// </summary>
        protected override void AfterSave()
        {
            base.AfterSave();

            // Removes the same detail rows from the in-memory detail table so it matches the
            // database, then drops the list so the next save cannot repeat the purge.
            if (lWappIdDetToDelete != null && lWappIdDetToDelete.Count > 0)
            {
                if (welderApprovalTable != null)
                {
                    if (welderApprovalTable.WelderApprovalDetTable != null)
                    {
                        welderApprovalTable.WelderApprovalDetTable.RemoveByWappIds(lWappIdDetToDelete);
                    }
                }

                lWappIdDetToDelete = null;
            }   
        }
        
        
        /// <summary>
        /// Collects the ids of approval rows deleted in the grid and queues database deletes for
        /// their detail and renewal rows.
        /// </summary>
        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            base.BeforeSave(e);




            // Both command lists are emptied on every save so commands queued by an earlier save
            // are not run again; the after-last list is only cleared here, never filled.
            SpDatabase.dbcExecAfterLastTable.Clear();

            SpDatabase.dbcExecBeforeFirstTable.Clear();

            //Gestion du lite délétion
            DataRow[] dataRowsWappIdsToDelete = this.welderApprovalTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);

            // With no deleted rows the list keeps whatever AfterSave left, which is null.
            if (dataRowsWappIdsToDelete.Length > 0)
            {
                lWappIdDetToDelete = new List<int>();
                
                for (int i = 0; i < dataRowsWappIdsToDelete.Length; i++)
                {
                    // The Original version is read because ADO.NET does not allow reading current
                    // values of a Deleted row.
                    int wappId = dataRowsWappIdsToDelete[i][WelderApproval_Row._.WAPP_ID, DataRowVersion.Original].ToInt32();
                    this.lWappIdDetToDelete.Add(wappId);
                }

                //suppression des dets en rapport avec le wappid
                SpDatabase.dbcExecBeforeFirstTable.Add(NormeLin.Plm.WelderApprovalDet.WelderApprovalDet_Factory.GetCommandDeleteByWappIds(this.lWappIdDetToDelete));
                // Both commands sit in the list executed before the first table update, so these
                // rows keyed by WAPP_ID go before the approval rows are saved.
                SpDatabase.dbcExecBeforeFirstTable.Add(NormeLin.Plm.WelderApprovalRenewal.WelderApprovalRenewal_Factory.GetCommandDeleteByWappIds(this.lWappIdDetToDelete));


            }
        }


        /// <summary>
        /// Order matters: ResyncAllTable must create empTable before LoadColumns builds the name
        /// column that looks up employees in it.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            this.ResyncAllTable(true);

            this.LoadColumns();

            //Bouer le lien vers le manager
            this.Form.dgvApprovals.Function = this.Function;
        }


        /// <summary>
        /// Hides the dock tabs, then applies button and rights restrictions after the base has
        /// shown the form.
        /// </summary>
        protected override void FormVisible()
        {
            //Afficher directement la fenetre
            if (base.GetBarManager().FillDockSite != null)
            {
                foreach (Control ctrl in base.GetBarManager().FillDockSite.Controls)
                {
                    DevComponents.DotNetBar.Bar bar = ctrl as DevComponents.DotNetBar.Bar;

                    if (bar != null)
                    {
                        // The property change is passed through InvokeMethod instead of being set
                        // directly on the bar.
                        base.InvokeMethod(new MethodInvoker(delegate()
                           {
                               bar.AlwaysDisplayDockTab = false;
                           }));

                    }
                }
            }


            // The code after this call overrides what the base sets: no delete, no new, focus and
            // selection on the root of the employee tree, and in the unlocked state no grid edits
            // and no create, modify or delete rights.
            base.FormVisible();

            //Désactiver le bouton supprimer
            base.DisableBtnDelete = true;

            //empecher l'ajout de nouveau de l'objet
            base.DisableBtnNew = true;

            //Activer le focus sur le bar des employés
            ((ContainerControl)base.Form).ActiveControl = base.Form.tvEmployee;

            //Sélectionner le noeud par défaut
            this.Form.tvEmployee.SelectedNode = base.Form.SpNode;

            //Entrer ou sortir du mod déverrouiller
            if (base.Verrou == ValvoNia.Base.Enums.Verrou.Deverrouiller)
            {
                //empecher l'utilisateur d'ajout manuelle
                base.Form.dgvApprovals.AllowUserToAddRows = false; 

                //Empecher l'ajout manuel dans la grille
                base.Form.dgvApprovals.AllowUserToChangeEditGrid = false;

                //empecher l'utilisateur de supprimer manuelle
                base.Form.dgvApprovals.AllowUserToDeleteRows = false;

                //Empecher la création
                base.bDroitCreation = false;

                //Empecher la modification
                base.bDroitModification = false;

                //Empecher la suppression
                base.bDroitSuppression = false;
            }
        }

        /// <summary>
        /// Sets up a form just opened from here, according to its type.
        /// </summary>
        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ElnoRa.ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);

            if (managedForm != null)
            {
                //Dans les deux cas
                managedForm.GetUserControl().Focus();

                // The employee form gets no modify or delete rights and shares empTable; without a
                // redirection it opens with no key, which is the create path of onOpenEmployee.
                if (managedForm is FormEmployeeManager)
                {
                    FormEmployeeManager empManager = (FormEmployeeManager)managedForm;

                    empManager.EmpWsTable = null;

                    //Gestion droit - pour l'instant mise à faux
                    empManager.bDroitModification = false;
                    empManager.bDroitSuppression = false; 
                    //Fin - Gestion droit

                    empManager.EmployeeTableEnter = this.empTable;
                    empManager.FermetureSurAutreSaisie = true;

                    if (this.elementRedirection != null)
                    {
                        empManager.SetCle0(this.elementRedirection.Name, this.elementRedirection.ID, false);
                    }
                }
                else if (managedForm is Jalvavel.Forms.Plm.Welder.FormWelderApprovalManager)
                {
                    // These defaults are passed on when neither a selected employee node nor a
                    // current approval gives an employee, for example the root node with a new
                    // approval.
                    int empId = -1;
                    String employeeNumber = "";

                    FormWelderApprovalManager wappManager = (FormWelderApprovalManager)managedForm;

                    // The as-cast yields null when the root node is selected, which falls through
                    // to the current approval.
                    ElnoRa.Data.Alridex.Employee.EmployeeNode selectedEmpNode = this.Form.tvEmployee.SelectedNode as ElnoRa.Data.Alridex.Employee.EmployeeNode;

                    if (selectedEmpNode != null)
                    {
                        empId = selectedEmpNode.Row.EMP_ID.ToInt32();
                        employeeNumber = selectedEmpNode.Row.EMP_REG_NUM.ToString();
                    }
                    else if (this.currentWelderApproval != null)
                    {
                        //On constater dans se cas que le soudeur n'est pas affiché en haut à gauche, car il a été déplacé en propriété
                        //Il faut donc aller chercher sont empId et son trigramme
                        empId = this.currentWelderApproval.EMP_ID.ToInt32();
                        // The register number is looked up in empTable from the approval's EMP_ID.
                        employeeNumber = this.empTable.FindPrimaryKey(empId).EMP_REG_NUM.ToString();
                    }


                    // Called every time, even with the -1 and empty defaults.
                    wappManager.SetCle0(employeeNumber, empId);
                    
                    //Assigner l'id et le no à la fenetre des tests
                    if (this.currentWelderApproval != null)
                    {
                        if (Variables.IsModeDebugTech)
                        {
                            // In technical debug mode the WappId is shown in the opened form's
                            // title.
                            formManager.SetTitleExtension("(WappId: " + this.currentWelderApproval.WAPP_ID.ToString() + ")");
                        }
                        

                        // Only an existing approval passes its test number and id; for a new
                        // approval only the employee key is set.
                        wappManager.SetCle1(this.currentWelderApproval.WAPP_TEST_NUMBER.ToString(), this.currentWelderApproval.WAPP_ID.ToInt32());
                    }
                }
            }
        }

       
        /// <summary>
        /// Resets the redirection and the binding suspension left by the opened form.
        /// </summary>
        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ElnoRa.ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);

            //Mettre la redirection à null
            this.elementRedirection = null;

            // Both tables are reloaded only when the approval form reports a changed expiry.
            if (managedForm  is Jalvavel.Forms.Plm.Welder.FormWelderApprovalManager)
            {
                Jalvavel.Forms.Plm.Welder.FormWelderApprovalManager welderApproval = (Jalvavel.Forms.Plm.Welder.FormWelderApprovalManager)managedForm;

                if (this.currentWelderApproval != null)
                {
                    //On ne force pas le lll dans ce cas, le BindingManger le forcera à sa sortie et que l'utilsateur sauvegardera
                    if (welderApproval.ExpiryHasChanged)
                    {
                        this.ResyncAllTable(true); 
                    }
                }
            }

            // The flag is set in openApprovalDet just before the approval form opens.
            if (SuspendBindingNormeLinBase)
            {
                //Attention si changement a été apporté
                if (this.empTable.IsUpdate(false))
                {
                    this.empTable.AcceptChanges(); //Certains événements mettent l'employee en état déconnecté, on met à jour le tag de l'employee dans la grille
                }

                // Cleared after the employee table is accepted, so the base resumes binding with
                // no pending employee changes.
                base.SuspendBindingNormeLinBase = false;
            }
        }


        /// <summary>
        /// Each subscription here has a matching removal in UnhandleEvents; keep the two lists in
        /// step when adding handlers.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.dgvApprovals.CellDoubleClick += this.onDgvApprovalsCellDoubleClick;

            this.Form.dgvApprovals.ClickBtnNew += this.onDgvApprovalsClickBtnNew;

            this.Form.btnEmployeeListOpenEmployee.Click += this.onBtnEmployeeListOpenEmployee;

            //dgvApprovals
            this.Form.btnRefresh.Click += this.onRefreshApprovals;

            this.Form.tvEmployee.NodeClick += this.onTvEmployeeNodeClick;

            this.Form.tvEmployee.NodeDoubleClick += this.onTvEmployeeNodeDoubleClick;

            this.latelLoadingManager.DataRequired += this.latelLoadingManager_DataRequired;

            this.latelLoadingManager.EndLoad += this.latelLoadingManager_EndLoad;
        }


        /// <summary>
        /// Mirror of HandleEvents, removing exactly the same handlers.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.dgvApprovals.CellDoubleClick -= this.onDgvApprovalsCellDoubleClick;

            this.Form.dgvApprovals.ClickBtnNew -= this.onDgvApprovalsClickBtnNew;

            this.Form.btnEmployeeListOpenEmployee.Click -= this.onBtnEmployeeListOpenEmployee;

            //dgvApprovals
            this.Form.btnRefresh.Click -= this.onRefreshApprovals;

            this.Form.tvEmployee.NodeClick -= this.onTvEmployeeNodeClick;

            this.Form.tvEmployee.NodeDoubleClick -= this.onTvEmployeeNodeDoubleClick;

            this.latelLoadingManager.DataRequired -= this.latelLoadingManager_DataRequired;

            this.latelLoadingManager.EndLoad -= this.latelLoadingManager_EndLoad;
        }

        /// <summary>
        /// The late loading manager is disposed before the base close runs.
        /// </summary>
        protected override void BeforeClose()
        {
            if (this.latelLoadingManager != null)
            {
                this.latelLoadingManager.Dispose();
            }

            base.BeforeClose();
        }

        #endregion SpFormManager

        #region Methods

        /// <summary>
        /// Ajouter les colonnes des approvals
        /// </summary>
        private void LoadColumns()
        {
            //Statut
            ElnoRa.SP_ImageColumn column0 = ElnoRa.SP_DataGridViewColumn.AddImageColumn("WAPP_STATUS", ElnoRa.SP_ImageColumnType.WelderApproval, true, ValvoNia.Base.Traduction.TradWord("Status"));
            // The first columns are frozen so status, name, id and test number stay visible when
            // the grid is scrolled sideways.
            column0.Frozen = true;
            this.Form.dgvApprovals.Columns.Add(column0);

            //Belonging Employee Name
            dbscDbSearchNom = SP_DataGridViewColumn.AddDbSearchTextBoxColumn("Belonging_EMP_NAME",
                                                                                ElnoRa.Data.Alridex.Welder.SP_DbWelderColumnName.EMP_NAME,
                                                                                ElnoRa.Data.Alridex.Welder.SP_DbWelderColumnName.EMP_LAST_NAME,
                                                                                 this.empTable);

            // The header comes from the translated last-name key, while the column itself is fed
            // from the name and last-name fields of empTable.
            this.dbscDbSearchNom.Frozen = true;
            this.dbscDbSearchNom.HeaderText = ValvoNia.Base.Traduction.TradWord(ElnoRa.Data.Alridex.Welder.SP_DbWelderColumnName.EMP_LAST_NAME);
            this.Form.dgvApprovals.Columns.Add(this.dbscDbSearchNom);

            //relation
            DataGridViewColumn column1 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("WAPP_ID", "Int", true);
            // The WAPP_ID column is also made the grid's search column at the end of this method.
            column1.Frozen = true;
            this.Form.dgvApprovals.Columns.Add(column1);

            //no.
            DataGridViewColumn column2 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("WAPP_TEST_NUMBER", ElnoRa.Data.SP_DataGridViewColumn.STRINGS_FWNAME, true);
            column2.Frozen = true;
            // Headers are translated from column-name constants so they follow the user's
            // language.
            column2.HeaderText = ValvoNia.Base.Traduction.TradWord(ElnoRa.Data.Alridex.Welder.SP_DbWelderColumnName.WAPP_TEST_NUMBER);
            this.Form.dgvApprovals.Columns.Add(column2);

            //Belonging Employee Reference
            DataGridViewColumn column3 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Belonging_EMP_REG_NUM", ElnoRa.Data.SP_DataGridViewColumn.STRINGS_FWNAME, true);
            column3.HeaderText = ValvoNia.Base.Traduction.TradWord(ElnoRa.Data.Alridex.Welder.SP_DbWelderColumnName.EMP_REG_NUM);
            this.Form.dgvApprovals.Columns.Add(column3);

            //Belonging Employee First Name
            DataGridViewColumn column4 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Belonging_EMP_FIRST_NAME", ElnoRa.Data.SP_DataGridViewColumn.STRINGS_FWNAME, true);
            column4.HeaderText = ValvoNia.Base.Traduction.TradWord(ElnoRa.Data.Alridex.Welder.SP_DbWelderColumnName.EMP_FIRST_NAME);
            this.Form.dgvApprovals.Columns.Add(column4);

            //Comment
            DataGridViewColumn column6 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("WAPP_COMMENT", ElnoRa.Data.SP_DataGridViewColumn.STRINGS_FWNAME, true);
            column6.HeaderText = ValvoNia.Base.Traduction.TradWord(ElnoRa.Data.Alridex.Welder.SP_DbWelderColumnName.WAPP_COMMENT);
            this.Form.dgvApprovals.Columns.Add(column6);

            //REL_SHORT_REFERENCE
            DataGridViewColumn column9 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("REL_SHORT_REFERENCE", ElnoRa.Data.SP_DataGridViewColumn.STRINGS_FWNAME, true);
            column9.HeaderText = ValvoNia.Base.Traduction.TradWord(ElnoRa.Data.Alridex.Welder.SP_DbWelderColumnName.REL_SHORT_REFERENCE);
            this.Form.dgvApprovals.Columns.Add(column9);

            //REL_REFERENCE_NUMBER
            DataGridViewColumn column10 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("REL_REFERENCE_NUMBER", ElnoRa.Data.SP_DataGridViewColumn.STRINGS_FWNAME, true);
            column10.HeaderText = ValvoNia.Base.Traduction.TradWord(ElnoRa.Data.Alridex.Welder.SP_DbWelderColumnName.REL_REFERENCE_NUMBER);
            this.Form.dgvApprovals.Columns.Add(column10);

            //REL_TITLE
            DataGridViewColumn column11 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("REL_TITLE", ElnoRa.Data.SP_DataGridViewColumn.STRINGS_FWNAME, true);
            column11.HeaderText = ValvoNia.Base.Traduction.TradWord(ElnoRa.Data.Alridex.Welder.SP_DbWelderColumnName.REL_TITLE);
            this.Form.dgvApprovals.Columns.Add(column11);

            //Test Date
            ElnoRa.SPTextBoxMesureColumn column5 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("WAPP_TEST_DATE", "Int");
            // The three measurement columns share the same settings: zero values are shown, the
            // unit comes from Param.Unite as a Distance, and the unit text is displayed.
            column5.VideSiZero = false;
            column5.Unite = Param.Unite;
            column5.Type = ValvoNia.Base.Enums.MeasurementType.Distance;
            column5.AffichageUnite = true;
            // Measurement columns are set read-only explicitly, while the text columns pass true
            // at creation.
            column5.ReadOnly = true;
            this.Form.dgvApprovals.Columns.Add(column5);

            //REL_ALLOW_BASE_NOM_THICK
            ElnoRa.SPTextBoxMesureColumn column15 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("REL_ALLOW_BASE_NOM_THICK", "Int");
            column15.VideSiZero = false;
            column15.Unite = Param.Unite;
            column15.Type = ValvoNia.Base.Enums.MeasurementType.Distance;
            column15.AffichageUnite = true;
            column15.ReadOnly = true;
            this.Form.dgvApprovals.Columns.Add(column15);

            //REL_ALLOW_BASE_NOM_DIAM
            ElnoRa.SPTextBoxMesureColumn column16 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("REL_ALLOW_BASE_NOM_DIAM", "Int");
            column16.VideSiZero = false;
            column16.Unite = Param.Unite;
            column16.Type = ValvoNia.Base.Enums.MeasurementType.Distance;
            column16.AffichageUnite = true;
            column16.ReadOnly = true;
            this.Form.dgvApprovals.Columns.Add(column16);

            //ACM Code
            DataGridViewColumn column18 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ACM_FIRST_CODE", ElnoRa.Data.SP_DataGridViewColumn.STRINGS_FWNAME, true);
            // These two headers are translated from literal text rather than from column-name
            // constants.
            column18.HeaderText = ValvoNia.Base.Traduction.TradWord("ACM Code");
            this.Form.dgvApprovals.Columns.Add(column18);

            //ACM Code Description
            DataGridViewColumn column19 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ACM_DESCRIPTION", ElnoRa.Data.SP_DataGridViewColumn.STRINGS_FWNAME, true);
            column19.HeaderText = ValvoNia.Base.Traduction.TradWord("ACM Code Description");
            this.Form.dgvApprovals.Columns.Add(column19);

            //Ajouter colonne de recherche
            this.Form.dgvApprovals.SetColumnRecherche(column1);
        }
           
        /// <summary>
        /// The flag chooses whether the employee table and tree are rebuilt as well; every call
        /// shown here passes true.
        /// </summary>
        private void ResyncAllTable(bool employee)
        {
            if (this.welderApprovalTable != null)
            {
                // The old table stops raising ListChanged into this manager and leaves SpDatabase
                // before it is replaced, so stale rows are neither saved nor counted.
                if (SpDatabase.Contains(this.welderApprovalTable) == true)
                {
                    ((BindingList<WelderApproval_Row>)this.welderApprovalTable).ListChanged -= this.welderApprovalTable_ListChanged;
                    SpDatabase.Remove(this.welderApprovalTable);
                }
            }


            if (this.empTable != null)
            {
                if (SpDatabase.Contains(this.empTable) == true)
                {
                    SpDatabase.Remove(this.empTable);
                }
            }


            this.welderApprovalTable = WelderApproval_Factory.GetByCpyId(-1);  
            // The detail table is attached so AfterSave can later remove purged detail rows from
            // it.
            this.welderApprovalTable.WelderApprovalDetTable = WelderApprovalDet_Factory.GetAllWithTrad();

            ((BindingList<WelderApproval_Row>)this.welderApprovalTable).ListChanged += this.welderApprovalTable_ListChanged;
           
            // Rebinding the binding source to the new instance is what refreshes the grid.
            this.Form.bsWelderApproval.DataSource = this.welderApprovalTable;

            // Registered so the base save includes the approval table.
            this.SpDatabase.Add(this.welderApprovalTable); 

            // Row adding is re-enabled here; FormVisible turns it off again in the unlocked state.
            this.Form.dgvApprovals.AllowUserToAddRows = true;

            //Functionnal tree views
            if (!CurrentCompany.Multi)
            {
                companyTable = Company_Factory.GetById(CurrentCompany.ID);
            }
            else
            {
                companyTable = Company_Factory.GetAllCompanyForCurrentUser();
            }


            // When the flag is false, empTable remains the previous instance and is still passed
            // to late loading below.
            if (employee == true)
            {
                this.empTable = Employee_Factory.GetAllWithWappInfo();

                // On the first call the column does not exist yet, because LoadColumns runs after
                // this method.
                if (dbscDbSearchNom != null)
                {
                    this.dbscDbSearchNom.SPTable = this.empTable;
                }
                
                SpDatabase.Add(this.empTable);

                // The tree is rebuilt from the new table, so nodes from the old table are
                // disposed.
                this.RefreshEmployeeTreeView();
            }

            //Optimisation mémoire, demande d'affichage par vagues
            latelLoadingManager.StartLoading(empTable);
            // Both tables are handed to late loading, which fills the expiry data through
            // latelLoadingManager_DataRequired.
            latelLoadingManager.StartLoading(welderApprovalTable);
        }
        

        /// <summary>
        /// The detail form opens only when a row is current, the save button is disabled (nothing
        /// pending) and the grid is not in edit mode.
        /// </summary>
        private void evaluateGrid()
        {
            if (this.Form.dgvApprovals.CurrentRow != null)
            {
                if (this.Form.tsBtnSave.Enabled == false) //Espèce de sécurité
                {
                    if (this.Form.dgvApprovals.EditGrid == false)
                    {
                        // The as-cast gives null if the bound item is not an approval row.
                        this.onSetCurrentApproval(this.Form.dgvApprovals.CurrentRow.DataBoundItem as WelderApproval_Row);
                        this.openApprovalDet();
                    }
                }
            } 
        }


        /// <summary>
        /// Pending changes, shown by an enabled cancel button, are pushed to ForceUserToSave; the
        /// button is checked again so the form opens only once the changes are resolved.
        /// </summary>
        private void openApprovalDet()
        {
            if (this.Form.tsBtnCancel.Enabled == true)
            {
                this.ForceUserToSave();
            } 


            if (this.Form.tsBtnCancel.Enabled == false)
            {
                // Reset in OnOpenFormClosed after the modal form closes.
                base.SuspendBindingNormeLinBase = true;

                Jalvavel.Forms.Plm.Welder.FormWelderApprovalManager manager = new Jalvavel.Forms.Plm.Welder.FormWelderApprovalManager();
                
                if (this.Form.dgvApprovals.Function != null)
                {
                    manager.SetDroits(this.Form.dgvApprovals.Function);
                }                

                // The detail form shares this manager's approval table instead of loading its own.
                manager.WelderApprovalTableEnter = welderApprovalTable;

                manager.FermetureSurAutreSaisie = true;
                this.OpenModalManagedForm(manager, false);
            }
        } // End - openApprovalDet


        /// <summary>
        /// Rebinds the grid when the row belongs to another table instance than the one now bound.
        /// </summary>
        private void onSetCurrentApproval(WelderApproval_Row row)
        {
            if (row != null)
            {
                if (row.Table != this.Form.bsWelderApproval.DataSource)
                {
                    this.Form.bsWelderApproval.DataSource = row.Table;
                }
            }
            
            if (this.currentWelderApproval != row) //Optimisation 
            {
                this.currentWelderApproval = row;
            }
        }


        /// <summary>
        /// Opens the employee form on the node's employee, or empty for creation when no node is
        /// given and the user holds the creation right.
        /// </summary>
        private void onOpenEmployee(EmployeeNode node)
        {
            if (this.function != null)
            {
                if (node != null)
                {
                    // The key uses the trimmed register number and the id, defaulting to -1.
                    this.elementRedirection = new ValvoNia.Base.Element(node.Row.EMP_REG_NUM.ToString().Trim()
                                                                         ,node.Row.EMP_ID.ToInt32(-1)
                                                                         ); 


                    this.OpenModalFunction(this.function, true);
                }
                else
                {
                    if (this.function.bCreation == true)
                    {
                        // A null redirection makes OnOpenFormShown skip SetCle0, so the form opens
                        // empty.
                        this.elementRedirection = null; //Sera ouvert sans valeurs par défaut mais avec le numéro
                        this.OpenModalFunction(this.function, true);
                    }
                }
            }
        }



        /// <summary>
        /// Old nodes are disposed before the collection is cleared, then one node is added for each
        /// employee row.
        /// </summary>
        private void RefreshEmployeeTreeView()
        {
            //Nettoyer les noeuds
            foreach (DevComponents.AdvTree.Node node in this.Form.SpNode.Nodes)
            {
                node.Dispose();
            }

            this.Form.SpNode.Nodes.Clear();


            //Ajouter noeud par noeud
            foreach (Employee_Row employeeRow in this.empTable)
            {
                // Every node shares the employee context menu.
                ElnoRa.Data.Alridex.Employee.EmployeeNode node = new ElnoRa.Data.Alridex.Employee.EmployeeNode(employeeRow, null, this.Form.cmEmployeeListEmployeeNode, false, true);

                this.Form.SpNode.Nodes.Add(node);
            }

            // Selecting the root leaves the grid unfiltered, matching the root branch of
            // onTvEmployeeNodeClick.
            this.Form.tvEmployee.SelectedNode = this.Form.SpNode;

        } //End - RefreshEmployeeTreeView


        #region RefreshExpiryEmployeeNode
       
        /// <summary>
        /// Recomputes each node's image, for example after a list reset or a late load.
        /// </summary>
        private void refreshExpiryEmployeeNode()
        {
            foreach (ElnoRa.Data.Alridex.Employee.EmployeeNode n in this.Form.SpNode.Nodes)
            {
                n.UpdateImage();
            }
        } //End - refreshExpiryEmployeeNode

        #endregion RefreshExpiryEmployeeNode

        #region ActivateFilter

        private void RemoveFilter()
        {
            if (this.welderApprovalTable != null)
            {
                this.welderApprovalTable.RemoveFilter();
            }
        }


        /// <summary>
        /// The selected node is cast directly; only the node-click handler calls this, and it does
        /// so only after checking the node is an EmployeeNode.
        /// </summary>
        private void ExecuteFilter()
        {
            if (welderApprovalTable != null)
            {
                // The filter is built from a format string in WelderApproval_Row filled with the
                // selected employee's EMP_ID.
                this.welderApprovalTable.Filter = string.Format(NormeLin.Plm.WelderApproval.WelderApproval_Row.SQL_FILTER_EMP_ID_CWNAME, ((EmployeeNode)this.Form.tvEmployee.SelectedNode).Row.EMP_ID.ToInt32());
            }
        }
        #endregion ActivateFilter

        #endregion



        /// <summary>
        /// A null node, such as the root, leads to the create path in onOpenEmployee.
        /// </summary>
        private void onBtnEmployeeListOpenEmployee(object o, EventArgs e)
        {
            this.onOpenEmployee(this.Form.tvEmployee.SelectedNode as EmployeeNode);
        }

        private void onRefreshApprovals(object o, EventArgs e)
        {
            // Reloading is refused while there are unsaved changes, since ResyncAllTable replaces
            // both tables.
            if (this.Form.tsBtnSave.Enabled == false) //Attention bug divers
            {
                this.ResyncAllTable(true);
            }
        }

        /// <summary>
        /// Only left double clicks on employee nodes open the employee form.
        /// </summary>
        private void onTvEmployeeNodeDoubleClick(object o, TreeNodeMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (e.Node is EmployeeNode)
                {
                    this.onOpenEmployee(e.Node as EmployeeNode);
                }
            }
        }

        private void onTvEmployeeNodeClick(object o, TreeNodeMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // While filtered to one employee the name column is hidden; with the root selected
                // it is shown again and the filter removed.
                if (e.Node is EmployeeNode)
                {
                    ((DataGridViewColumn)this.dbscDbSearchNom).Visible = false;

                    this.ExecuteFilter();
                }
                else
                {
                    ((DataGridViewColumn)this.dbscDbSearchNom).Visible = true;

                    this.RemoveFilter();
                }
            }
        }

        /// <summary>
        /// Opening is decided in evaluateGrid, not here.
        /// </summary>
        private void onDgvApprovalsCellDoubleClick(object o, DataGridViewCellEventArgs e)
        {
            this.evaluateGrid();
        }

        /// <summary>
        /// A null current approval makes OnOpenFormShown skip SetCle1, so the detail form opens for
        /// a new approval.
        /// </summary>
        private void onDgvApprovalsClickBtnNew(object o, EventArgs e)
        {
            //Assigner le WelderApproval Nulll pour en ouvrit un nouveau
            this.currentWelderApproval = null;
            this.openApprovalDet();
        }

        /// <summary>
        /// Keeps each employee node's approval count and image in step with rows added to or
        /// removed from the approval table.
        /// </summary>
        private void welderApprovalTable_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // The node is found by name, prefix plus id: an EMP_ID of 42 looks up the prefix
                // followed by "42"; a missing EMP_ID gives 0.
                int empId = this.welderApprovalTable.AddedItem.EMP_ID.ToInt32(0);
                this.empNode = this.Form.tvEmployee.FindNodeByName(ElnoRa.Data.Alridex.Employee.EmployeeNode.EMP_NODE_PREFIX_FWNAME + empId.ToString()) as ElnoRa.Data.Alridex.Employee.EmployeeNode;

                if (empNode != null)
                {
                    this.empNode.Row.IncWappNb(1);
                    this.empNode.UpdateImage();
                }
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // A Deleted row was saved before, so its owner comes from the Original EMP_ID.
                if (this.welderApprovalTable.RemovedItem.State == DataRowState.Deleted)
                {
                    int empId = this.welderApprovalTable.RemovedItem.DataRow[WelderApproval_Row._.EMP_ID, DataRowVersion.Original].ToInt32(-1);
                    ElnoRa.Data.Alridex.Employee.EmployeeNode deletedEmpNode = this.Form.tvEmployee.FindNodeByName(ElnoRa.Data.Alridex.Employee.EmployeeNode.EMP_NODE_PREFIX_FWNAME + empId.ToString()) as ElnoRa.Data.Alridex.Employee.EmployeeNode;

                    if (deletedEmpNode != null)
                    {
                        deletedEmpNode.Row.IncWappNb(-1);
                        deletedEmpNode.UpdateImage();
                    }
                }
                else if (this.welderApprovalTable.RemovedItem.State == DataRowState.Detached)
                {
                    if (empNode != null)
                    {
                        empNode.Row.IncWappNb(-1);

                        empNode.UpdateImage();
                        this.empNode = null;
                    }
                }
            }
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                // After a reset the remembered node is dropped and every node image is recomputed.
                this.empNode = null;
                this.refreshExpiryEmployeeNode();
            }
        }


        /// <summary>
        /// Supplies the query for each table under a key, EXPIRY for approvals and ComputedState
        /// for employees, run on the connection given by the event.
        /// </summary>
        private void latelLoadingManager_DataRequired(object sender, LateLoadingDataRequiredEventArgs e)
        {
            if (e.Table is WelderApproval_Table)
            {
                e.Data.Add(WelderApproval_Row._.EXPIRY, NormeLin.Plm.WelderApproval.WelderApproval_Factory.GetExpiredApproval(e.Connection)); //Récupérer les approvals périmés
            }
            else if (e.Table is Employee_Table)
            {
                e.Data.Add("ComputedState", NormeLin.Base.Employee.Employee_Factory.GetExpiredApproval(e.Connection)); //Récupérer les approvals périmés
            }
        }

        /// <summary>
        /// Repaints the grid or the tree once its table's expiry data has arrived, so row and node
        /// colors reflect it.
        /// </summary>
        private void latelLoadingManager_EndLoad(object sender, LateLoadingDataRequiredEventArgs e)
        {
            if (e.Table is WelderApproval_Table)
            {
                //Le Refresh va permettre de mettre la couleur des lignes à jour
                this.Form.dgvApprovals.Refresh();
                
            }
            else if (e.Table is Employee_Table)
            {
                //Le Refresh va permettre de mettre la couleur des lignes à jour
                this.Form.tvEmployee.Refresh();
                
            }
        }
    }
}
