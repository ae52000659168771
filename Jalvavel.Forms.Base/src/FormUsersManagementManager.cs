/*
 * Drives a user-management screen built from four trees: a group list (tvGroup), a user list under
 * SpNode in tvUser, and two edit trees. tvEditGroup shows company, then group, then member users;
 * tvEditUser shows user, then company, then group. Open loads four tables, fills every tree from
 * their data relations, then subscribes to ListChanged, so that added or deleted rows patch the
 * trees and a Reset rebuilds them. Drag-and-drop, Delete keys and menu buttons only add or remove
 * Group_ForUsers rows, and the nodes follow through those handlers. Opening a user or group stores
 * key0Element and key1Element, which OnOpenFormShown hands to the child form and OnOpenFormClosed
 * clears.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Company;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.UserGroup;
using NormeLin.Base.Users;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// All tree editing runs through the four tables below, which are unassigned until Open runs.
    /// Every handler that touches them therefore assumes Open has already happened.
    /// </summary>
    public sealed class FormUsersManagementManager : FormStandardManager<FormUsersManagement>
    {
        /// <summary>
        /// Tables loaded in Open and registered with SpDatabase. groupForUsersTable holds the links
        /// between users and groups, looked up by FindPrimaryKey with the user id first and the
        /// group id second.
        /// </summary>
        private Users_Table usersTable;
        private UserGroup_Table userGroupTable;
        private Group_ForUsers_Table groupForUsersTable;
        private Company_Table companyTable;
        /// <summary>
        /// Rights for the user and user-group child forms, looked up for the current user. A null
        /// Function is treated throughout as no access, bCreation gates adding, and bModification
        /// gates linking and unlinking.
        /// </summary>
        private Function usersFunction;
        private Function userGroupFunction;
        /// <summary>
        /// Keys for the next child form. key0Element holds a company for the group form, or a user
        /// for the user form; key1Element holds an optional group. OpenUserGroup and OpenUser set
        /// them, OnOpenFormShown reads them, and OnOpenFormClosed clears them.
        /// </summary>
        private Element key0Element;
        private Element key1Element;

        /// <summary>
        /// Starts in group mode on the group edit tab, setting the tab directly as well as the
        /// selector. Each tree gets its own context menu bar. Open buttons need only the matching
        /// Function, while add buttons also need bCreation.
        /// </summary>
        public FormUsersManagementManager()
        {
            this.Form.tsEdit.SelectedTab = this.Form.tiEditGroup;
            this.Form.usersManagementModeSelector.Value = UsersManagementMode.Group;

            this.Form.tvGroup.ContextMenuBar = this.Form.cmbGroupList;
            this.Form.tvUser.ContextMenuBar = this.Form.cmbUserList;

            this.Form.tvEditGroup.ContextMenuBar = this.Form.cmbEditGroupList;
            this.Form.tvEditUser.ContextMenuBar = this.Form.cmbEditUserList;

            this.usersFunction = CurrentUser.GetFunctionByType(typeof(FormUsersManager));
            this.userGroupFunction = CurrentUser.GetFunctionByType(typeof(FormUserGroupManager));

            this.Form.btnEditUserListOpenGroup.Enabled = this.userGroupFunction != null;
            this.Form.btnEditUserListOpenUser.Enabled = this.usersFunction != null;

            this.Form.btnEditGroupListOpenGroup.Enabled = this.userGroupFunction != null;
            this.Form.btnEditGroupListOpenUser.Enabled = this.usersFunction != null;

            this.Form.btnUserListOpenUser.Enabled = this.usersFunction != null;
            this.Form.btnEmployeeListAddEmployee.Enabled = (this.usersFunction != null && this.usersFunction.bCreation);

            this.Form.btnGroupListOpenGroup.Enabled = this.userGroupFunction != null;
            this.Form.btnGroupListAddGroup.Enabled = (this.userGroupFunction != null && this.userGroupFunction.bCreation);
        }

        /// <summary>
        /// Points the ecCle0 editor at the company query for the current user, after the base load
        /// has run.
        /// </summary>
        public override void Load()
        {
            base.Load();

            this.form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        /// <summary>
        /// Every handler attached here is detached in UnhandleEvents. The ListChanged handlers on
        /// the tables are attached in Open instead, because the tables only exist from then on.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.btnUserListOpenUser.Click += this.BtnUserListOpenUser_Click;
            this.Form.btnEmployeeListAddEmployee.Click += this.BtnEmployeeListAddEmployee_Click;

            this.Form.btnGroupListOpenGroup.Click += this.BtnGroupListOpenGroup_Click;
            this.Form.btnGroupListAddGroup.Click += this.BtnGroupListAddGroup_Click;

            this.Form.btnEditUserListDeleteCompany.Click += this.BtnEditUserListDeleteCompany_Click;
            this.Form.btnEditUserListDeleteGroup.Click += this.BtnEditUserListDeleteGroup_Click;

            this.Form.btnEditUserListOpenGroup.Click += this.BtnEditUserListOpenGroup_Click;
            this.Form.btnEditUserListOpenUser.Click += this.BtnEditUserListOpenUser_Click;

            this.Form.btnEditGroupListDeleteUser.Click += this.BtnEditGroupListDeleteUser_Click;

            this.Form.btnEditGroupListOpenGroup.Click += this.BtnEditGroupListOpenGroup_Click;
            this.Form.btnEditGroupListOpenUser.Click += this.BtnEditGroupListOpenUser_Click;

            this.Form.usersManagementModeSelector.ValueChanged += this.UsersManagementModeSelector_ValueChanged;

            this.Form.tvGroup.BeforeNodeDragStart += this.TvGroup_BeforeNodeDragStart;
            this.Form.tvGroup.NodeDragFeedback += this.TvGroup_NodeDragFeedback;
            this.Form.tvGroup.NodeDoubleClick += this.TvGroup_NodeDoubleClick;

            this.Form.tvUser.BeforeNodeDragStart += this.TvUser_BeforeNodeDragStart;
            this.Form.tvUser.NodeDragFeedback += this.TvUser_NodeDragFeedback;
            this.Form.tvUser.NodeDoubleClick += this.TvUser_NodeDoubleClick;

            this.Form.tvEditGroup.NodeDoubleClick += this.TvEditGroup_NodeDoubleClick;
            this.Form.tvEditGroup.DragOver += this.TvEditGroup_DragOver;
            this.Form.tvEditGroup.DragDrop += this.TvEditGroup_DragDrop;

            this.Form.tvEditUser.NodeDoubleClick += this.TvEditUser_NodeDoubleClick;

            this.Form.tvEditUser.DragOver += this.TvEditUser_DragOver;
            this.Form.tvEditUser.DragDrop += this.TvEditUser_DragDrop;

            this.Form.tvEditUser.KeyDown += this.TvEditUser_KeyDown;
            this.Form.tvEditGroup.KeyDown += this.TvEditGroup_KeyDown;

            this.Form.cmEditUserListGroupNode.PopupOpen += this.CmEditUserListGroupNode_PopupOpen;
            this.Form.cmEditUserListCompanyNode.PopupOpen += this.CmEditUserListCompanyNode_PopupOpen;
            this.Form.cmEditGroupListUserNode.PopupOpen += this.CmEditGroupListUserNode_PopupOpen;

            this.Form.btnImport.Click += this.BtnImport_Click;

            this.Form.btnCollapse.Click += this.BtnCollapse_Click;
            this.Form.btnExpand.Click += this.BtnExpand_Click;
        }

        /// <summary>
        /// Detaches each handler attached in HandleEvents. The order differs from HandleEvents, but
        /// every attached handler has a matching removal.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.btnUserListOpenUser.Click -= this.BtnUserListOpenUser_Click;
            this.Form.btnExpand.Click -= this.BtnExpand_Click;

            this.Form.btnGroupListOpenGroup.Click -= this.BtnGroupListOpenGroup_Click;
            this.Form.btnEmployeeListAddEmployee.Click -= this.BtnEmployeeListAddEmployee_Click;

            this.Form.tvGroup.BeforeNodeDragStart -= this.TvGroup_BeforeNodeDragStart;
            this.Form.tvGroup.NodeDragFeedback -= this.TvGroup_NodeDragFeedback;
            this.Form.tvGroup.NodeDoubleClick -= this.TvGroup_NodeDoubleClick;

            this.Form.btnEditUserListDeleteCompany.Click -= this.BtnEditUserListDeleteCompany_Click;
            this.Form.btnEditUserListDeleteGroup.Click -= this.BtnEditUserListDeleteGroup_Click;

            this.Form.cmEditUserListGroupNode.PopupOpen -= this.CmEditUserListGroupNode_PopupOpen;
            this.Form.cmEditGroupListUserNode.PopupOpen -= this.CmEditGroupListUserNode_PopupOpen;

            this.Form.tvEditGroup.DragDrop -= this.TvEditGroup_DragDrop;
            this.Form.tvEditGroup.KeyDown -= this.TvEditGroup_KeyDown;

            this.Form.tvUser.NodeDragFeedback -= this.TvUser_NodeDragFeedback;
            this.Form.tvUser.NodeDoubleClick -= this.TvUser_NodeDoubleClick;

            this.Form.tvEditUser.NodeDoubleClick -= this.TvEditUser_NodeDoubleClick;
            this.Form.tvEditGroup.DragOver -= this.TvEditGroup_DragOver;

            this.Form.btnEditUserListOpenGroup.Click -= this.BtnEditUserListOpenGroup_Click;
            this.Form.btnEditUserListOpenUser.Click -= this.BtnEditUserListOpenUser_Click;

            this.Form.usersManagementModeSelector.ValueChanged -= this.UsersManagementModeSelector_ValueChanged;

            this.Form.tvEditGroup.NodeDoubleClick -= this.TvEditGroup_NodeDoubleClick;
            this.Form.tvUser.BeforeNodeDragStart -= this.TvUser_BeforeNodeDragStart;

            this.Form.btnCollapse.Click -= this.BtnCollapse_Click;
            this.Form.cmEditUserListCompanyNode.PopupOpen -= this.CmEditUserListCompanyNode_PopupOpen;
            this.Form.btnEditGroupListDeleteUser.Click -= this.BtnEditGroupListDeleteUser_Click;

            this.Form.btnGroupListAddGroup.Click -= this.BtnGroupListAddGroup_Click;

            this.Form.tvEditUser.DragOver -= this.TvEditUser_DragOver;
            this.Form.tvEditUser.DragDrop -= this.TvEditUser_DragDrop;

            this.Form.tvEditUser.KeyDown -= this.TvEditUser_KeyDown;

            this.Form.btnEditGroupListOpenGroup.Click -= this.BtnEditGroupListOpenGroup_Click;
            this.Form.btnEditGroupListOpenUser.Click -= this.BtnEditGroupListOpenUser_Click;

            this.Form.btnImport.Click -= this.BtnImport_Click;
        }

        /// <summary>
        /// Hides the dock tabs of every Bar docked in the fill site, then runs the base logic. It
        /// then turns off the New and Delete buttons, since users, groups and links are added and
        /// removed through the tree actions. Import requires the users creation right.
        /// </summary>
        protected override void FormVisible()
        {
            // FillDockSite can be null, in which case no bar is touched.
            if (this.GetBarManager().FillDockSite != null)
            {
                foreach (Control control in this.GetBarManager().FillDockSite.Controls)
                {
                    DevComponents.DotNetBar.Bar bar = control as DevComponents.DotNetBar.Bar;

                    if (bar != null)
                    {
                        // bar is declared inside the loop, so each delegate captures its own Bar
                        // instead of the last one seen.
                        base.InvokeMethod((MethodInvoker)delegate
                        {
                            bar.AlwaysDisplayDockTab = false;
                        });
                    }
                }
            }

            base.FormVisible();

            this.DisableBtnDelete = true;
            this.DisableBtnNew = true;

            this.Form.btnImport.Enabled = (this.usersFunction != null && this.usersFunction.bCreation);
        }

        protected override void Cancel()
        {
            base.Cancel();
        }

        /// <summary>
        /// Loads the data, registers it, builds every tree, and only then subscribes to
        /// ListChanged. The handlers therefore only see changes made after the trees exist.
        /// </summary>
        protected override void Open(string Key)
        {
            base.Open(Key);

            this.usersTable = Users_Factory.GetAllVisibleUser();

            // With Multi set, the links, groups and companies cover every company visible to the
            // current user, and the link query takes -1 instead of a company id. Otherwise all
            // three are limited to CurrentCompany.ID. The user table is loaded the same way in
            // both cases.
            if (CurrentCompany.Multi)
            {
                this.groupForUsersTable = Group_ForUsers_Factory.GetByCpyIdForVisibleUser(-1);
                this.userGroupTable = UserGroup_Factory.GetAllUserGroupForCurentUser();
                this.companyTable = Company_Factory.GetAllCompanyForCurrentUser();
            }
            else
            {
                this.groupForUsersTable = Group_ForUsers_Factory.GetByCpyIdForVisibleUser(CurrentCompany.ID);
                this.companyTable = Company_Factory.GetById(CurrentCompany.ID);
                this.userGroupTable = UserGroup_Factory.GetByIdCompany(CurrentCompany.ID);
            }

            this.SpDatabase.Add(this.companyTable);
            this.SpDatabase.Add(this.usersTable);
            this.SpDatabase.Add(this.userGroupTable);
            this.SpDatabase.Add(this.groupForUsersTable);
            // Groups join companies on CPY_ID; links join groups on CPY_ID and users on USR_ID.
            this.SpDatabase.AddDependency(this.userGroupTable, "CPY_ID", this.companyTable, "CPY_ID", SqlBuilderRelationType.INNER_JOIN);
            this.SpDatabase.AddDependency(this.groupForUsersTable, "CPY_ID", this.userGroupTable, "CPY_ID", SqlBuilderRelationType.INNER_JOIN);
            this.SpDatabase.AddDependency(this.groupForUsersTable, "USR_ID", this.usersTable, "USR_ID", SqlBuilderRelationType.INNER_JOIN);

            // Each fill clears its own tree and reads only the tables, so the fills do not depend
            // on one another's order.
            this.FillUserTree();
            this.FillGroupTree();
            this.FillEditGroupTree();
            this.FillEditUserTree();
            this.FillEditUserTree();

            this.userGroupTable.ListChanged += this.UserGroupTable_ListChanged;
            this.usersTable.ListChanged += this.UsersTable_ListChanged;
            this.groupForUsersTable.ListChanged += this.GroupForUsersTable_ListChanged;
        }

        /// <summary>
        /// Runs when a child form opened through OpenModalFunction is shown. It focuses the form
        /// and passes this manager's table instances and the pending keys, so the child works on
        /// the same tables the trees are built from.
        /// </summary>
        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);

            if (managedForm != null)
            {
                managedForm.GetUserControl().Focus();

                // Group form: key0 is the company. key1 is the group when an existing group was
                // opened, and stays null for a new group, in which case SetCle1 is skipped.
                if (managedForm is FormUserGroupManager)
                {
                    var userGroupManager = (FormUserGroupManager)managedForm;

                    userGroupManager.UsergroupTableEnter = this.userGroupTable;

                    userGroupManager.SetCle0(this.key0Element.Name, this.key0Element.ID, true);

                    if (this.key1Element != null)
                        userGroupManager.SetCle1(this.key1Element.Name, this.key1Element.ID);
                }
                else if (managedForm is FormUsersManager)
                {
                    // User form: key0 is the user when one was opened. For a new user both keys
                    // are null and SetCle0 is skipped.
                    var usersManager = (FormUsersManager)managedForm;

                    usersManager.UsersTable = this.usersTable;
                    usersManager.GroupForUsersTable = this.groupForUsersTable;

                    if (this.key0Element != null)
                        usersManager.SetCle0(this.key0Element.Name, this.key0Element.ID, false);
                }
            }
        }

        /// <summary>
        /// Clears the pending keys once any child form closes, so a later open starts only from
        /// what OpenUser or OpenUserGroup sets next.
        /// </summary>
        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);

            this.key1Element = null;
            this.key0Element = null;
        }

        /// <summary>
        /// Rebuilds a company-then-group tree into nodes. For tvEditGroup, each group also gets one
        /// UserNode per link row, keyed on the link so deletions can find it. For tvGroup, the
        /// nodes get the list context menus and no users. Existing nodes are disposed before Clear
        /// so they stop listening to row PropertyChanged.
        /// </summary>
        private void FillGroupNodes(NodeCollection nodes)
        {
            // The mode is chosen by comparing collection references; any collection other than
            // tvEditGroup's is built in the tvGroup style.
            bool isGroup = nodes == this.Form.tvEditGroup.Nodes;

            foreach (Node node in nodes)
                node.Dispose();

            nodes.Clear();

            foreach (Company_Row company in this.companyTable)
            {
                var companyNode = new CompanyNode(company);
                // Company nodes start expanded in both group trees.
                companyNode.Expanded = true;

                if (!isGroup)
                    companyNode.ContextMenu = this.Form.cmGroupListCompanyNode;

                nodes.Add(companyNode);

                // Groups come from the company's CPY_USERGROUP child rows. A row whose wrapper is
                // not a UserGroup_Row is skipped.
                DataRow[] rows = company.DataRow.GetChildRows("CPY_USERGROUP");

                if (rows != null)
                {
                    foreach (DataRow row in rows)
                    {
                        var userGroup = row.ToSpRow() as UserGroup_Row;

                        if (userGroup != null)
                        {
                            var userGroupNode = new UserGroupNode(userGroup);

                            if (!isGroup)
                            {
                                userGroupNode.ContextMenu = this.Form.cmGroupListGroupNode;
                            }
                            else
                            {
                                userGroupNode.ContextMenu = this.Form.cmEditGroupListGroupNode;

                                // Member links are the group's UGR_GROUP_FORUSERS child rows. Each
                                // one becomes a member node under this group.
                                var rows2 = userGroup.DataRow.GetChildRows("UGR_GROUP_FORUSERS");

                                for (int i = 0; i < rows2.Length; i++)
                                {
                                    DataRow row2 = rows2[i];

                                    var groupForUsers = row2.ToSpRow() as Group_ForUsers_Row;

                                    if (groupForUsers != null)
                                    {
                                        // The member user is the link's USR_GROUP parent row. The
                                        // third argument adds the name and first-name cells.
                                        var users = row2.GetParentRow("USR_GROUP").ToSpRow() as Users_Row;

                                        var userNode = new UserNode(users, groupForUsers, true);
                                        userNode.ContextMenu = this.Form.cmEditGroupListUserNode;

                                        userGroupNode.Nodes.Add(userNode);
                                    }
                                }
                            }

                            companyNode.Nodes.Add(userGroupNode);
                        }
                    }
                }
            }
        }

        private void FillGroupTree()
        {
            this.FillGroupNodes(this.Form.tvGroup.Nodes);
        }

        private void FillEditGroupTree()
        {
            this.FillGroupNodes(this.Form.tvEditGroup.Nodes);
        }

        /// <summary>
        /// Rebuilds the flat user list as children of SpNode, one UserNode per row in usersTable,
        /// disposing the old nodes first. These nodes show the login and the state image, without
        /// name cells.
        /// </summary>
        private void FillUserTree()
        {
            foreach (Node node in this.Form.SpNode.Nodes)
                node.Dispose();

            this.Form.SpNode.Nodes.Clear();

            foreach (Users_Row users in this.usersTable)
            {
                var userNode = new UserNode(users, null, !(this.Form.SpNode.Nodes == this.Form.SpNode.Nodes));
                userNode.ContextMenu = this.Form.cmUserListUserNode;

                this.Form.SpNode.Nodes.Add(userNode);
            }
        }

        /// <summary>
        /// Rebuilds tvEditUser as user, then company, then group. Each user's link rows come from
        /// the USR_GROUP_WEBELEMENTS relation. Each link's group and that group's company are
        /// looked up through parent relations, and a link is skipped if any of the three rows is
        /// missing.
        /// </summary>
        private void FillEditUserTree()
        {
            foreach (Node node in this.Form.tvEditUser.Nodes)
                node.Dispose();

            this.Form.tvEditUser.Nodes.Clear();

            foreach (Users_Row users in this.usersTable)
            {
                var userNode = new UserNode(users, null, true);
                userNode.ContextMenu = this.Form.cmEditUserListUserNode;

                this.Form.tvEditUser.Nodes.Add(userNode);

                // Example: a user linked to groups 4 and 9 of one company gets a single company
                // node holding two group nodes.
                DataRow[] webGroupCompany = users.DataRow.GetChildRows("USR_GROUP_WEBELEMENTS");

                if (webGroupCompany != null)
                {
                    foreach (DataRow dr in webGroupCompany)
                    {
                        DataRow drUserGroup = dr.GetParentRow("UGR_GROUP_FORUSERS");

                        if (drUserGroup != null)
                        {
                            DataRow drCompany = drUserGroup.GetParentRow("UGR_COMPANY");

                            if (drCompany != null)
                            {
                                var company = drCompany.ToSpRow() as Company_Row;
                                var link = dr.ToSpRow() as Group_ForUsers_Row;
                                var userGroup = drUserGroup.ToSpRow() as UserGroup_Row;

                                if (company != null && link != null && userGroup != null)
                                {
                                    // Reuses the company node already under this user, matched by
                                    // reference on the row, so that links into one company are
                                    // grouped together.
                                    var companyNode = FindChildNodeByDataKey(userNode, company) as CompanyNode;

                                    if (companyNode == null)
                                    {
                                        companyNode = new CompanyNode(company);
                                        companyNode.ContextMenu = this.Form.cmEditUserListCompanyNode;

                                        userNode.Nodes.Add(companyNode);
                                    }

                                    // The group node carries the link row, which becomes its
                                    // DataKey. GroupForUsersTable_ListChanged finds it by that
                                    // link on deletion, and the delete actions read LinkRow from
                                    // it.
                                    var userGroupNode = new UserGroupNode(userGroup, link);
                                    userGroupNode.ContextMenu = this.Form.cmEditUserListGroupNode;

                                    companyNode.Nodes.Add(userGroupNode);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the group form modally. With a node, it needs a CompanyNode parent, which group
        /// nodes have in tvGroup, tvEditGroup and tvEditUser alike, and sets both keys to that
        /// company and group. With null, it opens a new group, which requires bCreation and a
        /// CompanyNode selected in tvGroup. Without the user-group Function nothing happens.
        /// </summary>
        private void OpenUserGroup(UserGroupNode node)
        {
            if (this.userGroupFunction != null)
            {
                if (node != null)
                {
                    var companyNode = node.Parent as CompanyNode;

                    if (companyNode != null)
                    {
                        this.key0Element = new Element(companyNode.Row.CPY_NAM.ToString().Trim(), companyNode.Row.CPY_ID.ToInt32());
                        this.key1Element = new Element(node.Row.UGR_NAM.ToString().Trim(), node.Row.UGR_ID.ToInt32());

                        this.OpenModalFunction(this.userGroupFunction, true);
                    }
                }
                else if (this.userGroupFunction.bCreation)
                {
                    // Only tvGroup's selection is read here, even when the request came from
                    // another tree's button.
                    var companyNode = this.Form.tvGroup.SelectedNode as CompanyNode;

                    if (companyNode != null)
                    {
                        // key1Element is not set on this path.
                        this.key0Element = new Element(companyNode.Row.CPY_NAM.ToString().Trim(), companyNode.Row.CPY_ID.ToInt32());

                        this.OpenModalFunction(this.userGroupFunction, true);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the user form modally. For a node, key0 is set to the user's login and id. With
        /// null and bCreation, both keys are cleared for a new user. Without the users Function
        /// nothing happens.
        /// </summary>
        private void OpenUser(UserNode node)
        {
            if (this.usersFunction != null)
            {
                if (node != null)
                {
                    this.key0Element = new Element(node.Row.USR_LOG.ToString().Trim(), node.Row.USR_ID.ToInt32());
                    this.key1Element = null;

                    this.OpenModalFunction(this.usersFunction, true);
                }
                else if (this.usersFunction.bCreation)
                {
                    this.key0Element = null;
                    this.key1Element = null;

                    this.OpenModalFunction(this.usersFunction, true);
                }
            }
        }

        /// <summary>
        /// Keeps tvGroup and tvEditGroup in step with userGroupTable. An added group is appended
        /// under its company in both trees, and the company node is created when absent. A removed
        /// group's node is detached from both trees. A Reset rebuilds both group trees and
        /// tvEditUser.
        /// </summary>
        private void UserGroupTable_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // AddedItem is the table's latest addition. Its company comes through the
                // CPY_USERGROUP parent relation.
                var company = ((UserGroup_Row)this.userGroupTable.AddedItem).DataRow.GetParentRow("CPY_USERGROUP").ToSpRow() as Company_Row;

                if (company != null)
                {
                    CompanyNode companyNode = null;

                    // FindNodeByDataKey matches on the row object, which is each CompanyNode's
                    // DataKey.
                    companyNode = this.Form.tvGroup.FindNodeByDataKey(company) as CompanyNode;

                    if (companyNode == null)
                    {
                        companyNode = new CompanyNode(company);
                        companyNode.ContextMenu = this.Form.cmGroupListCompanyNode;

                        this.Form.tvGroup.Nodes.Add(companyNode);
                    }

                    if (companyNode != null)
                    {
                        var userGroupNode = new UserGroupNode(this.userGroupTable.AddedItem);
                        userGroupNode.ContextMenu = this.Form.cmGroupListGroupNode;

                        companyNode.Nodes.Add(userGroupNode);
                    }

                    companyNode = null;

                    // tvEditGroup gets its own node instances, built separately from the ones just
                    // added to tvGroup.
                    companyNode = this.Form.tvEditGroup.FindNodeByDataKey(company) as CompanyNode;

                    if (companyNode == null)
                    {
                        companyNode = new CompanyNode(company);

                        this.Form.tvEditGroup.Nodes.Add(companyNode);
                    }

                    if (companyNode != null)
                    {
                        var userGroupNode = new UserGroupNode(this.userGroupTable.AddedItem);
                        userGroupNode.ContextMenu = this.Form.cmEditGroupListGroupNode;

                        companyNode.Nodes.Add(userGroupNode);
                    }
                }
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                UserGroupNode userGroupNode = null;

                // Lookup by RemovedItem works because group nodes in both group trees carry no
                // link row, so their DataKey is the group row itself.
                userGroupNode = this.Form.tvGroup.FindNodeByDataKey(this.userGroupTable.RemovedItem) as UserGroupNode;

                if (userGroupNode != null && userGroupNode.Parent != null)
                    userGroupNode.Parent.Nodes.Remove(userGroupNode);

                userGroupNode = null;

                userGroupNode = this.Form.tvEditGroup.FindNodeByDataKey(this.userGroupTable.RemovedItem) as UserGroupNode;

                if (userGroupNode != null && userGroupNode.Parent != null)
                    userGroupNode.Parent.Nodes.Remove(userGroupNode);
            }
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                // tvEditUser is rebuilt as well, because its group nodes show group names.
                this.FillGroupTree();
                this.FillEditGroupTree();
                this.FillEditUserTree();
            }
        }

        /// <summary>
        /// Adds a new user to the list under SpNode and at the root of tvEditUser, removes a
        /// deleted user from tvUser and tvEditUser, and rebuilds the trees on Reset. The edit-tree
        /// node gets name cells; the list node does not.
        /// </summary>
        private void UsersTable_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                UserNode userNode = null;

                {
                    userNode = new UserNode(this.usersTable.AddedItem, null);
                    userNode.ContextMenu = this.Form.cmUserListUserNode;

                    this.Form.SpNode.Nodes.Add(userNode);

                    userNode = new UserNode(this.usersTable.AddedItem, null, true);
                    userNode.ContextMenu = this.Form.cmEditUserListUserNode;

                    this.Form.tvEditUser.Nodes.Add(userNode);
                }
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                UserNode userNode = null;

                // The list node sits under SpNode, so it is removed through its Parent, while the
                // edit node is a root of tvEditUser.
                userNode = this.Form.tvUser.FindNodeByDataKey(this.usersTable.RemovedItem) as UserNode;

                if (userNode != null && userNode.Parent != null)
                    userNode.Parent.Nodes.Remove(userNode);

                userNode = null;

                userNode = this.Form.tvEditUser.FindNodeByDataKey(this.usersTable.RemovedItem) as UserNode;

                if (userNode != null)
                    this.Form.tvEditUser.Nodes.Remove(userNode);
            }
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                // tvEditGroup is rebuilt too, since its member nodes show user data.
                this.FillUserTree();
                this.FillEditGroupTree();
                this.FillEditUserTree();
            }
        }

        /// <summary>
        /// Mirrors each link row in both edit trees. An added link becomes a UserNode under its
        /// group in tvEditGroup, and a UserGroupNode under its user's company node in tvEditUser,
        /// creating that company node if needed. A deleted link is found in each tree by its
        /// DataKey, the link row. Reset rebuilds both edit trees.
        /// </summary>
        private void GroupForUsersTable_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // The user is reached through the link's USR_GROUP parent. With no user, the
                // tvEditGroup part is skipped, but the tvEditUser part below still runs its own
                // checks.
                var users = ((Group_ForUsers_Row)this.groupForUsersTable.AddedItem).DataRow.GetParentRow("USR_GROUP").ToSpRow() as Users_Row;

                if (users != null)
                {
                    var node = new UserNode(users, this.groupForUsersTable.AddedItem, true);

                    node.ContextMenu = this.Form.cmEditGroupListUserNode;

                    UserGroup_Row userGroup = null;

                    var drUserGroup = this.groupForUsersTable.AddedItem.DataRow.GetParentRow("UGR_GROUP_FORUSERS");

                    if (drUserGroup != null)
                        userGroup = drUserGroup.ToSpRow() as UserGroup_Row;

                    if (userGroup != null)
                    {
                        UserGroupNode userGroupNode = null;

                        // If the group has no node in tvEditGroup, the new member node is not
                        // attached anywhere.
                        userGroupNode = this.Form.tvEditGroup.FindNodeByDataKey(userGroup) as UserGroupNode;

                        if (userGroupNode != null)
                        {
                            userGroupNode.Nodes.Add(node);
                        }
                    }
                }

                // The link's group, its user and the group's company must all exist. The
                // assignment inside the condition runs only after the first two checks pass.
                var drLinkedUserGroup = this.groupForUsersTable.AddedItem.DataRow.GetParentRow("UGR_GROUP_FORUSERS");
                var drUsers = this.groupForUsersTable.AddedItem.DataRow.GetParentRow("USR_GROUP");
                DataRow drCompany;

                if (drLinkedUserGroup != null && drUsers != null && (drCompany = drLinkedUserGroup.GetParentRow("UGR_COMPANY")) != null)
                {
                    var linkedUsers = drUsers.ToSpRow() as Users_Row;
                    var company = drCompany.ToSpRow() as Company_Row;
                    var link = this.groupForUsersTable.AddedItem.DataRow.ToSpRow() as Group_ForUsers_Row;
                    var linkedUserGroup = drLinkedUserGroup.ToSpRow() as UserGroup_Row;

                    if (company != null && link != null && linkedUserGroup != null && linkedUsers != null)
                    {
                        // The user's root node in tvEditUser carries no link, so it is keyed on
                        // the user row.
                        UserNode userNode2 = this.Form.tvEditUser.FindNodeByDataKey(linkedUsers) as UserNode;

                        if (userNode2 != null)
                        {
                            // Example: linking user 12 to a group of company 3 when user 12
                            // already shows a company 3 node adds the group node there; otherwise
                            // a company 3 node is created first.
                            var companyNode = FindChildNodeByDataKey(userNode2, company) as CompanyNode;

                            if (companyNode == null)
                            {
                                if (userNode2 != null)
                                {
                                    companyNode = new CompanyNode(company);
                                    companyNode.ContextMenu = this.Form.cmEditUserListCompanyNode;

                                    userNode2.Nodes.Add(companyNode);
                                }
                            }
                            {
                                var userGroupNode = new UserGroupNode(linkedUserGroup, link);
                                userGroupNode.ContextMenu = this.Form.cmEditUserListGroupNode;

                                companyNode.Nodes.Add(userGroupNode);
                            }
                        }
                    }
                }
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // Both lookups work because link-bearing nodes use the link row as DataKey, so the
                // same RemovedItem matches one node in each tree.
                var userNode = this.Form.tvEditGroup.FindNodeByDataKey(this.groupForUsersTable.RemovedItem) as UserNode;

                if (userNode != null)
                    userNode.Parent.Nodes.Remove(userNode);

                var userGroupNode = this.Form.tvEditUser.FindNodeByDataKey(this.groupForUsersTable.RemovedItem) as UserGroupNode;

                if (userGroupNode != null)
                {
                    var companyNode = userGroupNode.Parent as CompanyNode;

                    if (companyNode != null)
                    {
                        companyNode.Nodes.Remove(userGroupNode);
                    }
                    // When the last group goes, the empty company node is dropped from its user
                    // node.
                    if (companyNode.Nodes.Count == 0)
                    {
                        companyNode.Parent.Nodes.Remove(companyNode);
                    }
                }
            }
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                this.FillEditGroupTree();
                this.FillEditUserTree();
            }
        }

        /// <summary>
        /// Only group nodes can be dragged out of tvGroup, and only with the users Function and
        /// bModification. Every other case, including a null Function, cancels the drag.
        /// </summary>
        private void TvGroup_BeforeNodeDragStart(object sender, AdvTreeNodeCancelEventArgs e)
        {
            if (this.usersFunction != null)
            {
                if (this.usersFunction.bModification)
                {
                    e.Cancel = !(e.Node is UserGroupNode);
                    return;
                }
            }

            e.Cancel = true;
        }

        /// <summary>
        /// tvGroup is a drag source only; nothing can be dropped onto it.
        /// </summary>
        private void TvGroup_NodeDragFeedback(object sender, TreeDragFeedbackEventArgs e)
        {
            e.AllowDrop = false;
        }

        /// <summary>
        /// Switches to group mode, which shows the group edit tab through the selector's
        /// ValueChanged handler. It then selects the node for the same row in tvEditGroup, where
        /// company and group nodes are also keyed by their own rows.
        /// </summary>
        private void TvGroup_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Form.usersManagementModeSelector.Value = UsersManagementMode.Group;

                var rowNode = e.Node as RowNodeBase;

                if (rowNode != null)
                {
                    Node node;

                    if ((node = this.Form.tvEditGroup.FindNodeByDataKey(rowNode.Row)) != null)
                        this.Form.tvEditGroup.SelectedNode = node;
                }
            }
        }

        /// <summary>
        /// Same rule as tvGroup, applied to user nodes.
        /// </summary>
        private void TvUser_BeforeNodeDragStart(object sender, AdvTreeNodeCancelEventArgs e)
        {
            if (this.usersFunction != null)
            {
                if (this.usersFunction.bModification)
                {
                    e.Cancel = !(e.Node is UserNode);
                    return;
                }
            }

            e.Cancel = true;
        }

        /// <summary>
        /// tvUser is a drag source only; nothing can be dropped onto it.
        /// </summary>
        private void TvUser_NodeDragFeedback(object sender, TreeDragFeedbackEventArgs e)
        {
            e.AllowDrop = false;
        }

        /// <summary>
        /// Switches to user mode and selects the user's root node in tvEditUser, which is keyed by
        /// the same user row.
        /// </summary>
        private void TvUser_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Form.usersManagementModeSelector.Value = UsersManagementMode.Users;

                var rowNode = e.Node as RowNodeBase;

                if (rowNode != null)
                {
                    Node node;

                    if ((node = this.Form.tvEditUser.FindNodeByDataKey(rowNode.Row)) != null)
                        this.Form.tvEditUser.SelectedNode = node;
                }
            }
        }

        /// <summary>
        /// Allows a drop only when every dragged node is a UserGroupNode, the user has
        /// bModification, and the pointer is over a UserNode whose USR_ID differs from
        /// CurrentUser.ID. A mixed selection makes GetNodesType return null and is refused. The
        /// hovered node must be the user itself, because its company and group children are not
        /// UserNodes.
        /// </summary>
        private void TvEditUser_DragOver(object sender, DragEventArgs e)
        {
            // DragEventArgs gives screen coordinates, hence the PointToClient call before
            // GetNodeAt.
            var point = new Point(e.X, e.Y);
            var nodesType = GetNodesType(GetDraggedNodes(e));

            if (nodesType != null)
            {
                if (nodesType == typeof(UserGroupNode))
                {
                    if (this.usersFunction != null)
                    {
                        if (this.usersFunction.bModification)
                        {
                            var node = this.Form.tvEditUser.GetNodeAt(this.Form.tvEditUser.PointToClient(point)) as UserNode;

                            if (node != null)
                            {
                                int login = node.Row.USR_ID.ToInt32();

                                if (login != CurrentUser.ID)
                                {
                                    e.Effect = DragDropEffects.All;

                                    return;
                                }
                            }

                            e.Effect = DragDropEffects.None;

                            return;
                        }
                    }
                }
            }

            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Repeats the DragOver checks, then adds one link row for each dropped group not yet
        /// linked to the target user. Example: dropping groups 5 and 7 on user 12 when link 12-5
        /// already exists adds only 12-7. The nodes appear through GroupForUsersTable_ListChanged,
        /// not here.
        /// </summary>
        private void TvEditUser_DragDrop(object sender, DragEventArgs e)
        {
            if (this.usersFunction != null)
            {
                if (this.usersFunction.bModification)
                {
                    var point = new Point(e.X, e.Y);
                    var nodes = GetDraggedNodes(e);
                    var nodesType = GetNodesType(nodes);

                    if (nodesType != null)
                    {
                        if (nodesType == typeof(UserGroupNode))
                        {
                            var node = this.Form.tvEditUser.GetNodeAt(this.Form.tvEditUser.PointToClient(point)) as UserNode;

                            if (node != null && node.Row.USR_ID.ToInt32() != CurrentUser.ID)
                            {
                                foreach (UserGroupNode nodeAdd in nodes)
                                {
                                    // A non-null result from FindPrimaryKey means this user and
                                    // group are already linked.
                                    if (this.groupForUsersTable.FindPrimaryKey(node.Row.USR_ID, nodeAdd.Row.UGR_ID) == null)
                                    {
                                        // The row is built against the underlying DataTable and
                                        // then handed to NewRow, which adds it to
                                        // groupForUsersTable.
                                        var newRow = new Group_ForUsers_Row((DataTable)this.groupForUsersTable.GetTable());

                                        newRow.UGR_ID = nodeAdd.Row.UGR_ID;
                                        newRow.USR_ID = node.Row.USR_ID;

                                        this.groupForUsersTable.NewRow(newRow);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delete removes links: one link for a selected group node, or every group link under a
        /// selected company node, and both require bModification. Return opens the selected group
        /// or user.
        /// </summary>
        private void TvEditUser_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                if (this.usersFunction != null)
                {
                    if (this.usersFunction.bModification)
                    {
                        // Links are collected first and removed afterwards, because each Remove
                        // can raise ListChanged, whose handler detaches group nodes from the
                        // company node being walked.
                        var removeList = new List<Group_ForUsers_Row>();

                        if (this.Form.tvEditUser.SelectedNode is UserGroupNode)
                        {
                            removeList.Add(((UserGroupNode)this.Form.tvEditUser.SelectedNode).LinkRow);
                        }
                        else if (this.Form.tvEditUser.SelectedNode is CompanyNode)
                        {
                            int i;
                            var node = (CompanyNode)this.Form.tvEditUser.SelectedNode;

                            for (i = node.Nodes.Count - 1; i >= 0; i--)
                            {
                                UserGroupNode node2;

                                if ((node2 = node.Nodes[i] as UserGroupNode) != null)
                                    removeList.Add(node2.LinkRow);
                            }
                        }

                        // Links whose USR_ID equals CurrentUser.ID are kept.
                        foreach (Group_ForUsers_Row row in removeList)
                        {
                            if (row.USR_ID.ToInt32() != CurrentUser.ID)
                                this.groupForUsersTable.Remove(row);
                        }
                    }
                }
            }
            else if (e.KeyData == Keys.Return)
            {
                // Return on a company node opens nothing.
                if (this.Form.tvEditUser.SelectedNode is UserGroupNode)
                {
                    this.OpenUserGroup(this.Form.tvEditUser.SelectedNode as UserGroupNode);
                }
                else if (this.Form.tvEditUser.SelectedNode is UserNode)
                {
                    this.OpenUser(this.Form.tvEditUser.SelectedNode as UserNode);
                }
            }
        }

        /// <summary>
        /// Only the left button acts, and company nodes are ignored.
        /// </summary>
        private void TvEditUser_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (e.Node is UserGroupNode)
                {
                    this.OpenUserGroup(e.Node as UserGroupNode);
                }
                else if (e.Node is UserNode)
                {
                    this.OpenUser(e.Node as UserNode);
                }
            }
        }

        /// <summary>
        /// Accepts only drags made entirely of UserNodes, with bModification, over a group node in
        /// tvEditGroup. The current user is not refused here, but is skipped when the drop happens.
        /// </summary>
        private void TvEditGroup_DragOver(object sender, DragEventArgs e)
        {
            var point = new Point(e.X, e.Y);
            var firstNode = GetNodesType(GetDraggedNodes(e));

            if (firstNode != null)
            {
                if (firstNode == typeof(UserNode))
                {
                    if (this.usersFunction != null)
                    {
                        if (this.usersFunction.bModification)
                        {
                            if (this.Form.tvEditGroup.GetNodeAt(this.Form.tvEditGroup.PointToClient(point)) is UserGroupNode)
                            {
                                e.Effect = DragDropEffects.All;
                                return;
                            }

                            e.Effect = DragDropEffects.None;
                            return;
                        }
                    }
                }
            }

            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Links each dropped user to the group under the pointer, except the current user and
        /// users already in that group. Example: dropping users 12 and 15 on group 5 when link 15-5
        /// already exists adds only 12-5.
        /// </summary>
        private void TvEditGroup_DragDrop(object sender, DragEventArgs e)
        {
            if (this.usersFunction != null)
            {
                if (this.usersFunction.bModification)
                {
                    var point = new Point(e.X, e.Y);
                    var nodes = GetDraggedNodes(e);
                    var nodesType = GetNodesType(nodes);

                    if (nodesType != null)
                    {
                        if (nodesType == typeof(UserNode))
                        {
                            var node = this.Form.tvEditGroup.GetNodeAt(this.Form.tvEditGroup.PointToClient(point)) as UserGroupNode;

                            if (node != null)
                            {
                                foreach (UserNode nodeAdd in nodes)
                                {
                                    if (nodeAdd.Row.USR_ID.ToInt32() != CurrentUser.ID)
                                    {
                                        if (this.groupForUsersTable.FindPrimaryKey(nodeAdd.Row.USR_ID, node.Row.UGR_ID) == null)
                                        {
                                            var newRow = new Group_ForUsers_Row((DataTable)this.groupForUsersTable.GetTable());

                                            newRow.UGR_ID = node.Row.UGR_ID;
                                            newRow.USR_ID = nodeAdd.Row.USR_ID;

                                            this.groupForUsersTable.NewRow(newRow);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delete on a member node removes its link, provided the user has bModification and the
        /// link does not belong to the current user. Return opens the selected group or user.
        /// </summary>
        private void TvEditGroup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                if (this.Form.tvEditGroup.SelectedNode is UserNode)
                {
                    if (this.usersFunction != null)
                    {
                        if (this.usersFunction.bModification)
                        {
                            var row = ((UserNode)this.Form.tvEditGroup.SelectedNode).LinkRow;

                            if (row.USR_ID.ToInt32() != CurrentUser.ID)
                                this.groupForUsersTable.Remove(row);
                        }
                    }
                }
            }
            else if (e.KeyData == Keys.Return)
            {
                if (this.Form.tvEditGroup.SelectedNode is UserGroupNode)
                {
                    this.OpenUserGroup(this.Form.tvEditGroup.SelectedNode as UserGroupNode);
                }
                else if (this.Form.tvEditGroup.SelectedNode is UserNode)
                {
                    this.OpenUser(this.Form.tvEditGroup.SelectedNode as UserNode);
                }
            }
        }

        /// <summary>
        /// Only the left button acts, and company nodes are ignored.
        /// </summary>
        private void TvEditGroup_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (e.Node is UserGroupNode)
                {
                    this.OpenUserGroup(e.Node as UserGroupNode);
                }
                else if (e.Node is UserNode)
                {
                    this.OpenUser(e.Node as UserNode);
                }
            }
        }

        /// <summary>
        /// A selection that is not a user node passes null, which OpenUser treats as a new-user
        /// request when bCreation is set.
        /// </summary>
        private void BtnUserListOpenUser_Click(object sender, EventArgs e)
        {
            this.OpenUser(this.Form.tvUser.SelectedNode as UserNode);
        }

        /// <summary>
        /// Acts only when the SpNode root itself is selected, and then opens the user form for a
        /// new user.
        /// </summary>
        private void BtnEmployeeListAddEmployee_Click(object sender, EventArgs e)
        {
            if (this.Form.tvUser.SelectedNode == this.Form.SpNode)
                this.OpenUser(null);
        }

        /// <summary>
        /// Null asks OpenUserGroup for a new group under the company selected in tvGroup.
        /// </summary>
        private void BtnGroupListAddGroup_Click(object sender, EventArgs e)
        {
            this.OpenUserGroup(null);
        }

        /// <summary>
        /// A selection that is not a group node passes null and takes the new-group path.
        /// </summary>
        private void BtnGroupListOpenGroup_Click(object sender, EventArgs e)
        {
            this.OpenUserGroup(this.Form.tvGroup.SelectedNode as UserGroupNode);
        }

        /// <summary>
        /// The same null rule applies: a non-user selection leads to the new-user path.
        /// </summary>
        private void BtnEditUserListOpenUser_Click(object sender, EventArgs e)
        {
            this.OpenUser(this.Form.tvEditUser.SelectedNode as UserNode);
        }

        /// <summary>
        /// The same null rule applies: a non-group selection leads to the new-group path, which
        /// reads tvGroup's selection.
        /// </summary>
        private void BtnEditUserListOpenGroup_Click(object sender, EventArgs e)
        {
            this.OpenUserGroup(this.Form.tvEditUser.SelectedNode as UserGroupNode);
        }

        /// <summary>
        /// Removes the selected group's link from the table, and the node disappears through
        /// GroupForUsersTable_ListChanged. Rights and the current-user check are applied when the
        /// menu opens, in CmEditUserListGroupNode_PopupOpen.
        /// </summary>
        private void BtnEditUserListDeleteGroup_Click(object sender, EventArgs e)
        {
            if (this.Form.tvEditUser.SelectedNode is UserGroupNode)
                this.groupForUsersTable.Remove(((UserGroupNode)this.Form.tvEditUser.SelectedNode).LinkRow);
        }

        /// <summary>
        /// Gathers every group link under the selected company node before removing any, since each
        /// removal detaches one of those nodes. The enable check is in
        /// CmEditUserListCompanyNode_PopupOpen.
        /// </summary>
        private void BtnEditUserListDeleteCompany_Click(object sender, EventArgs e)
        {
            if (this.Form.tvEditUser.SelectedNode is CompanyNode)
            {
                var removeList = new List<Group_ForUsers_Row>();

                int i;
                var node = (CompanyNode)this.Form.tvEditUser.SelectedNode;

                for (i = node.Nodes.Count - 1; i >= 0; i--)
                {
                    UserGroupNode node2;

                    if ((node2 = node.Nodes[i] as UserGroupNode) != null)
                        removeList.Add(node2.LinkRow);
                }

                foreach (Group_ForUsers_Row row in removeList)
                    this.groupForUsersTable.Remove(row);
            }
        }

        private void BtnEditGroupListOpenUser_Click(object sender, EventArgs e)
        {
            this.OpenUser(this.Form.tvEditGroup.SelectedNode as UserNode);
        }

        private void BtnEditGroupListOpenGroup_Click(object sender, EventArgs e)
        {
            this.OpenUserGroup(this.Form.tvEditGroup.SelectedNode as UserGroupNode);
        }

        /// <summary>
        /// Removes the selected member's link; the enable check is in
        /// CmEditGroupListUserNode_PopupOpen.
        /// </summary>
        private void BtnEditGroupListDeleteUser_Click(object sender, EventArgs e)
        {
            if (this.Form.tvEditGroup.SelectedNode is UserNode)
                this.groupForUsersTable.Remove(((UserNode)this.Form.tvEditGroup.SelectedNode).LinkRow);
        }

        /// <summary>
        /// Enables group removal only with bModification, and only when the owning user is not the
        /// current user. The owning user sits two levels up: the group node is under a company
        /// node, which is under the user node.
        /// </summary>
        private void CmEditUserListGroupNode_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            this.Form.btnEditUserListDeleteGroup.Enabled = this.usersFunction != null && this.usersFunction.bModification && ((UserNode)this.Form.tvEditUser.SelectedNode.Parent.Parent).Row.USR_ID.ToInt32() != CurrentUser.ID;
        }

        /// <summary>
        /// The company node's parent in tvEditUser is its user.
        /// </summary>
        private void CmEditUserListCompanyNode_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            this.Form.btnEditUserListDeleteCompany.Enabled = this.usersFunction != null && this.usersFunction.bModification && ((UserNode)this.Form.tvEditUser.SelectedNode.Parent).Row.USR_ID.ToInt32() != CurrentUser.ID;
        }

        /// <summary>
        /// Here the selected node is the member user itself.
        /// </summary>
        private void CmEditGroupListUserNode_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            this.Form.btnEditGroupListDeleteUser.Enabled = this.usersFunction != null && this.usersFunction.bModification && ((UserNode)this.Form.tvEditGroup.SelectedNode).Row.USR_ID.ToInt32() != CurrentUser.ID;
        }

        /// <summary>
        /// Suspends binding while importing. Pending edits are offered for saving first, and the
        /// import dialog opens only if the Save button is disabled afterwards. The dialog receives
        /// this manager's usersTable instance.
        /// </summary>
        private void BtnImport_Click(object sender, EventArgs e)
        {
            this.SuspendBindingNormeLinBase = true;

            if (this.Form.tsBtnSave.Enabled)
                this.AskUserToSave();

            if (!this.Form.tsBtnSave.Enabled)
            {
                using (var form = new FormImportAdUsersManager(this.usersTable))
                {
                    form.Load();
                    form.ShowDialog();
                }
            }

            // The flag is cleared whether or not the dialog was shown.
            this.SuspendBindingNormeLinBase = false;
        }

        /// <summary>
        /// Acts on both edit trees, not on the list trees.
        /// </summary>
        private void BtnCollapse_Click(object sender, EventArgs e)
        {
            this.Form.tvEditUser.CollapseAll();
            this.Form.tvEditGroup.CollapseAll();
        }

        private void BtnExpand_Click(object sender, EventArgs e)
        {
            this.Form.tvEditUser.ExpandAll();
            this.Form.tvEditGroup.ExpandAll();
        }

        /// <summary>
        /// Maps the selector to the edit tab. Any value other than Group or Users throws.
        /// </summary>
        private void UsersManagementModeSelector_ValueChanged(object sender, EventArgs e)
        {
            if (this.Form.usersManagementModeSelector.Value == UsersManagementMode.Group)
            {
                this.Form.tsEdit.SelectedTab = this.Form.tiEditGroup;
            }
            else if (this.Form.usersManagementModeSelector.Value == UsersManagementMode.Users)
            {
                this.Form.tsEdit.SelectedTab = this.Form.tiEditUser;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Checks only direct children and compares DataKey by reference, since both sides are
        /// typed as object. Returns null when no child matches.
        /// </summary>
        private static Node FindChildNodeByDataKey(Node parent, object dataKey)
        {
            foreach (Node node in parent.Nodes)
            {
                if (node.DataKey == dataKey)
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the exact runtime type shared by all the nodes, or null for a null, empty or
        /// mixed array. Example: two UserNodes give typeof(UserNode), while a UserNode with a
        /// UserGroupNode gives null. A subclass counts as a different type.
        /// </summary>
        private static Type GetNodesType(Node[] nodes)
        {
            if (nodes != null)
                if (nodes.Length > 0)
                {
                    Type Result = null;

                    for (int i = 0; i < nodes.Length; i++)
                    {
                        var node = nodes[i];

                        if (Result == null)
                            Result = node.GetType();

                        if (node.GetType() != Result)
                            return null;
                    }

                    return Result;
                }

            return null;
        }

        /// <summary>
        /// Reads the dragged nodes from the data object, trying a Node array, then a single Node,
        /// then each node class in turn. Returns null if none is present, which makes GetNodesType
        /// reject the drag.
        /// </summary>
        private static Node[] GetDraggedNodes(DragEventArgs e)
        {
            Node[] Result = null;

            if (e.Data.GetDataPresent(typeof(Node[])))
            {
                Result = (Node[])e.Data.GetData(typeof(Node[]));
            }
            else if (e.Data.GetDataPresent(typeof(Node)))
            {
                Result = new Node[1];

                Result[0] = (Node)e.Data.GetData(typeof(Node));
            }
            else if (e.Data.GetDataPresent(typeof(UserGroupNode)))
            {
                Result = new Node[1];

                Result[0] = (UserGroupNode)e.Data.GetData(typeof(UserGroupNode));
            }
            else if (e.Data.GetDataPresent(typeof(UserNode)))
            {
                Result = new Node[1];

                Result[0] = (UserNode)e.Data.GetData(typeof(UserNode));
            }

            return Result;
        }

        /// <summary>
        /// Tree node bound to one row. The row is the DataKey that FindNodeByDataKey matches, and
        /// the node's display follows the row's PropertyChanged through ResetBinding.
        /// </summary>
        private abstract class RowNodeBase : Node 
        {
            protected NormeLin.Row row;

            /// <summary>
            /// Called with null to refresh everything, or with the changed property name to refresh
            /// only the matching part.
            /// </summary>
            protected abstract void ResetBinding(string propertyName);

            public NormeLin.Row Row
            {
                get
                {
                    return this.row;
                }
            }

            /// <summary>
            /// Throws on a null row. ResetBinding runs here, inside the base constructor, before
            /// derived constructors have set their own fields.
            /// </summary>
            public RowNodeBase(NormeLin.Row row)
            {
                if (row == null)
                    throw new ArgumentNullException();

                this.row = row;

                this.DataKey = this.row;

                this.ResetBinding(null);
                this.row.PropertyChanged += this.Row_PropertyChanged;
            }

            private void Row_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                this.ResetBinding(e.PropertyName);
            }

            /// <summary>
            /// Unsubscribes so a disposed node stops reacting to row changes. The fill methods
            /// dispose old nodes before clearing for this reason.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (this.row != null)
                {
                    this.row.PropertyChanged -= this.Row_PropertyChanged;
                    this.row = null;
                }

                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Adds a Row property typed as TRow that hides the untyped base property. Code holding a
        /// RowNodeBase reference still gets the untyped row.
        /// </summary>
        private abstract class RowNode<TRow> : RowNodeBase where TRow : NormeLin.Row
        {
            public TRow Row
            {
                get
                {
                    return (TRow)this.row;
                }
            }

            public RowNode(TRow row)
                : base(row)
            {
            }
        }

        /// <summary>
        /// Node that may also carry a Group_ForUsers_Row link. When a link is given, it replaces
        /// the row as DataKey, so the node is found by its link rather than its row; without a
        /// link, the row stays the key.
        /// </summary>
        private abstract class LinkedRowNode<TRow> : RowNode<TRow> where TRow : NormeLin.Row
        {
            private Group_ForUsers_Row linkRow;

            public Group_ForUsers_Row LinkRow
            {
                get
                {
                    return this.linkRow;
                }
            }

            public LinkedRowNode(TRow row, Group_ForUsers_Row linkRow)
                : base(row)
            {
                // Set after the base constructor has already made the row the key, so a non-null
                // link overwrites it.
                this.linkRow = linkRow;

                if (this.linkRow != null)
                    this.DataKey = this.linkRow;
            }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);

                if (this.linkRow != null)
                    this.linkRow = null;
            }
        }

        /// <summary>
        /// Shows the login as text and a state image. With withInfos it adds name and first-name
        /// cells, which the edit trees use.
        /// </summary>
        private class UserNode : LinkedRowNode<Users_Row>
        {
            private bool withInfos;
            private Cell firstNameCell;
            private Cell nameCell;

            public UserNode(Users_Row row, Group_ForUsers_Row groupForUsersRow, bool withInfos = false)
                : base(row, groupForUsersRow)
            {
                // withInfos is still false while the base constructor's ResetBinding runs, so the
                // cell updates are skipped there. This constructor repeats ResetBinding once the
                // cells exist.
                this.withInfos = withInfos;

                if (this.withInfos)
                {
                    this.nameCell = new Cell();
                    this.Cells.Add(this.nameCell);

                    this.firstNameCell = new Cell();
                    this.Cells.Add(this.firstNameCell);

                    this.ResetBinding(null);
                }
            }

            protected override void ResetBinding(string propertyName = null)
            {
                if (string.IsNullOrEmpty(propertyName) || propertyName == "USR_LOG")
                    this.Text = this.Row.USR_LOG.ToString().Trim();

                if (string.IsNullOrEmpty(propertyName) || propertyName == "USR_ACT")
                {
                    // A true USR_ACT selects image index 2, and a false one selects index 3.
                    if ((this.Row.USR_ACT.ToBoolean()))
                    {
                        this.ImageIndex = 2;
                    }
                    else
                    {
                        this.ImageIndex = 3;
                    }
                }

                if (this.withInfos)
                {
                    if (string.IsNullOrEmpty(propertyName) || propertyName == "USR_NAM")
                        this.nameCell.Text = this.Row.USR_NAM.ToString().Trim();
                }

                if (this.withInfos)
                {
                    if (string.IsNullOrEmpty(propertyName) || propertyName == "USR_FNM")
                        this.firstNameCell.Text = this.Row.USR_FNM.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Group node shown with image index 1. A link row is passed only for the group nodes in
        /// tvEditUser.
        /// </summary>
        private class UserGroupNode : LinkedRowNode<UserGroup_Row>
        {
            public UserGroupNode(UserGroup_Row row, Group_ForUsers_Row groupForUsersRow = null)
                : base(row, groupForUsersRow)
            {
                this.ImageIndex = 1;
            }

            protected override void ResetBinding(string propertyName = null)
            {
                if (string.IsNullOrEmpty(propertyName) || propertyName == "UGR_NAM")
                    this.Text = this.Row.UGR_NAM.ToString().Trim();
            }
        }

        /// <summary>
        /// Company node shown with image index 0. It never carries a link, so its DataKey is always
        /// its company row.
        /// </summary>
        private class CompanyNode : RowNode<Company_Row>
        {
            public CompanyNode(Company_Row row)
                : base(row)
            {
                this.ImageIndex = 0;
            }

            protected override void ResetBinding(string propertyName = null)
            {
                if (string.IsNullOrEmpty(propertyName) || propertyName == "CPY_NAM")
                    this.Text = this.Row.CPY_NAM.ToString().Trim();
            }
        }
    }
}
