/*
 * Drives the editing form for one user group: it loads the group row and its linked rights,
 * reports, dashboards and sites, binds them to the form's lists, and adds all those tables to
 * SpDatabase. New or Open fills the tables. AfterOpenAndNew then sets their keys, wires the insert
 * callback and builds the rights and report lists. Moving items between each pair of "available"
 * and "granted" list views adds or removes rows in the matching link table. Three ModuleState
 * counters track the create, modify and delete flags of the selected rights, so the check boxes
 * can show a mixed state. Once the group row is inserted, its new id is copied into every link
 * row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Dashboard_Usergroup;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Ugr_Function;
using NormeLin.Base.Module;
using NormeLin.Base.ReportPartialCommon;
using NormeLin.Base.ReportUgr;
using NormeLin.Base.Site_Usergroup;
using NormeLin.Base.UserGroup;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Keeps the group row and its four link tables as shared state. Most handlers read
    /// m_rowUgr.UGR_ID or call FindPrimaryKey on a link table, so they depend on New or Open and
    /// AfterOpenAndNew having run first.
    /// </summary>
    public class FormUserGroupManager : FormStandardManager<FormUserGroup>
    {
        /// <summary>
        /// Set from key1 in New and Open, with -1 when key1 does not convert, and passed to
        /// GetAllSiteForList to pick the sites offered. The starting value 1 holds only until New
        /// or Open runs.
        /// </summary>
        private int _idEnCopy = 1;

        /// <summary>
        /// Optional table supplied by the caller. When it is set, New adds the new row into it and
        /// Open looks the row up there instead of loading it from the database. BeforeCancelNew
        /// removes the new row from it again.
        /// </summary>
        private UserGroup_Table m_tableUgrEnter;
        private UserGroup_Table m_tableUgr;
        private UserGroup_Row m_rowUgr;
        /// <summary>
        /// Granted rights. After AfterOpenAndNew it is keyed by MFC_ID, and every rights list item
        /// stores that MFC_ID as its ImageKey, which is how the handlers find a row from an item.
        /// </summary>
        private Ugr_Function_Table m_tableFmc;
        /// <summary>
        /// Granted reports, keyed by REP_ID, which every report list item stores in its Tag.
        /// </summary>
        private ReportUgr_Table m_tableRug;
        private Dashboard_Usergroup_Table m_tableDsh;
        private Site_Usergroup_Table m_tableWsu;

        /// <summary>
        /// Full lists of sites and dashboards the group can be linked to. They are loaded once in
        /// AfterOpenAndNew and reused by Cancel to reload the two list managers.
        /// </summary>
        private DataTable m_siteDataTable;
        private DataTable m_dashboardsDataTable;

        /// <summary>
        /// Counters of active and inactive flags among the rights selected in lstvFunctionGroup,
        /// one counter per flag. afficheStateCheckBox reads them to choose checked, unchecked or
        /// indeterminate.
        /// </summary>
        private ModuleState m_fmcCreationState;
        private ModuleState m_fmcModificationState;
        private ModuleState m_fmcDeleteState;

        /// <summary>
        /// Startup modules with translated labels, bound to cbDefaultModule in Load.
        /// </summary>
        private StartupModuleTypeCollection m_startup;

        /// <summary>
        /// Evaluated once per instance. It is true only when the supplies management module is
        /// present and Param.StockLinkId is zero or negative. AfterOpenAndNew combines it with
        /// Param.StockOrderApproval to decide whether groupPanel2 is shown.
        /// </summary>
        private readonly bool m_bAfficheDasboardEtSite = (
            ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.SuppliesManagement)
            && Param.StockLinkId <= 0
            );

        private bool AfficheDasboardEtSite
        {
            get { return m_bAfficheDasboardEtSite; }
        }

        /// <summary>
        /// Must be set before New or Open is called, because only those methods read
        /// m_tableUgrEnter to choose where the group row lives.
        /// </summary>
        public UserGroup_Table UsergroupTableEnter
        {
            get { return m_tableUgrEnter; }
            set { m_tableUgrEnter = value; }
        }

        /// <summary>
        /// Marks the name box as required and creates the lock on "Usergroup" with no key. The key
        /// is given later, in Open for an existing group or in AfterSave for a new one. groupPanel2
        /// stays hidden until AfterOpenAndNew decides.
        /// </summary>
        public FormUserGroupManager()
        {
            ChampObligatoire(this.form.tbUGR_NAM);
            LockStandard = new NormeLin.Base.Lock.LockStandard(Name, "Usergroup");
            this.form.groupPanel2.Visible = false;

            m_fmcCreationState = new ModuleState();
            m_fmcModificationState = new ModuleState();
            m_fmcDeleteState = new ModuleState();
        }

        /// <summary>
        /// Binds the default-module combo to m_startup with ID as value and Text as display, then
        /// calls DoTrad on the bound collection.
        /// </summary>
        public override void Load()
        {
            base.Load();
            Dictionary<int, string> menus = Module_Factory.GetLabelTraductionForStartupModule();
            m_startup = StartupModuleTypeCollection.GetAll(menus);

            this.form.cbDefaultModule.DataSource = m_startup;
            this.form.cbDefaultModule.ValueMember = "ID";
            this.form.cbDefaultModule.DisplayMember = "Text";

            m_startup.DoTrad();
        }

        /// <summary>
        /// key1 is the company key and nom the proposed name. The row is created here, but it has
        /// no group id until it is inserted in the database.
        /// </summary>
        protected override void New(string key1, string nom)
        {
            // Convert.ToInt32 below also parses key1: it gives 0 for null and throws
            // FormatException on non-numeric text.
            _idEnCopy = key1.ToInt32(-1);

            if (m_tableUgrEnter == null)
            {
                // The -1 id here, and in the link-table loads below, gets tables for a group that
                // does not exist yet.
                m_tableUgr = UserGroup_Factory.GetById(-1);
            }
            else
            {
                m_tableUgr = m_tableUgrEnter;
            }

            m_rowUgr = new UserGroup_Row(m_tableUgr.GetTable());
            // Keeps the name within the 31 characters allowed by tbUGR_NAM.MaxLength. For example,
            // a 40-character name keeps only its first 31 characters.
            if (nom != null && nom.Length > 31)
                nom = nom.Substring(0, 31);
            m_rowUgr.UGR_NAM = nom;

            m_rowUgr.CPY_ID = Convert.ToInt32(key1);

            m_tableUgr.NewRow(m_rowUgr);
            // Link rows added to these tables while the group is new get their real UGR_ID from
            // m_tableUgr_OnAfterInsertRowInDatabase once the group row is inserted.
            m_tableWsu = Site_Usergroup_Factory.GetByUgrId(-1);

            m_tableFmc = Ugr_Function_Factory.GetByGrpId(-1);

            //table of report and report partial
            m_tableRug = ReportUgr_Factory.GetByUGR_ID(-1);
            m_tableDsh = NormeLin.Base.Dashboard_Usergroup.Dashboard_Usergroup_Factory.GetByUgrId(-1);
        }

        /// <summary>
        /// key1 is the company key and key2 the group id. The row comes from the database, or from
        /// the caller's table when UsergroupTableEnter was set. The four link tables are then
        /// loaded for that group's id.
        /// </summary>
        protected override void Open(string key1, string key2)
        {
            _idEnCopy = key1.ToInt32(-1);

            if (m_tableUgrEnter == null)
            {
                m_tableUgr = UserGroup_Factory.GetById(key2.ToInt32(-1));
                m_rowUgr = m_tableUgr.GetFirst();
            }
            else
            {
                m_tableUgr = m_tableUgrEnter;
                m_rowUgr = m_tableUgr.FindPrimaryKey(key2.ToInt32(-1));
            }
            // The lock is keyed on the group id, so two forms on the same group share one lock
            // key.
            LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(m_rowUgr.UGR_ID.ToString());

            m_tableWsu = Site_Usergroup_Factory.GetByUgrId(m_rowUgr.UGR_ID.ToInt32(-1));

            //Chargement des droits
            m_tableFmc = Ugr_Function_Factory.GetByGrpId(m_rowUgr.UGR_ID.ToInt32(-1));

            //Chargement des rapports
            m_tableRug = ReportUgr_Factory.GetByUGR_ID(m_rowUgr.UGR_ID.ToInt32(-1));

            //Chargement des dashboards
            m_tableDsh = NormeLin.Base.Dashboard_Usergroup.Dashboard_Usergroup_Factory.GetByUgrId(m_rowUgr.UGR_ID.ToInt32(-1));

            // Refreshes the default-module icon now that the rights table holds this group's
            // rights.
            AfficheEtatModuleDefaut();
        }

        /// <summary>
        /// Runs after both New and Open. The primary keys set here make the FindPrimaryKey calls by
        /// MFC_ID, REP_ID and DSH_ID in the handlers work. REP_ID is made writable because
        /// RemoveIfAllreadyExist assigns it on new rows.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            //Affichage des infos site/dashBoard
            if (AfficheDasboardEtSite && Param.StockOrderApproval)
                this.form.groupPanel2.Visible = true;

            m_tableFmc.SetPrimaryKey("MFC_ID");
            m_tableRug.SetPrimaryKey("REP_ID");
            ((DataTable)m_tableRug.GetTable()).Columns["REP_ID"].ReadOnly = false;
            m_tableDsh.SetPrimaryKey("DSH_ID");

            this.form.bsUserGroup_Row.DataSource = m_rowUgr;

            // Removing the handler before adding it keeps the callback to one subscription when
            // the form is opened again on the same table.
            m_tableUgr.OnAfterInsertRowInDatabase -= new AfterInsertRowInDatabase(m_tableUgr_OnAfterInsertRowInDatabase);
            m_tableUgr.OnAfterInsertRowInDatabase += new AfterInsertRowInDatabase(m_tableUgr_OnAfterInsertRowInDatabase);
            // Any row change in the rights table marks the form modified and refreshes the
            // default-module icon. This covers rows added by btnAdd_Click and flags written by the
            // check boxes.
            m_tableFmc.DataRowChange += new DataRowChangeEventHandler(m_tableFmc_DataRowChange);

            SpDatabase.Add(m_tableUgr);
            SpDatabase.Add(m_tableFmc);
            SpDatabase.Add(m_tableRug);
            SpDatabase.Add(m_tableDsh);
            SpDatabase.Add(m_tableWsu);

            // Same limit of 31 that New applies when trimming a proposed name.
            this.form.tbUGR_NAM.MaxLength = 31;

            // Sites depend on the company read from key1. Dashboards are listed without any
            // filter.
            this.m_siteDataTable = Site_Usergroup_Factory.GetAllSiteForList(_idEnCopy);
            this.m_dashboardsDataTable = Dashboard_Usergroup_Factory.GetAllDashboardForList();

            //Affichage des droits
            CreationComboGroupPersonnalisé();

            //Affichage des lstview pour le Rapport
            AfficheListViewReport();

            // Each list manager gets the full list and the link table. Its AddingNew event,
            // handled below, builds the link row for an item the user adds.
            this.form.siteListManager.Load(m_siteDataTable, m_tableWsu);
            this.form.dashBoardListManager.Load(m_dashboardsDataTable, m_tableDsh);
        }

        private void m_tableFmc_DataRowChange(object sender, DataRowChangeEventArgs e)
        {
            ModificationRow();

            AfficheEtatModuleDefaut();
        }

        /// <summary>
        /// The group id is known only after the insert. Copying it into every row of the four link
        /// tables makes rights, reports, sites and dashboards added while creating point to the new
        /// group. For example, a group inserted with id 57 turns every pending link row's UGR_ID
        /// into 57.
        /// </summary>
        private void m_tableUgr_OnAfterInsertRowInDatabase(object sender, SPRowInsertInDatabaseEventArgs e)
        {
            foreach (var row in m_tableFmc)
            {
                row.UGR_ID = m_rowUgr.UGR_ID;
            }
            foreach (var row in m_tableRug)
            {
                row.UGR_ID = m_rowUgr.UGR_ID;
            }
            foreach (var row in m_tableWsu)
            {
                row.UGR_ID = m_rowUgr.UGR_ID;
            }
            foreach (var row in m_tableDsh)
            {
                row.UGR_ID = m_rowUgr.UGR_ID;
            }
        }

        /// <summary>
        /// Moves a report item from the available list to the granted list. It joins the group with
        /// the same header there, which is created if absent, and is checked. The method then adds
        /// a ReportUgr row with RUG_ALLOWED 1 for the report id held in the item's Tag.
        /// </summary>
        private void RemoveIfAllreadyExist(ListViewItem item)
        {
            item.Selected = false;
            // The header is read before the group is cleared, because a ListViewGroup belongs to a
            // single ListView and cannot follow the item into the other list.
            ListViewGroup grpTmp = CheckIfListViewGroupNameAlredyExist(item.Group.Header, this.form.lvReportsGroup);
            item.Group = null;
            this.form.lvReports.Items.Remove(item);
            item.Group = grpTmp;
            item.Checked = true;
            this.form.lvReportsGroup.Items.Add(item);
            item.Selected = true;

            NormeLin.Base.ReportUgr.ReportUgr_Row row = new ReportUgr_Row(m_tableRug.GetTable());
            row.REP_ID = Convert.ToInt32(item.Tag);
            row.UGR_ID = m_rowUgr.UGR_ID;
            row.RUG_ALLOWED = 1;
            m_tableRug.NewRow(row);
        }

        /// <summary>
        /// Reverse of RemoveIfAllreadyExist. It moves the item back to the available list, unchecks
        /// it and removes the report's link row if one exists.
        /// </summary>
        private void RemoveFropLstvGrpReport(ListViewItem item)
        {
            item.Selected = false;
            ListViewGroup grpTmp = CheckIfListViewGroupNameAlredyExist(item.Group.Header, this.form.lvReports);
            item.Group = null;
            this.form.lvReportsGroup.Items.Remove(item);
            item.Group = grpTmp;
            item.Checked = false;
            this.form.lvReports.Items.Add(item);
            item.Selected = true;
            NormeLin.Base.ReportUgr.ReportUgr_Row row = m_tableRug.FindPrimaryKey(Convert.ToInt32(item.Tag));
            if (row != null) m_tableRug.Remove(row);
        }

        /// <summary>
        /// Returns the first group of lstv whose header equals name, adding a new group when none
        /// matches. Because groups are matched by header text, reports whose translated group names
        /// are equal share one group.
        /// </summary>
        private ListViewGroup CheckIfListViewGroupNameAlredyExist(string name, ListView lstv)
        {
            ListViewGroup retour = null;
            foreach (ListViewGroup grp in lstv.Groups)
            {
                if (grp.Header == name)
                {
                    retour = grp;
                    break;
                }
            }
            if (retour == null)
            {
                lstv.Groups.Add(retour = new ListViewGroup(name));
            }
            return retour;
        }

        /// <summary>
        /// Subscribes the thirteen report list handlers. UnhandleEventForLstvReport removes the
        /// same thirteen, which works because each delegate built there equals the one added here
        /// (same target and method).
        /// </summary>
        private void HandleEventForLstvReport()
        {
            this.form.btnAddReport.Click += new EventHandler(btnAddReport_Click);
            this.form.lvReports.DragDrop += new DragEventHandler(lvReports_DragDrop);
            this.form.lvReports.ItemDrag += new ItemDragEventHandler(lvReports_ItemDrag);
            this.form.lvReports.DragEnter += new DragEventHandler(lvReports_DragEnter);
            this.form.lvReports.KeyDown += new KeyEventHandler(lvReports_KeyDown);
            this.form.lvReports.DoubleClick += new EventHandler(lvReports_DoubleClick);
            this.form.lvReportsGroup.ItemChecked += new ItemCheckedEventHandler(lvReportsGroup_ItemChecked);
            this.form.lvReportsGroup.ItemDrag += new ItemDragEventHandler(lvReportsGroup_ItemDrag);
            this.form.lvReportsGroup.DoubleClick += new EventHandler(lvReportsGroup_DoubleClick);
            this.form.lvReportsGroup.DragDrop += new DragEventHandler(lvReportsGroup_DragDrop);
            this.form.btnRemoveReport.Click += new EventHandler(btnRemoveReport_Click);
            this.form.lvReportsGroup.DragEnter += new DragEventHandler(lvReportsGroup_DragEnter);
            this.form.lvReportsGroup.KeyDown += new KeyEventHandler(lvReportsGroup_KeyDown);
        }

        private void UnhandleEventForLstvReport()
        {
            this.form.btnAddReport.Click -= new EventHandler(btnAddReport_Click);

            this.form.lvReportsGroup.ItemChecked -= new ItemCheckedEventHandler(lvReportsGroup_ItemChecked);
            this.form.lvReportsGroup.DragDrop -= new DragEventHandler(lvReportsGroup_DragDrop);
            this.form.lvReportsGroup.ItemDrag -= new ItemDragEventHandler(lvReportsGroup_ItemDrag);
            this.form.lvReports.ItemDrag -= new ItemDragEventHandler(lvReports_ItemDrag);
            this.form.lvReportsGroup.DoubleClick -= new EventHandler(lvReportsGroup_DoubleClick);
            this.form.lvReports.KeyDown -= new KeyEventHandler(lvReports_KeyDown);
            this.form.lvReportsGroup.DragEnter -= new DragEventHandler(lvReportsGroup_DragEnter);
            this.form.lvReports.DoubleClick -= new EventHandler(lvReports_DoubleClick);
            this.form.lvReports.DragEnter -= new DragEventHandler(lvReports_DragEnter);
            this.form.lvReportsGroup.KeyDown -= new KeyEventHandler(lvReportsGroup_KeyDown);
            this.form.btnRemoveReport.Click -= new EventHandler(btnRemoveReport_Click);
            this.form.lvReports.DragDrop -= new DragEventHandler(lvReports_DragDrop);
        }

        /// <summary>
        /// Paired with UnhandleEvents, which detaches every handler added here, including the
        /// report list handlers.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Each flag check box clears its ThreeState in CheckedChanging before the user's
            // change takes effect, then writes the flag in CheckedChanged.
            this.form.chbCreation.CheckedChanging += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(chb_CheckedChanging);
            this.form.chbCreation.CheckedChanged += new EventHandler(chbCreation_CheckedChanged);
            this.form.chbModification.CheckedChanging += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(chb_CheckedChanging);
            this.form.chbModification.CheckedChanged += new EventHandler(chbModification_CheckedChanged);
            this.form.chbDelete.CheckedChanging += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(chb_CheckedChanging);
            this.form.chbDelete.CheckedChanged += new EventHandler(chbDelete_CheckedChanged);
            this.form.lstvFunction.ItemDrag += new ItemDragEventHandler(lstvFunction_ItemDrag);
            this.form.lstvFunction.DragDrop += new DragEventHandler(lstvFunction_DragDrop);
            this.form.lstvFunction.DragOver += new DragEventHandler(lstvFunction_DragOver);
            this.form.lstvFunction.DoubleClick += new EventHandler(lstvFunction_DoubleClick);
            this.form.lstvFunction.KeyDown += new KeyEventHandler(lstvFunction_KeyDown);
            this.form.lstvFunctionGroup.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(lstvFunctionGroup_ItemSelectionChanged);
            this.form.lstvFunctionGroup.ItemDrag += new ItemDragEventHandler(lstvFunctionGroup_ItemDrag);
            this.form.lstvFunctionGroup.DragDrop += new DragEventHandler(lstvFunctionGroup_DragDrop);
            this.form.btnAdd.Click += new EventHandler(btnAdd_Click);
            this.form.btnRemove.Click += new EventHandler(btnRemove_Click);
            this.form.lstvFunctionGroup.ItemChecked += new ItemCheckedEventHandler(lstvFunctionGroup_ItemChecked);
            this.form.lstvFunctionGroup.DoubleClick += new EventHandler(lstvFunctionGroup_DoubleClick);
            this.form.lstvFunctionGroup.KeyDown += new KeyEventHandler(lstvFunctionGroup_KeyDown);
            // The two lookups build their query when they get focus. ecCle1's query depends on the
            // company currently chosen in ecCle0.
            this.form.ecCle0.Enter += new EventHandler(ecCle0_Enter);
            this.form.ecCle1.Enter += new EventHandler(ecCle1_Enter);
            this.form.siteListManager.AddingNew += new AddingNewRowEventHandler(siteListManager_AddingNew);
            this.form.dashBoardListManager.AddingNew += new AddingNewRowEventHandler(dashBoardListManager_AddingNew);
            this.form.bsUserGroup_Row.ListChanged += new ListChangedEventHandler(bsUserGroup_Row_ListChanged);

            HandleEventForLstvReport();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.form.chbCreation.CheckedChanging -= new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(chb_CheckedChanging);
            this.form.chbCreation.CheckedChanged -= new EventHandler(chbCreation_CheckedChanged);
            this.form.chbModification.CheckedChanging -= new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(chb_CheckedChanging);
            this.form.chbModification.CheckedChanged -= new EventHandler(chbModification_CheckedChanged);
            this.form.chbDelete.CheckedChanging -= new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(chb_CheckedChanging);
            this.form.chbDelete.CheckedChanged -= new EventHandler(chbDelete_CheckedChanged);
            this.form.lstvFunction.ItemDrag -= new ItemDragEventHandler(lstvFunction_ItemDrag);
            this.form.lstvFunction.DragDrop -= new DragEventHandler(lstvFunction_DragDrop);
            this.form.lstvFunction.DragOver -= new DragEventHandler(lstvFunction_DragOver);
            this.form.lstvFunction.DoubleClick -= new EventHandler(lstvFunction_DoubleClick);
            this.form.lstvFunction.KeyDown -= new KeyEventHandler(lstvFunction_KeyDown);
            this.form.lstvFunctionGroup.ItemSelectionChanged -= new ListViewItemSelectionChangedEventHandler(lstvFunctionGroup_ItemSelectionChanged);
            this.form.lstvFunctionGroup.ItemDrag -= new ItemDragEventHandler(lstvFunctionGroup_ItemDrag);
            this.form.lstvFunctionGroup.DragDrop -= new DragEventHandler(lstvFunctionGroup_DragDrop);
            this.form.btnAdd.Click -= new EventHandler(btnAdd_Click);
            this.form.btnRemove.Click -= new EventHandler(btnRemove_Click);
            this.form.lstvFunctionGroup.ItemChecked -= new ItemCheckedEventHandler(lstvFunctionGroup_ItemChecked);
            this.form.lstvFunctionGroup.DoubleClick -= new EventHandler(lstvFunctionGroup_DoubleClick);
            this.form.lstvFunctionGroup.KeyDown -= new KeyEventHandler(lstvFunctionGroup_KeyDown);
            this.form.ecCle0.Enter -= new EventHandler(ecCle0_Enter);
            this.form.ecCle1.Enter -= new EventHandler(ecCle1_Enter);
            this.form.siteListManager.AddingNew -= new AddingNewRowEventHandler(siteListManager_AddingNew);
            this.form.dashBoardListManager.AddingNew -= new AddingNewRowEventHandler(dashBoardListManager_AddingNew);
            this.form.bsUserGroup_Row.ListChanged -= new ListChangedEventHandler(bsUserGroup_Row_ListChanged);

            UnhandleEventForLstvReport();
        }

        private void ecCle0_Enter(object sender, EventArgs e)
        {
            this.form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        /// <summary>
        /// Lists the groups of the company held in ecCle0. Convert.ToInt32 gives 0 when ValeurCle
        /// is null.
        /// </summary>
        private void ecCle1_Enter(object sender, EventArgs e)
        {
            this.form.ecCle1.Requete = UserGroup_Factory.sReqUserGrpForCompany(Convert.ToInt32(this.form.ecCle0.ValeurCle));
        }
        /// <summary>
        /// Rebuilds both rights lists from every function of the current module. A function already
        /// in m_tableFmc goes to the granted list, and any other goes to the available list. Each
        /// item's text is the translated type and label joined by " / ", and its ImageKey holds the
        /// MFC_ID. The counters are reset and the flag panel disabled because both lists start with
        /// no selection.
        /// </summary>
        private void CreationComboGroupPersonnalisé()
        {
            this.form.lstvFunctionGroup.Items.Clear();
            this.form.lstvFunction.Items.Clear();
            this.form.gPnlDroit.Enabled = false;

            m_fmcCreationState.Init();
            m_fmcModificationState.Init();
            m_fmcDeleteState.Init();
            using (System.Data.Common.DbDataReader drAllFunctionForModule = NormeLin.Base.Module.Module_Factory.drAllFunctionForModule(ValvoNia.Base.Variables.ModuleName))
            {
                while (drAllFunctionForModule.Read())
                {
                    string txt = ValvoNia.Base.Traduction.TradWord(drAllFunctionForModule[Module_Table.U_FMC_TYPE].ToString()) + " / " + ValvoNia.Base.Traduction.TradWord(drAllFunctionForModule[Module_Table.U_FMC_LABEL].ToString());
                    //tous les droits disponible pour le module courant
                    if (m_tableFmc.FindPrimaryKey(drAllFunctionForModule[Module_Table.U_MFC_ID]) != null)
                    {
                        this.form.lstvFunctionGroup.Items.Add(txt, drAllFunctionForModule[Module_Table.U_MFC_ID].ToString());
                    }
                    else
                    {
                        this.form.lstvFunction.Items.Add(txt, drAllFunctionForModule[Module_Table.U_MFC_ID].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Enables the flag panel only when the user may modify and at least one granted right is
        /// selected. Each selection change passes the right's three flags, and whether the item
        /// joined or left the selection, to the counters, then redraws the three check boxes from
        /// them.
        /// </summary>
        private void lstvFunctionGroup_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            this.form.gPnlDroit.Enabled = Function.bModification && this.form.lstvFunctionGroup.SelectedItems.Count > 0;

            // Keeps check and selection equal. lstvFunctionGroup_ItemChecked copies the other way,
            // so checking an item selects it.
            e.Item.Checked = e.IsSelected;
            NormeLin.Base.Ugr_Function.Ugr_Function_Row row = m_tableFmc.FindPrimaryKey(Convert.ToInt32(e.Item.ImageKey));

            if (row != null)
            {
                m_fmcCreationState.Inc(row.BOO_CRE, e.IsSelected);
                m_fmcModificationState.Inc(row.BOO_MOD, e.IsSelected);
                m_fmcDeleteState.Inc(row.BOO_DEL, e.IsSelected);
            }
            afficheStateCheckBox(this.form.chbCreation, m_fmcCreationState);
            afficheStateCheckBox(this.form.chbModification, m_fmcModificationState);
            afficheStateCheckBox(this.form.chbDelete, m_fmcDeleteState);
        }

        /// <summary>
        /// Counts of both active and inactive flags switch the box to three-state and show it
        /// indeterminate. Otherwise the box is checked only when some selected right has the flag.
        /// An empty selection, with both counts zero, leaves it unchecked.
        /// </summary>
        private void afficheStateCheckBox(DevComponents.DotNetBar.Controls.CheckBoxX checkBox, ModuleState state)
        {
            if (state.Actif > 0 && state.Inactif > 0)
            {
                checkBox.ThreeState = true;
                checkBox.CheckState = CheckState.Indeterminate;
                return;
            }
            checkBox.Checked = state.Actif > 0;
        }

        private void lstvFunctionGroup_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            e.Item.Selected = e.Item.Checked;
        }

        /// <summary>
        /// Double-click and the Delete key on the granted list both revoke the selected rights.
        /// </summary>
        private void lstvFunctionGroup_DoubleClick(object sender, EventArgs e)
        {
            btnRemove_Click(sender, e);
        }

        void lstvFunctionGroup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                btnRemove_Click(sender, e);
            }
        }

        /// <summary>
        /// Double-click and the Insert key on the available list both grant the selected rights.
        /// </summary>
        private void lstvFunction_DoubleClick(object sender, EventArgs e)
        {
            btnAdd_Click(sender, e);
        }

        void lstvFunction_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Insert)
            {
                btnAdd_Click(sender, e);
            }
        }

        /// <summary>
        /// A drop on the granted list grants whatever is selected in the available list. With
        /// nothing selected there, nothing changes.
        /// </summary>
        private void lstvFunctionGroup_DragDrop(object sender, DragEventArgs e)
        {
            btnAdd_Click(this, new EventArgs());
        }

        /// <summary>
        /// Revokes only when the drag data is the granted list control itself, which
        /// lstvFunctionGroup_ItemDrag passes as the data. Drops from other sources are ignored.
        /// </summary>
        private void lstvFunction_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(this.form.lstvFunctionGroup.GetType()) == this.form.lstvFunctionGroup)
                btnRemove_Click(sender, e);
        }

        private void lstvFunction_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// The list view control, not its items, is the drag data. The drop handlers then act on
        /// the current selection.
        /// </summary>
        private void lstvFunction_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.form.lstvFunction.DoDragDrop(sender, DragDropEffects.Copy);
        }

        /// <summary>
        /// Ignores the indeterminate state, which only afficheStateCheckBox sets. Otherwise it
        /// writes BOO_CRE as 1 or 0 on every selected right, and the counter becomes all active or
        /// all inactive. For example, three selected rights give (3, 0) when checked and (0, 3)
        /// when unchecked.
        /// </summary>
        private void chbCreation_CheckedChanged(object sender, EventArgs e)
        {
            if (this.form.chbCreation.CheckState != CheckState.Indeterminate)
            {
                // Create implies modify. While creation is checked, the modify box is disabled,
                // and below it is forced to checked, which runs chbModification_CheckedChanged and
                // sets BOO_MOD on the same rows.
                this.form.chbModification.Enabled = this.form.chbCreation.CheckState != CheckState.Checked;

                NormeLin.Base.Ugr_Function.Ugr_Function_Row row = null;
                foreach (ListViewItem item in this.form.lstvFunctionGroup.SelectedItems)
                {
                    row = m_tableFmc.FindPrimaryKey(Convert.ToInt32(item.ImageKey));
                    if (row != null)
                    {
                        row.BOO_CRE = Convert.ToInt32(this.form.chbCreation.Checked);
                    }
                }

                if (this.form.chbCreation.Checked)
                {
                    m_fmcCreationState.Set(this.form.lstvFunctionGroup.SelectedItems.Count, 0);
                    this.form.chbModification.CheckState = CheckState.Checked;
                }
                else
                {
                    m_fmcCreationState.Set(0, this.form.lstvFunctionGroup.SelectedItems.Count);
                }
            }
        }
        /// <summary>
        /// After a mixed state, this lets a user click cycle the box only between checked and
        /// unchecked.
        /// </summary>
        private void chb_CheckedChanging(object sender, DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs e)
        {
            ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).ThreeState = false;
        }

        /// <summary>
        /// Same pattern as creation, for BOO_MOD. Unchecking modify also unchecks creation, whose
        /// handler then writes BOO_CRE 0 and enables the modify box again.
        /// </summary>
        private void chbModification_CheckedChanged(object sender, EventArgs e)
        {
            if (this.form.chbModification.CheckState != CheckState.Indeterminate)
            {
                NormeLin.Base.Ugr_Function.Ugr_Function_Row row = null;
                foreach (ListViewItem item in this.form.lstvFunctionGroup.SelectedItems)
                {
                    row = m_tableFmc.FindPrimaryKey(Convert.ToInt32(item.ImageKey));
                    if (row != null)
                    {
                        row.BOO_MOD = Convert.ToInt32(this.form.chbModification.Checked);
                    }

                }

                if (this.form.chbModification.Checked)
                {
                    m_fmcModificationState.Set(this.form.lstvFunctionGroup.SelectedItems.Count, 0);
                }
                else
                {
                    m_fmcModificationState.Set(0, this.form.lstvFunctionGroup.SelectedItems.Count);
                    this.form.chbCreation.Checked = false;
                }
            }
        }

        /// <summary>
        /// Same pattern for BOO_DEL, with no link to the other two flags.
        /// </summary>
        private void chbDelete_CheckedChanged(object sender, EventArgs e)
        {
            if (this.form.chbDelete.CheckState != CheckState.Indeterminate)
            {
                NormeLin.Base.Ugr_Function.Ugr_Function_Row row = null;
                foreach (ListViewItem item in this.form.lstvFunctionGroup.SelectedItems)
                {
                    row = m_tableFmc.FindPrimaryKey(Convert.ToInt32(item.ImageKey));
                    if (row != null)
                    {
                        row.BOO_DEL = Convert.ToInt32(this.form.chbDelete.Checked);
                    }
                }

                if (this.form.chbDelete.Checked)
                {
                    m_fmcDeleteState.Set(this.form.lstvFunctionGroup.SelectedItems.Count, 0);
                }
                else
                {
                    m_fmcDeleteState.Set(0, this.form.lstvFunctionGroup.SelectedItems.Count);
                }
            }
        }

        /// <summary>
        /// Needs the modify right. Clearing the other list's selection first keeps only granted
        /// reports moving. Each moved item is selected again in the available list, and the granted
        /// list's selection is cleared at the end.
        /// </summary>
        void btnRemoveReport_Click(object sender, EventArgs e)
        {
            if (Function.bModification)
            {
                this.form.lvReports.SelectedItems.Clear();
                foreach (ListViewItem item in this.form.lvReportsGroup.SelectedItems)
                {
                    RemoveFropLstvGrpReport(item);
                    item.Selected = true;
                }
                this.form.lvReportsGroup.SelectedItems.Clear();
            }
        }

        /// <summary>
        /// Mirror of btnRemoveReport_Click: it grants the reports selected in the available list,
        /// again only with the modify right.
        /// </summary>
        void btnAddReport_Click(object sender, EventArgs e)
        {
            if (Function.bModification)
            {
                this.form.lvReportsGroup.SelectedItems.Clear();
                foreach (ListViewItem item in this.form.lvReports.SelectedItems)
                {
                    RemoveIfAllreadyExist(item);
                    item.Selected = true;
                }
                this.form.lvReports.SelectedItems.Clear();
            }
        }

        /// <summary>
        /// Acts only for the site link table. It builds the link row with the current group id and
        /// the site id from e.Id, and hands it back through e.NewRow. For a new group, the id is
        /// replaced after insert by m_tableUgr_OnAfterInsertRowInDatabase.
        /// </summary>
        private void siteListManager_AddingNew(object sender, AddingNewRowEventArgs e)
        {
            if (e.Table == m_tableWsu)
            {
                var row = new Site_Usergroup_Row(m_tableWsu.GetTable());
                row.UGR_ID = m_rowUgr.UGR_ID;
                row.WS_ID = e.Id;
                e.NewRow = row;
            }
        }
        /// <summary>
        /// Same as the site handler, for dashboard links keyed by DSH_ID.
        /// </summary>
        private void dashBoardListManager_AddingNew(object sender, AddingNewRowEventArgs e)
        {

            if (e.Table == m_tableDsh)
            {
                var row = new Dashboard_Usergroup_Row(m_tableDsh.GetTable());
                row.UGR_ID = m_rowUgr.UGR_ID;
                row.DSH_ID = e.Id;

                e.NewRow = row;
            }
        }

        private void lstvFunctionGroup_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.form.lstvFunctionGroup.DoDragDrop(sender, DragDropEffects.Copy);
        }

        /// <summary>
        /// Always takes item 0 of the selection, because removing it from the available list also
        /// drops it from SelectedItems, so the loop ends once the selection is empty. Each item
        /// adds a rights row with the group id and the item's MFC_ID, leaving the flags at their
        /// defaults, and a matching item in the granted list.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (Function.bModification)
            {
                while (this.form.lstvFunction.SelectedItems.Count > 0)
                {
                    var row = new Ugr_Function_Row(m_tableFmc.GetTable());
                    row.UGR_ID = m_rowUgr.UGR_ID;
                    row.MFC_ID = Convert.ToInt32(this.form.lstvFunction.SelectedItems[0].ImageKey);
                    m_tableFmc.NewRow(row);
                    this.form.lstvFunctionGroup.Items.Add(this.form.lstvFunction.SelectedItems[0].Text, this.form.lstvFunction.SelectedItems[0].ImageKey);
                    this.form.lstvFunction.SelectedItems[0].Remove();
                }
            }
        }

        /// <summary>
        /// Reverse of btnAdd_Click, again taking item 0 each pass. The rights row is removed when
        /// found, and the item moves back to the available list either way.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (Function.bModification)
            {
                while (this.form.lstvFunctionGroup.SelectedItems.Count > 0)
                {
                    NormeLin.Base.Ugr_Function.Ugr_Function_Row row = m_tableFmc.FindPrimaryKey(Convert.ToInt32(this.form.lstvFunctionGroup.SelectedItems[0].ImageKey));
                    if (row != null)
                    {
                        m_tableFmc.Remove(row);
                    }
                    this.form.lstvFunction.Items.Add(this.form.lstvFunctionGroup.SelectedItems[0].Text, this.form.lstvFunctionGroup.SelectedItems[0].ImageKey);
                    this.form.lstvFunctionGroup.SelectedItems[0].Remove();
                }
            }
        }

        /// <summary>
        /// Shows Ok when the group has no default module (MFC_ID converts to -1), is an admin
        /// group, or holds the right of its default module, and shows Error otherwise. For example,
        /// default module 12 with rights {5, 12} gives Ok, while rights {5} on a non-admin group
        /// give Error. It returns true without touching the icon before the row or rights table
        /// exists.
        /// </summary>
        private bool AfficheEtatModuleDefaut()
        {
            bool droitOk = true;
            if (m_rowUgr == null || m_tableFmc == null)
                return true;

            droitOk = m_rowUgr.MFC_ID.ToInt32(-1) == -1
                || m_tableFmc.Any(row => row.MFC_ID.ToInt32(-1) == m_rowUgr.MFC_ID.ToInt32(-1));
            if (m_rowUgr.UGR_ADM.ToBoolean(false))
                droitOk = true;

            if (droitOk)
                this.form.pbModuleState.Image = this.form.ilModuleState.Images["Ok"];
            else
                this.form.pbModuleState.Image = this.form.ilModuleState.Images["Error"];

            return droitOk;
        }

        /// <summary>
        /// Only a change to the MFC_ID property, the default module, refreshes the icon. Edits to
        /// other fields of the bound row are ignored.
        /// </summary>
        private void bsUserGroup_Row_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.PropertyDescriptor != null && e.PropertyDescriptor.Name == "MFC_ID")
            {
                AfficheEtatModuleDefaut();
            }
        }

        /// <summary>
        /// An admin group (UGR_ADM 1) cannot be deleted, and the rights, reports, dashboard and
        /// site tabs show only when UGR_ADM is 0. The dashboard tab also needs the production
        /// manager module, and the site tab needs Param.GestionSiteDept. Both list managers are
        /// read-only without the modify right.
        /// </summary>
        protected override void FormVisible()
        {
            DisableBtnDelete = m_rowUgr.UGR_ADM.ToInt32(-1) == 1;
            this.form.tiDroit.Visible = m_rowUgr.UGR_ADM.ToInt32(-1) == 0;
            this.form.tiReports.Visible = m_rowUgr.UGR_ADM.ToInt32(-1) == 0;
            this.form.tiDashboard.Visible = m_rowUgr.UGR_ADM.ToInt32(-1) == 0 && ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.ProductionManager);
            this.form.tiSite.Visible = m_rowUgr.UGR_ADM.ToInt32(-1) == 0 && Param.GestionSiteDept;

            this.form.tsGeneral.SelectedTab = this.form.tiGeneral;
            this.form.tbUGR_NAM.Focus();
            this.form.siteListManager.SetReadOnly(!Function.bModification);

            this.form.dashBoardListManager.SetReadOnly(!Function.bModification);
        }

        /// <summary>
        /// A new group gets its id only when saved, so its lock key is set here from that id, as
        /// Open does for an existing group.
        /// </summary>
        protected override void AfterSave()
        {
            if (bEnCreation)
            {
                LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(m_rowUgr.UGR_ID.ToString());
            }
        }

        /// <summary>
        /// Returns the group id and name to the caller only for a row already stored, that is,
        /// neither Added nor Detached, so closing an unsaved new group returns nothing. The insert
        /// callback is detached before the base close runs.
        /// </summary>
        protected override void BeforeClose()
        {
            if (m_rowUgr != null)
            {
                if (m_rowUgr.State != DataRowState.Added && m_rowUgr.State != DataRowState.Detached)
                {
                    this.Retour = new ElnoRa.Data.FormRetour(m_rowUgr.UGR_ID.ToString(), m_rowUgr.UGR_NAM.ToString());
                }
            }
            if (m_tableUgr != null)
                m_tableUgr.OnAfterInsertRowInDatabase -= new AfterInsertRowInDatabase(m_tableUgr_OnAfterInsertRowInDatabase);

            base.BeforeClose();
        }

        /// <summary>
        /// New put the row into the caller's table, so cancelling the creation takes it out again.
        /// </summary>
        protected override void BeforeCancelNew()
        {
            if (m_tableUgrEnter != null) m_tableUgrEnter.Remove(m_rowUgr);

            base.BeforeCancelNew();
        }

        /// <summary>
        /// A detached row, such as one removed by BeforeCancelNew, falls back to the table's first
        /// row, which is bound again. All four link tables drop their pending changes, and the
        /// lists are rebuilt from them so the screen matches the restored data.
        /// </summary>
        protected override void Cancel()
        {
            if (m_rowUgr.State == DataRowState.Detached)
            {
                m_rowUgr = m_tableUgr.GetFirst();
                this.form.bsUserGroup_Row.DataSource = m_rowUgr;
            }
            this.m_tableFmc.RejectChanges();
            this.m_tableRug.RejectChanges();
            this.m_tableDsh.RejectChanges();
            this.m_tableWsu.RejectChanges();
            AfficheListViewReport();
            this.form.siteListManager.Load(m_siteDataTable, m_tableWsu);
            this.form.dashBoardListManager.Load(m_dashboardsDataTable, m_tableDsh);
            CreationComboGroupPersonnalisé();
        }

        /// <summary>
        /// Removes the group row and calls Delete(false) on each of the four link tables.
        /// </summary>
        protected override void Delete(CancelEventArgs e)
        {
            m_tableUgr.Remove(m_rowUgr);
            m_tableFmc.Delete(false);
            m_tableRug.Delete(false);
            m_tableDsh.Delete(false);
            m_tableWsu.Delete(false);
        }

        #region Report

        #region Fill ListView

        /// <summary>
        /// Rebuilds both report lists from every report of the group's company. A report with a
        /// link row goes to the granted list, checked when RUG_ALLOWED is above 0, and any other
        /// goes to the available list. In both cases it is grouped under its translated group name.
        /// </summary>
        private void AfficheListViewReport()
        {

            this.form.lvReports.Items.Clear();
            this.form.lvReportsGroup.Items.Clear();

            System.Data.Common.DbDataReader reader = null;
            try
            {
                reader = ReportPartialCommon_Factory.GetReaderForAllReports(Convert.ToInt32(m_rowUgr.CPY_ID));
                while (reader.Read())
                {
                    int repId = reader.GetInt32(0);
                    string title = reader.GetString(1).Trim();
                    string group = (reader.GetValue(2) != System.DBNull.Value) ? reader.GetString(2).Trim() : "";
                    group = Traduction.TradWord(group);
                    string annotation = (reader.GetValue(3) != System.DBNull.Value) ? reader.GetString(3).Trim() : "";
                    int type = reader.GetInt32(4);

                    // State, module and subgroup are read only when column 6 is not null.
                    // Otherwise state stays -1 and the item keeps its plain title.
                    int state = -1; string module = "",
                        subgroup = "";
                    if (reader.GetValue(6) != System.DBNull.Value)
                    {
                        state = reader.GetInt32(6);
                        module = reader.GetString(7).Trim();
                        subgroup = (reader.GetValue(8) == System.DBNull.Value) ? "" : reader.GetString(8).Trim();
                    }

                    ListViewItem item = new ListViewItem();
                    item.Tag = repId;
                    item.Text = title;
                    item.ToolTipText = annotation;
                    // For a positive state, the item shows the module name, and the title moves to
                    // a grey italic subitem whose Tag holds the state. The tooltip becomes the
                    // subgroup. For example, state 2, module "M" and title "T" show "M", with "T"
                    // as the subitem.
                    if (state > 0)
                    {
                        ListViewItem.ListViewSubItem subItm = new ListViewItem.ListViewSubItem();
                        subItm.Text = title;
                        subItm.ForeColor = Color.DarkGray;
                        subItm.Font = new Font(item.Font, FontStyle.Italic | item.Font.Style);
                        subItm.Tag = state;
                        item.SubItems.Add(subItm);

                        item.Text = module;
                        item.ToolTipText = subgroup;
                    }

                    NormeLin.Base.ReportUgr.ReportUgr_Row row = m_tableRug.FindPrimaryKey(repId);
                    if (row != null)
                    {
                        item.Checked = Convert.ToInt32(row.RUG_ALLOWED) > 0;

                        // Same header match as CheckIfListViewGroupNameAlredyExist, done inline
                        // for the granted list.
                        ListViewGroup lvgrp = null;
                        foreach (ListViewGroup grp in this.form.lvReportsGroup.Groups)
                        {
                            if (grp.Header == group)
                            {
                                lvgrp = grp; break;
                            }
                        }
                        if (lvgrp == null)
                        {
                            lvgrp = new ListViewGroup(group);
                            this.form.lvReportsGroup.Groups.Add(lvgrp);
                        }

                        item.Group = lvgrp;
                        this.form.lvReportsGroup.Items.Add(item);
                    }
                    else
                    {
                        ListViewGroup lvgrp = null;
                        foreach (ListViewGroup grp in this.form.lvReports.Groups)
                        {
                            if (grp.Header == group)
                            {
                                lvgrp = grp; break;
                            }
                        }
                        if (lvgrp == null)
                        {
                            lvgrp = new ListViewGroup(group);
                            this.form.lvReports.Groups.Add(lvgrp);
                        }

                        item.Group = lvgrp;
                        this.form.lvReports.Items.Add(item);
                    }
                }
            }
            finally
            {
                // The reader is closed in the finally block even when a read fails.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
        }
        #endregion

        #region Event handling

        /// <summary>
        /// The drag data is the SelectedListViewItemCollection with a Move effect. The drop
        /// handlers look it up by that collection's full type name.
        /// </summary>
        private void lvReports_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.form.lvReports.DoDragDrop(this.form.lvReports.SelectedItems, DragDropEffects.Move);
        }


        /// <summary>
        /// Allows Move when any offered format is the selected-items collection. Any other drag
        /// keeps the Effect it came with.
        /// </summary>
        private void lvReports_DragEnter(object sender, DragEventArgs e)
        {
            int iDataFormatCount = 0;
            int i = e.Data.GetFormats().Length - 1;
            while (iDataFormatCount <= i)
            {
                if (e.Data.GetFormats()[iDataFormatCount].Equals("System.Windows.Forms.ListView+SelectedListViewItemCollection"))
                {
                    e.Effect = DragDropEffects.Move;
                }
                iDataFormatCount++;
            }

        }

        /// <summary>
        /// Acts only when the dragged items come from the granted list, compared by control Name,
        /// and then revokes the selected reports. Dropping the list's own items does nothing.
        /// </summary>
        private void lvReports_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.ListView+SelectedListViewItemCollection"))
            {
                System.Windows.Forms.ListView.SelectedListViewItemCollection items =
                    e.Data.GetData("System.Windows.Forms.ListView+SelectedListViewItemCollection") as System.Windows.Forms.ListView.SelectedListViewItemCollection;

                if (items != null && items.Count > 0)
                {
                    if (items[0].ListView.Name == this.form.lvReportsGroup.Name)
                        btnRemoveReport_Click(sender, e);
                }
            }
        }

        void lvReports_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Insert)
            {
                btnAddReport_Click(sender, e);
            }
        }

        void lvReportsGroup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                btnRemoveReport_Click(sender, e);
            }
        }

        void lvReports_DoubleClick(object sender, EventArgs e)
        {
            btnAddReport_Click(sender, e);
        }

        /// <summary>
        /// Outside read-only mode, checking or unchecking a granted report writes RUG_ALLOWED as 1
        /// or 0 on its link row. Items without a row are ignored.
        /// </summary>
        void lvReportsGroup_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (!isReadOnly)
            {
                NormeLin.Base.ReportUgr.ReportUgr_Row row = m_tableRug.FindPrimaryKey(Convert.ToInt32(e.Item.Tag));
                if (row != null)
                {
                    row.RUG_ALLOWED = (e.Item.Checked ? 1 : 0);
                }
            }
        }

        void lvReportsGroup_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.form.lvReportsGroup.DoDragDrop(this.form.lvReportsGroup.SelectedItems, DragDropEffects.Move);
        }

        void lvReportsGroup_DragEnter(object sender, DragEventArgs e)
        {
            int iDataFormatCount = 0;
            int i = e.Data.GetFormats().Length - 1;
            while (iDataFormatCount <= i)
            {
                if (e.Data.GetFormats()[iDataFormatCount].Equals("System.Windows.Forms.ListView+SelectedListViewItemCollection"))
                {
                    e.Effect = DragDropEffects.Move;
                }
                iDataFormatCount++;
            }
        }

        /// <summary>
        /// Mirror of lvReports_DragDrop: it grants the selected reports only when the items were
        /// dragged from the available list.
        /// </summary>
        void lvReportsGroup_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.ListView+SelectedListViewItemCollection"))
            {
                System.Windows.Forms.ListView.SelectedListViewItemCollection items =
                    e.Data.GetData("System.Windows.Forms.ListView+SelectedListViewItemCollection") as System.Windows.Forms.ListView.SelectedListViewItemCollection;

                if (items != null && items.Count > 0)
                {
                    if (items[0].ListView.Name == this.form.lvReports.Name)
                        btnAddReport_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Tests the modify right here as well as inside btnRemoveReport_Click.
        /// </summary>
        void lvReportsGroup_DoubleClick(object sender, EventArgs e)
        {
            if (Function.bModification)
                btnRemoveReport_Click(sender, e);
        }
        #endregion

        #endregion //Report

        #region Dashboard

        /// <summary>
        /// Starts a move drag of the dashboard group list's selected items, the same pattern as the
        /// report lists.
        /// </summary>
        private void lvDashboardGroup_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.form.lvDashboardGroup.DoDragDrop(this.form.lvDashboardGroup.SelectedItems, DragDropEffects.Move);
        }

        /// <summary>
        /// Same format test as the report lists' DragEnter: Move is allowed only for a
        /// selected-items collection.
        /// </summary>
        private void lvDashboardGroup_DragEnter(object sender, DragEventArgs e)
        {
            int iDataFormatCount = 0;
            int i = e.Data.GetFormats().Length - 1;
            while (iDataFormatCount <= i)
            {
                if (e.Data.GetFormats()[iDataFormatCount].Equals("System.Windows.Forms.ListView+SelectedListViewItemCollection"))
                {
                    e.Effect = DragDropEffects.Move;
                }
                iDataFormatCount++;
            }
        }

        #endregion //Dashboard
    }
}
