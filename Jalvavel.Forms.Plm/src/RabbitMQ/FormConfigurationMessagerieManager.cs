/*
 * Drives a messaging configuration screen: message groups are edited as a tree, message types and
 * standard messages in two grids, and side panels list workstations, sites, departments, users and
 * employees that can be dragged into the tree. AfterOpenAndNew loads every table and registers the
 * group, type and standard tables with SpDatabase only when all three loaded; otherwise the screen
 * is made read-only. It then builds the grid columns and calls RefreshListType, which rebinds the
 * grids, empties and refills the side panels and rebuilds the tree from the flat group table. Tree
 * edits write straight to the group table: a drop sets a row's MGP_PID from its new parent, and a
 * delete removes the row and its descendants. Double-clicks and New buttons open modal child
 * managers after ForceUserToSave, with SuspendBindingNormeLinBase set while they are open, and the
 * affected data is reloaded or redrawn when they close.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using NormeLin.Base.Employee;
using NormeLin.Base.Lock;
using NormeLin.Base.Messagerie;
using NormeLin.Base.Users;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using Core = ValvoNia;

namespace Jalvavel.Forms.Plm.RabbitMQ
{
    public class FormConfigurationMessagerieManager : FormStandardManager<FormConfigurationMessagerie>
    {
        #region Varaibles Locales

        /// <summary>
        /// Workstations of the current company, loaded by LoadData and sorted by type into the
        /// workstation, department and site panels.
        /// </summary>
        private Ws_Table m_wsTable;
        /// <summary>
        /// Employees of the current company; they fill the employee panel and are handed to the
        /// standard message editor.
        /// </summary>
        private Employee_Table m_employeesTable = null;
        /// <summary>
        /// Users from GetAllVisibleUser; they fill the user panel and are handed to the standard
        /// message editor.
        /// </summary>
        private Users_Table m_userTable = null;

        /// <summary>
        /// Flat table of message groups: each row's MGP_PID holds its parent's MGP_ID and DBNull
        /// marks a root. The tree is rebuilt from it, and drops and deletes write back to it.
        /// </summary>
        private MessageGroup_Table m_messageGroupsTable = null;
        /// <summary>
        /// Row of the last group opened for editing by OpenUser, or null when a new group was
        /// requested.
        /// </summary>
        private MessageGroup_Row m_messageGroupRow = null;
        /// <summary>
        /// Message types; the table is replaced by a fresh load each time the type editor closes.
        /// </summary>
        private MessageType_Table m_messageTypesTable = null;
        /// <summary>
        /// Row of the last type opened for editing by OpenType, or null for a new type.
        /// </summary>
        private MessageType_Row m_messageTypeRow = null;
        /// <summary>
        /// Standard messages; the table is replaced by a fresh load each time the standard message
        /// editor closes.
        /// </summary>
        private MessageStandard_Table m_messageStandardTable = null;
        /// <summary>
        /// Row of the last standard message opened by OpenStandard, or null for a new one.
        /// </summary>
        private MessageStandard_Row m_messageStandardRow = null;

        #endregion Fin Varaibles Locales

        #region Constructeur

        /// <summary>
        /// Selects the types tab first and creates the lock from the manager name and the form's
        /// FN; the lock key is only set later in AfterOpenAndNew, once the data has loaded.
        /// </summary>
        public FormConfigurationMessagerieManager()
        {

            // Initialisation du conteneur de languettes sur la languette affichée en premier
            Form.tabStrip.SelectedTab = Form.tiTypes;

            // Token unique de lock
            LockStandard = new LockStandard(Name, FormConfigurationMessagerie.FN);
        }

        #endregion Fin Constructeur

        #region Redéfinition Méthodes

        /// <summary>
        /// Hides the site and department panels when Param.GestionSiteDept is off;
        /// RefreshListWorkStation applies the same rule each time it refills them.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();
            if(!Param.GestionSiteDept)
            {
                Form.sbpiDepartement.Visible = false;
                Form.sbpiSite.Visible = false;
            }
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // LoadData must run first, because every step below reads the tables it sets.
            LoadData();

            // All three editable tables must have loaded for the screen to be editable; if any is
            // null, no table is registered, no lock key is set and the screen becomes read-only.
            if(m_messageGroupsTable != null && m_messageTypesTable != null && m_messageStandardTable != null)
            {
                SpDatabase.Add(m_messageGroupsTable);
                SpDatabase.Add(m_messageTypesTable);
                SpDatabase.Add(m_messageStandardTable);

                // Self-dependency on the group table: MGP_ID is linked to the MGP_PID of the rows
                // that point to it, so the parent-child relation inside the table is declared to
                // SpDatabase.
                SpDatabase.AddDependency(m_messageGroupsTable, new string[] { MessageGroup_Cols.MGP_ID }, m_messageGroupsTable, new string[] { MessageGroup_Cols.MGP_PID });

                // Token unique de lock
                LockStandard.Key = LockKey.Key();
            }
            else
            {
                // Mise à jour des droits
                SetDroits(new Core.Base.Function());
                // With rights taken from an empty Function, bar2 is disabled and the types grid is
                // set to read-only.
                Form.bar2.Enabled = false;
                Form.dgvTypes.Function = Function;
                Form.dgvTypes.SetReadOnly(true);
            }
            // Columns are added after the branch, so both the editable and the read-only screen
            // get them; RefreshListType then binds and fills everything.
            BuildGridTypeMessage();
            BuildGridMessageStandard();
            RefreshListType();
        }

        protected override void Cancel()
        {
            base.Cancel();

            // The tree, panels and grids are redrawn from the tables as they stand after the base
            // cancel.
            RefreshListType();
        }

        /// <summary>
        /// Subscribes exactly the handlers that UnhandleEvents removes; the two lists must stay in
        /// step, or a handler could end up subscribed twice.
        /// </summary>
        protected override void HandleEvents()
        {
            Form.biNewGroupe.Click += bs_NewGroup_Click;

            Form.atvGroupesMessagerie.NodeDoubleClick += Grid_NodeDoubleClick;
            Form.dgvTypes.CellDoubleClick += Grid_CellDoubleClick;
            Form.dgvMessageStandard.CellDoubleClick += Grid_Standard_CellDoubleClick;

            Form.dgvMessageStandard.ClickBtnNew += Grid_Standard_ButtonNewClick;
            Form.dgvTypes.ClickBtnNew += Grid_TypeMessage_ButtonNewClick;

            Form.biDeleteGroupe.Click += AdvTreeMsgur_NodeDelete;
            Form.atvGroupesMessagerie.GiveFeedback += AdvTreeMsgur_GiveFeedback;
            Form.atvGroupesMessagerie.NodeDragFeedback += AdvTreeMsgur_NodeDragFeedback;
            Form.atvGroupesMessagerie.DragEnter += AdvTreeMsgur_DragEnter;
            Form.atvGroupesMessagerie.DragOver += AdvTreeMsgur_DragOver;
            Form.atvGroupesMessagerie.BeforeNodeDrop += AdvTreeMsgur_BeforeNodeDrop;

            Form.dgvTypes.BeforeDelete += dgvTypes_BeforeDelete;

            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            Form.biNewGroupe.Click -= bs_NewGroup_Click;

            Form.atvGroupesMessagerie.NodeDoubleClick -= Grid_NodeDoubleClick;
            Form.dgvTypes.CellDoubleClick -= Grid_CellDoubleClick;
            Form.dgvMessageStandard.CellDoubleClick -= Grid_Standard_CellDoubleClick;

            Form.dgvMessageStandard.ClickBtnNew -= Grid_Standard_ButtonNewClick;
            Form.dgvTypes.ClickBtnNew -= Grid_TypeMessage_ButtonNewClick;

            Form.biDeleteGroupe.Click -= AdvTreeMsgur_NodeDelete;
            Form.atvGroupesMessagerie.GiveFeedback -= AdvTreeMsgur_GiveFeedback;
            Form.atvGroupesMessagerie.NodeDragFeedback -= AdvTreeMsgur_NodeDragFeedback;
            Form.atvGroupesMessagerie.DragEnter -= AdvTreeMsgur_DragEnter;
            Form.atvGroupesMessagerie.DragOver -= AdvTreeMsgur_DragOver;
            Form.atvGroupesMessagerie.BeforeNodeDrop -= AdvTreeMsgur_BeforeNodeDrop;

            Form.dgvTypes.BeforeDelete -= dgvTypes_BeforeDelete;

            base.UnhandleEvents();
        }

        #endregion Fin Redéfinition Méthodes

        #region Drag & Drop

        #region Delete

        /// <summary>
        /// Deletes the selected tree node and its whole subtree from both the tree and the group
        /// table; nothing happens when no group node is selected.
        /// </summary>
        private void AdvTreeMsgur_NodeDelete(object sender, EventArgs e)
        {
            var selectedGroupeMsgNode = Form.atvGroupesMessagerie.SelectedNode as MessageGroupNode;
            if (selectedGroupeMsgNode != null)
                DeleteNodeAndChildren(selectedGroupeMsgNode);
        }

        #endregion DelNode


        #region ajout d'un nouveau groupe de message

        private void bs_NewGroup_Click(object sender, EventArgs e)
        {
            // Opens the group editor without a key, so that a new group is created.
            OpenUser(true);
        }

        private void Grid_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
        {
            // Double-clicking a group node opens the group editor on that node's underlying row;
            // other node types are ignored.
            var selectedGroupeMsgNode = e.Node as MessageGroupNode;
            if (selectedGroupeMsgNode != null)
                OpenUser(false, selectedGroupeMsgNode.UnderlyingMessageGroup);
        }

        private void cmdShowMessageType_Click(object sender, DataGridViewCellEventArgs e)
        {
            // Previews the clicked type as an alert: its name is the title, MTP_TYP and MTP_COL
            // are cast to the message enums, and 5 is passed as the fallback to ToInt32 for
            // MTP_DUR.
            var selectedRow = Form.dgvTypes.Rows[e.RowIndex].DataBoundItem as MessageType_Row;
            if (selectedRow != null)
                Helper.ShowMessageAlert(selectedRow.MTP_NAM.ToStringValue(), Traduction.TradWord(""), (MessageType)selectedRow.MTP_TYP.ToInt32(), (MessageColor)selectedRow.MTP_COL.ToInt32(), selectedRow.MTP_DUR.ToInt32(5));
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header was double-clicked, so no type is opened.
            if (e.RowIndex < 0)
                return;

            var selectedRow = Form.dgvTypes.Rows[e.RowIndex].DataBoundItem as MessageType_Row;
            OpenType(false, selectedRow);
        }

        private void Grid_TypeMessage_ButtonNewClick(object sender, EventArgs e)
        {
            OpenType(true);
        }

        private void dgvTypes_BeforeDelete(object sender, CancelEventArgs e)
        {
            // Cancels the grid's deletion unless the current row is a type whose MTP_DEL converts
            // to true; deletion is also cancelled when the row is not bound to a MessageType_Row.
            var currentRow = Form.dgvTypes.CurrentRow.DataBoundItem as MessageType_Row;

            if (currentRow == null || !currentRow.MTP_DEL.ToBoolean()){
                e.Cancel = true;
            }
        }

        #endregion Fin ajout d'un nouveau groupe de message

        #region Message Standard

        private void Grid_Standard_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header was double-clicked, so no standard message is
            // opened.
            if (e.RowIndex < 0)
                return;

            var selectedRow = Form.dgvMessageStandard.Rows[e.RowIndex].DataBoundItem as MessageStandard_Row;
            OpenStandard(false, selectedRow);
        }

        private void Grid_Standard_ButtonNewClick(object sender, EventArgs e)
        {
            OpenStandard(true);
        }

        /// <summary>
        /// Previews a standard message as an alert, using the display settings of its message type.
        /// </summary>
        private void cmdConfigSee_Click(System.Object sender, DataGridViewCellEventArgs e)
        {
            // When the row's MTP_ID matches no type, the first type whose MTP_DEL is false is used
            // instead; if none is found either, nothing is shown.
            void checkAndUpdateDB(MessageStandard_Row row)
            {
                //On récupère le type du message, sinon le premier type actif
                var messageType = m_messageTypesTable.FindPrimaryKey(row.MTP_ID.ToInt32());

                if (messageType == null)
                {
                    messageType = m_messageTypesTable.FirstOrDefault(item => !item.MTP_DEL.ToBoolean());
                }
                // Information and Blue are the fallbacks passed to ToEnumType when the type's
                // MTP_TYP or MTP_COL does not convert.
                if (messageType != null)
                {
                    //On affiche le message d'une durée type
                    Helper.ShowMessageAlert(row.MGS_NAM.ToStringValue(), row.MGS_MESSAGE.ToStringValue(), messageType.MTP_TYP.ToEnumType(MessageType.Information), messageType.MTP_COL.ToEnumType(MessageColor.Blue), messageType.MTP_DUR.ToInt32());

                }
                return;
            }

            var selectedRow = Form.dgvMessageStandard.Rows[e.RowIndex].DataBoundItem as MessageStandard_Row;
            if(selectedRow != null)
                   checkAndUpdateDB(selectedRow);
        }

        #endregion Fin Message Standard


        #region Drag

        private void AdvTreeMsgur_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // While a move is in progress, the standard drag cursors are kept.
            if ((e.Effect & DragDropEffects.Move) == DragDropEffects.Move)
            {
                e.UseDefaultCursors = true;
            }
        }

        /// <summary>
        /// While a node is dragged over the tree, decides whether it may be dropped under
        /// e.ParentNode or, when that is null, at root level, where only group nodes with a title
        /// no other root already has are allowed.
        /// </summary>
        private void AdvTreeMsgur_NodeDragFeedback(object sender, TreeDragFeedbackEventArgs e)
        {
            var targetNode = e.ParentNode as MessageGroupNode;
            var draggedNode = e.DragNode as MessageGroupNode;

            if (targetNode != null)
            {
                // Cas de la hiérarchie de groupe de messages
                if (draggedNode.TypeEx == MessageTypeEx.MessageGroupe)
                {
                    // Group nodes may only sit at root level, so dropping one under any node is
                    // refused.
                    e.AllowDrop = false;
                    return;
                }
                //On vérifie si depuis le parent courant, si on a bien les bon children type
                e.AllowDrop = MessageGroupNode.AreCompatible(targetNode.AncestorsTypes, draggedNode.ChildrenTypes);

                //On vérifie si la node pour le drag n'existe pas déjà parmi le target
                foreach (MessageGroupNode groupNode in targetNode.Nodes)
                {
                    // A sibling with the same Text under the target refuses the drop even when the
                    // types are compatible; the comparison is ordinal and case-sensitive.
                    if (groupNode.Text.Equals(draggedNode.Text))
                    {
                        e.AllowDrop = false;
                        return;
                    }
                }
            }
            else
            {
                // Cas des racines
                if (draggedNode.TypeEx == MessageTypeEx.MessageGroupe)
                    e.AllowDrop = IsNotTitleOfAnotherDragNode(draggedNode.Text);
                else
                    e.AllowDrop = false;
            }
        }

        /// <summary>
        /// Returns false when a root node already has exactly this text; a null or empty text
        /// passes. Only roots are checked, not deeper nodes.
        /// </summary>
        private bool IsNotTitleOfAnotherDragNode(string p_w)
        {
            if (string.IsNullOrEmpty(p_w))
                return true;

            // on vérifie si on est en train de dragger un node avec le même titre qu'une racine existante
            foreach (MessageGroupNode groupNode in Form.atvGroupesMessagerie.Nodes)
            {
                if (groupNode.Text.Equals(p_w))
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Writes the drop into the group table. In this method targetNode holds the dropped node
        /// (e.Node) and draggedNode holds its new parent (e.NewParentNode).
        /// </summary>
        private void AdvTreeMsgur_BeforeNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            //On récupère le node cible
            var targetNode = e.Node as MessageGroupNode;

            if(targetNode != null)
            {
                // When GetMessageGroupRow2Add returns a row, it is passed to NewRow on the group
                // table; otherwise the node's existing row is re-parented.
                var stateRow = targetNode.GetMessageGroupRow2Add();

                if (stateRow != null)
                {
                    m_messageGroupsTable.NewRow(stateRow);
                }
                else stateRow = targetNode.UnderlyingMessageGroup;


                var draggedNode = e.NewParentNode as MessageGroupNode;

                // Example: a drop under a node whose row has MGP_ID 12 sets MGP_PID to 12, while a
                // drop at root sets DBNull, which RefreshTreeViewMessageGroup reads as a root.
                if (draggedNode != null)
                {
                    // Unwrap
                    stateRow.MGP_PID = draggedNode.UnderlyingMessageGroup.MGP_ID.ToInt32();
                }
                else
                {
                    // Wrap
                    stateRow.MGP_PID = DBNull.Value;
                }
            }

        }

        #endregion Fin Drag

        #region DragDrop

        private void AdvTreeMsgur_DragEnter(object sender, DragEventArgs e)
        {
            // Only data carrying a Node gets the Move effect; anything else gets None here.
            if (e.Data.GetDataPresent(typeof(Node)))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Turns a workstation, user or employee item dragged from a side panel into a
        /// MessageGroupNode and puts it into the drag data.
        /// </summary>
        private void AdvTreeMsgur_DragOver(object sender, DragEventArgs e)
        {
            // Without a loaded group table, there is no table to build the new row on.
            if (m_messageGroupsTable == null)
                return;

            // Si les données contiennent déjà un node, il n'y a rien à faire
            if (e.Data.GetDataPresent(typeof(Node)))
            {
                return;
            }
            Node node = null;

            // Item types are tried in the order workstation, user, employee; GetData returns null
            // for an absent format, so the cast yields null and the next type is tried.
            var workstationItem = (WorkstationItem)e.Data.GetData(typeof(WorkstationItem));
            if (workstationItem != null)
            {
                // An unavailable item produces no node, so there is nothing to drop.
                if (workstationItem.Available)
                {
                    // The row is built on the group table's DataTable and carries the item text as
                    // MGP_NAM, the Workstation type and the item's subtype, the current company
                    // and the WS_ID; Tag is set to 1 on the node.
                    node = new MessageGroupNode(new MessageGroup_Row(m_messageGroupsTable.GetTable())
                    {
                        // on met dans le nom du node la valeur du label workstation Item
                        MGP_NAM = workstationItem.Text,
                        MGP_TYP = MessageTypeEx.Workstation,
                        MGP_SUB_TYP = workstationItem.ItemSubType,
                        CPY_ID = CurrentCompany.ID,
                        WS_ID = workstationItem.WsRow.WS_ID
                    },
                    workstationItem
                    , null)
                    { Tag = 1 };
                    e.Data.SetData(new[] { node });
                }
            }
            else
            {
                var userItem = (UserItem)e.Data.GetData(typeof(UserItem));
                if (userItem != null)
                {
                    if (userItem.Available)
                    {
                        // Same construction for a user, keyed by USR_ID and with no subtype.
                        node = new MessageGroupNode(new MessageGroup_Row(m_messageGroupsTable.GetTable())
                        {
                            MGP_NAM = userItem.Text,
                            MGP_TYP = MessageTypeEx.User,
                            CPY_ID = CurrentCompany.ID,
                            USR_ID = userItem.UserRow.USR_ID.ToInt32()
                        },
                        userItem,
                        null)
                        { Tag = 1 };

                        e.Data.SetData(new[] { node });

                    }
                }
                else
                {
                    var employeeItem = (EmployeeItem)e.Data.GetData(typeof(EmployeeItem));
                    if (employeeItem != null)
                    {
                        if (employeeItem.Available)
                        {
                            // Same construction for an employee, keyed by EMP_ID and with no
                            // subtype.
                            node = new MessageGroupNode(new MessageGroup_Row(m_messageGroupsTable.GetTable())
                            {
                                MGP_NAM = employeeItem.Text,
                                MGP_TYP = MessageTypeEx.Employee,
                                CPY_ID = CurrentCompany.ID,
                                EMP_ID = employeeItem.EmployeeRow.EMP_ID.ToInt32()
                            },
                            employeeItem,
                            null)
                            { Tag = 1 };

                            e.Data.SetData(new[] { node });
                        }
                    }
                }
            }

            // The arrow cursor is set only when a node was built during this call.
            if (node != null)
            {
                Form.Cursor = Cursors.Arrow;
            }
        }

        #endregion DragDrop

        #endregion Drag & Drop

        #region Tool Methods

        #region Load Data

        /// <summary>
        /// Replaces every table with a fresh load; workstations, employees and groups are loaded
        /// for the current company, while types and standard messages are loaded whole.
        /// </summary>
        private void LoadData()
        {
            // chargement des workstations
            m_wsTable = Ws_Factory.GetByCpyId(CurrentCompany.ID);

            // Chargement des users
            m_userTable = Users_Factory.GetAllVisibleUser();

            //Chargement des employées
            m_employeesTable = Employee_Factory.GetByCpyId(CurrentCompany.ID);

            //Chargement des types de messages
            m_messageTypesTable = MessageType_Factory.GetAll();

            //Chargement des groupes de messages
            m_messageGroupsTable = MessageGroup_Factory.GetHierarchy(CurrentCompany.ID, null, -1);

            //Chargement des types de messages standard
            m_messageStandardTable = MessageStandard_Factory.GetAll();

        }

        #endregion Fin Load Data

        #region Build

        /// <summary>
        /// Adds the type grid's columns in display order: colour image, type image, name (500
        /// wide), duration (150), message, and a 32-wide preview button wired to
        /// cmdShowMessageType_Click; all but the button are frozen.
        /// </summary>
        private void BuildGridTypeMessage()
        {
            #region Type Message Grid
            SP_ImageColumn ButtonColorCell = SP_DataGridViewColumn.AddImageColumn("Color", SP_ImageColumnType.colColor, true);
            ButtonColorCell.Frozen = true;
            ButtonColorCell.ToolTipText = Traduction.TradWord("");
            Form.dgvTypes.Columns.Add(ButtonColorCell);

            SP_ImageColumn Type = SP_DataGridViewColumn.AddImageColumn(MessageType_Cols.MTP_TYP, SP_ImageColumnType.colMessageType, true);
            Type.Frozen = true;
            Type.ToolTipText = Traduction.TradWord("");
            Form.dgvTypes.Columns.Add(Type);

            DataGridViewColumn m_dgName = SP_DataGridViewColumn.AddTextBoxColumn(MessageType_Cols.MTP_NAM, FormConfigurationMessagerie.FN);
            m_dgName.Frozen = true;
            m_dgName.HeaderText = Traduction.TradWord("");
            m_dgName.Width = 500;
            Form.dgvTypes.Columns.Add(m_dgName);

            DataGridViewColumn m_Duration = SP_DataGridViewColumn.AddTextBoxColumn(MessageType_Cols.MTP_DUR, FormConfigurationMessagerie.FN);
            m_Duration.Frozen = true;
            m_Duration.HeaderText = Traduction.TradWord(ValvoNia.Base.ListeColMessage.MTP_DUR);
            m_Duration.Width = 150;
            Form.dgvTypes.Columns.Add(m_Duration);

            DataGridViewColumn m_Message = SP_DataGridViewColumn.AddTextBoxColumn(MessageType_Cols.MTP_MESSAGE, FormConfigurationMessagerie.FN);
            m_Message.Frozen = true;
            m_Message.HeaderText = Traduction.TradWord(ValvoNia.Base.ListeColMessage.MTP_MESSAGE) + @" (*)";
            Form.dgvTypes.Columns.Add(m_Message);

            SP_ButtonDataGridViewColumn buttonShowType = new SP_ButtonDataGridViewColumn()
            {
                ico = Properties.Resources.Messagerie_ShowMsgType
            };
            buttonShowType.ActionClick += cmdShowMessageType_Click;
            buttonShowType.Width = 32;
            buttonShowType.ToolTipText = Traduction.TradWord("");
            Form.dgvTypes.Columns.Add(buttonShowType);
            #endregion Fin Type Message Grid
        }

        /// <summary>
        /// Adds the standard grid's columns: name (500), type key MTP_ID shown as text (200),
        /// message (200), a frozen 32-wide preview button wired to cmdConfigSee_Click, and an
        /// address column that fills the remaining width and is the only one not frozen.
        /// </summary>
        private void BuildGridMessageStandard()
        {
            #region Standard Message
            DataGridViewColumn m_dgName = SP_DataGridViewColumn.AddTextBoxColumn(MessageStandard_Cols.MGS_NAM, FormConfigurationMessagerie.FN);
            m_dgName.Frozen = true;
            m_dgName.HeaderText = Traduction.TradWord("");
            m_dgName.Width = 500;
            Form.dgvMessageStandard.Columns.Add(m_dgName);

            // Type de message
            DataGridViewColumn messageType = SP_DataGridViewColumn.AddTextBoxColumn(MessageStandard_Cols.MTP_ID, FormConfigurationMessagerie.FN);
            messageType.Frozen = true;
            messageType.HeaderText = Traduction.TradWord(ListeColMessage.MGS_TYPE);
            messageType.Width = 200;
            Form.dgvMessageStandard.Columns.Add(messageType);

            DataGridViewColumn m_Message = SP_DataGridViewColumn.AddTextBoxColumn(MessageStandard_Cols.MGS_MESSAGE, FormConfigurationMessagerie.FN);
            m_Message.Frozen = true;
            m_Message.HeaderText = Traduction.TradWord(ListeColMessage.MESSAGE);
            m_Message.Width = 200;
            Form.dgvMessageStandard.Columns.Add(m_Message);

            SP_ButtonDataGridViewColumn buttonConfigSee = new SP_ButtonDataGridViewColumn()
            {
                ico = Properties.Resources.Find
            };
            buttonConfigSee.ActionClick += cmdConfigSee_Click;
            buttonConfigSee.ToolTipText = Traduction.TradWord(ListeColMessage.SHOW_MSG_TYPE);
            buttonConfigSee.Width = 32;
            buttonConfigSee.Frozen = true;
            Form.dgvMessageStandard.Columns.Add(buttonConfigSee);

            DataGridViewColumn m_Address = SP_DataGridViewColumn.AddTextBoxColumn(MessageStandard_Cols.MGS_ADDRESS, FormConfigurationMessagerie.FN);
            m_Address.HeaderText = Traduction.TradWord(ListeColMessage.MGS_ADDRESS);
            m_Address.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Form.dgvMessageStandard.Columns.Add(m_Address);
            #endregion Fin Standard Message
        }

        #endregion Fin Build

        #region Refresh

        /// <summary>
        /// Rebinds both grids and rebuilds the panels and the tree. Each panel is emptied before it
        /// is refilled, because the Refresh methods only add items. The first RefreshData empties
        /// the tree before RefreshTreeViewMessageGroup adds nodes, and the second one finds it
        /// already empty.
        /// </summary>
        private void RefreshListType()
        {
            Form.bsMessageType.DataSource = m_messageTypesTable;
            ClearListWorkStation();
            ClearListEmployee();
            RefreshData();
            ClearListUser();
            RefreshData();
            RefreshListWorkStation();
            RefreshListEmployee();
            RefreshListUser();
            RefreshTreeViewMessageGroup();
            Form.bsMessageStandard.DataSource = m_messageStandardTable;
        }

        /// <summary>
        /// Rebuilds the tree from the flat table. Rows are sorted by their depth along the MGP_PID
        /// chain, so roots come first and each parent is looked up in the nodes already built. A row
        /// whose parent has not been built yet is added as a root, and its MGP_PID is cleared in
        /// the table itself, so the change is saved with the next save.
        /// </summary>
        private void RefreshTreeViewMessageGroup()
        {
            if (m_messageGroupsTable == null)
                return;

            // Nodes déjà créées, pour retrouver les parents
            var nodes = new List<MessageGroupNode>();

            // On parcourt la liste de message_group courante
            foreach (var messageGroup in m_messageGroupsTable.OrderBy(item => GetGroupDepth(item)))
            {
                // Rows without an MGP_ID are not shown and cannot serve as parents.
                if (messageGroup.MGP_ID == DBNull.Value)
                {
                    //Ignore
                    continue;
                }

                // Si le parent est le parent principal
                if (messageGroup.MGP_PID == DBNull.Value)
                {
                    var messageNode = new MessageGroupNode(messageGroup, null, null);
                    Form.atvGroupesMessagerie.Nodes.Add(messageNode);
                    nodes.Add(messageNode);
                }
                else
                {
                    // On récupère la première node dont l'id correspond au parent du groupe courant
                    var parentNode = nodes.FirstOrDefault(item => item?.MessageGroupId == messageGroup.MGP_PID.ToInt32());

                    // Example: rows 1 (no parent), 2 (parent 1) and 3 (parent 2) get depths 0, 1
                    // and 2, so 1 becomes a root, 2 goes under 1 and 3 under 2. A row with parent
                    // 9 where no row has ID 9 gets depth 1, finds no node and takes the else
                    // branch.
                    if (parentNode != null)
                    {
                        //On créer une nouveau groupe de message Node avec les data du message courante + node parent
                        var messageNode = new MessageGroupNode(messageGroup, null, parentNode);
                        //On  ajoute la node aux nodes du message node parent
                        parentNode.Nodes.Add(messageNode);
                        nodes.Add(messageNode);
                    }
                    else
                    {
                        // Bad state
                        messageGroup.MGP_PID = DBNull.Value;

                        // Because MGP_PID was cleared above, the next rebuild also treats this row
                        // as a root.
                        var msgNode = new MessageGroupNode(messageGroup, null, null);
                        Form.atvGroupesMessagerie.Nodes.Add(msgNode);
                        nodes.Add(msgNode);
                    }
                }
            }
            // The tree is expanded only once every node has been added.
            Form.atvGroupesMessagerie.ExpandAll();
        }

        /// <summary>
        /// Counts the MGP_PID hops from the row up to a root or to a missing parent, scanning the
        /// whole table at each hop. The visited set ends the walk on a cycle: if rows A and B name
        /// each other as parent, each gets depth 2, so the first of them reached in the rebuild
        /// finds no built parent and becomes a root.
        /// </summary>
        private int GetGroupDepth(MessageGroup_Row p_row)
        {
            var depth = 0;
            var visited = new HashSet<MessageGroup_Row>();
            var current = p_row;
            while (current != null && current.MGP_PID != DBNull.Value && visited.Add(current))
            {
                var pid = current.MGP_PID.ToInt32();
                current = m_messageGroupsTable.FirstOrDefault(item => item.MGP_ID != DBNull.Value && item.MGP_ID.ToInt32(-1) == pid);
                depth++;
            }
            return depth;
        }

        /// <summary>
        /// Méthode qui permet de supprimer les nodes de l'Adv
        /// </summary>
        private void RefreshData()
        {
            // Each root's subtree is emptied before the root itself is removed, working on index 0
            // until the collection is empty.
            while (Form.atvGroupesMessagerie.Nodes.Count > 0)
            {
                var root = Form.atvGroupesMessagerie.Nodes[0] as MessageGroupNode;
                //On supprime les sous arborescences de la node
                ClearNodeChildren(root);
                //On supprime la node racine de la view
                Form.atvGroupesMessagerie.Nodes.RemoveAt(0);
            }
        }

        /// <summary>
        /// Removes descendants depth-first, with the deepest removed first, and leaves node itself
        /// for its caller to remove.
        /// </summary>
        private void ClearNodeChildren(MessageGroupNode node)
        {
            while (node.Nodes.Count > 0)
            {
                var root = node.Nodes[0] as MessageGroupNode;
                ClearNodeChildren(root);
                node.Nodes.RemoveAt(0);
            }
        }
        #endregion Fin Refresh

        #region Delete Node

        /// <summary>
        /// Removes a node's subtree bottom-up; each recursive call detaches its child from
        /// p_Node.Nodes, which is what lets the while loop advance.
        /// </summary>
        private void DeleteNodeAndChildren(MessageGroupNode p_Node)
        {
            // Suppression des enfants
            while (p_Node.Nodes.Count > 0)
            {
                MessageGroupNode node = p_Node.Nodes[0] as MessageGroupNode;

                if (node != null)
                    DeleteNodeAndChildren(node);
            }

            // Suppression du parent
            switch (p_Node.UnderlyingMessageGroup.MGP_TYP.ToInt32().ToEnumType(MessageTypeEx.MessageGroupe))
            {
                // For an employee, user or workstation node, the matching side panel is cleared
                // and refilled from its loaded table; a MessageGroupe node, or a type that falls
                // back to MessageGroupe, leaves the panels alone.
                case MessageTypeEx.Employee:
                    ClearListEmployee();
                    RefreshListEmployee();
                    break;
                case MessageTypeEx.User:
                    ClearListUser();
                    RefreshListUser();
                    break;
                case MessageTypeEx.Workstation:
                    ClearListWorkStation();
                    RefreshListWorkStation();
                    break;
                default:
                    break;
            }

            // The node is detached from its parent, or from the tree for a root, and only then is
            // its row removed from the group table.
            if (p_Node.Parent != null)
                p_Node.Parent.Nodes.Remove(p_Node);
            else
                Form.atvGroupesMessagerie.Nodes.Remove(p_Node);
            m_messageGroupsTable.Remove(p_Node.UnderlyingMessageGroup);
        }

        #endregion Fin Delete Node

        #region GestionType Message

        /// <summary>
        /// Opens the group editor modally, for a new group or for p_row, and returns at once if
        /// ForceUserToSave fails. The editor gets this manager's rights, the same group table
        /// object and FermetureSurAutreSaisie. SetCle0 is called after Load, binding stays
        /// suspended while the form is open, and the whole screen is rebuilt afterwards.
        /// </summary>
        private void OpenUser(bool p_isNew, MessageGroup_Row p_row = null)
        {
            if (!ForceUserToSave())
                return;

            // Pause
            SuspendBindingNormeLinBase = true;

            // Instanciation du gestionnaire
            var frmMessageGroup = new FormGroupMessageManager();
            frmMessageGroup.SetDroits(Function);

            // Passage de la colonne du master (code SP)
            frmMessageGroup.OriMessageGroupsTable = m_messageGroupsTable;

            // Passage du paramètre pour fermeture à chaque enregistrement
            frmMessageGroup.FermetureSurAutreSaisie = true;

            frmMessageGroup.Load();
            if (!p_isNew)
            {
                m_messageGroupRow = p_row;
                // When editing, p_row must be supplied, because its MGP_NAM and MGP_ID are read
                // here.
                frmMessageGroup.SetCle0(m_messageGroupRow.MGP_NAM.ToString(), m_messageGroupRow.MGP_ID.ToInt32());
            }
            else m_messageGroupRow = null;

            //On affiche le form
            OpenModalManagedForm(frmMessageGroup, true);

            //Reprise de la mise à jour
            SuspendBindingNormeLinBase = false;

            RefreshListType();
        }

        /// <summary>
        /// Same flow as OpenUser, applied to the type editor and the type table.
        /// </summary>
        private void OpenType(bool p_isNew, MessageType_Row p_row =null)
        {
            if (!ForceUserToSave())
                return;

            // Pause
            SuspendBindingNormeLinBase = true;

            // Instanciation du gestionnaire
            var frmMessageType = new FormTypeMessageManager();
            frmMessageType.SetDroits(Function);

            // Passage de la colonne du master (code SP)
            frmMessageType.OriMessageTypeTable = m_messageTypesTable;

            // Passage du paramètre pour fermeture à chaque enregistrement
            frmMessageType.FermetureSurAutreSaisie = true;

            frmMessageType.Load();
            if (!p_isNew)
            {
                m_messageTypeRow = p_row;
                // When editing, p_row must be supplied, because its MTP_NAM and MTP_ID are read
                // here.
                frmMessageType.SetCle0(m_messageTypeRow.MTP_NAM.ToString(), m_messageTypeRow.MTP_ID.ToInt32());
            }
            else m_messageTypeRow =null;
            //On affiche le form
            OpenModalManagedForm(frmMessageType, true);

            //Reprise de la mise à jour
            SuspendBindingNormeLinBase = false;

            // After the editor closes, the types are reloaded from the factory, and the new table
            // is registered with SpDatabase under the same all-three-tables condition as in
            // AfterOpenAndNew; RefreshListType then binds it.
            m_messageTypesTable = (MessageType_Table)MessageType_Factory.GetAll();
            if (m_messageTypesTable != null && m_messageGroupsTable != null && m_messageStandardTable != null)
                SpDatabase.Add(m_messageTypesTable);

            RefreshListType();
        }
        #endregion Fin GestionType Message

        #region Standard Message
        /// <summary>
        /// Same flow for the standard message editor, which also receives the user, employee, group
        /// and type tables alongside the standard table.
        /// </summary>
        private void OpenStandard(bool p_isNew, MessageStandard_Row p_row = null)
        {
            if (!ForceUserToSave())
                return;

            // Pause
            SuspendBindingNormeLinBase = true;

            // Instanciation du gestionnaire
            var frmMessageStandard = new FormMessageStandardManager();
            frmMessageStandard.SetDroits(Function);
            // Passage de la colonne du master (code SP)
            frmMessageStandard.Users = m_userTable;
            frmMessageStandard.MessageGroupsTable = m_messageGroupsTable;


            frmMessageStandard.Employees = m_employeesTable;


            // Passage du paramètre pour fermeture à chaque enregistrement
            frmMessageStandard.FermetureSurAutreSaisie = true;

            frmMessageStandard.OriMessageStandardTable = m_messageStandardTable;
            frmMessageStandard.MessageTypesTable = m_messageTypesTable;

            frmMessageStandard.Load();
            if (!p_isNew)
            {
                m_messageStandardRow = p_row;
                // When editing, p_row must be supplied, because its MGS_NAM and MGS_ID are read
                // here.
                frmMessageStandard.SetCle0(m_messageStandardRow.MGS_NAM.ToString(), m_messageStandardRow.MGS_ID.ToInt32());
            }
            else m_messageStandardRow = null;
            //On affiche le form
            OpenModalManagedForm(frmMessageStandard, true);

            //Reprise de la mise à jour
            SuspendBindingNormeLinBase = false;

            // Only the standard table is reloaded, registered and rebound afterwards; the tree,
            // the panels and the type grid are left as they are.
            m_messageStandardTable = MessageStandard_Factory.GetAll();
            if (m_messageStandardTable != null && m_messageGroupsTable != null && m_messageTypesTable != null)
                SpDatabase.Add(m_messageStandardTable);

            Form.bsMessageStandard.DataSource = m_messageStandardTable;
        }

        #endregion Fin Standard Message

        #endregion Fin Tool Methods

        #region Méthodes
        #region Méthode pour la tree view pour la mise à jour du start tree view quand son tag change
        /// <summary>
        /// Empties the workstation, department and site panels; RefreshListWorkStation refills all
        /// three.
        /// </summary>
        private void ClearListWorkStation()
        {
            Form.sbpiWorkstation.SubItems.Clear();
            Form.sbpiDepartement.SubItems.Clear();
            Form.sbpiSite.SubItems.Clear();
            Form.sbpiWorkstation.Refresh();
            Form.sbpiDepartement.Refresh();
            Form.sbpiSite.Refresh();
        }

        /// <summary>
        /// Sorts each workstation into a panel by WS_TYPint: None, Virtual and Other are left out,
        /// Site and Department go to their own panels, and any other value, including one outside
        /// WsType, goes to the workstation panel.
        /// </summary>
        private void RefreshListWorkStation()
        {
            foreach (var ws in m_wsTable)
            {
                //dans le switch on vérifie le departement
                switch ((WsType)ws.WS_TYPint)
                {
                    // Types non affichés
                    case WsType.None:
                    case WsType.Virtual:
                    case WsType.Other:
                        break;

                    case WsType.Site:
                        Form.sbpiSite.SubItems.Add(new WorkstationItem(ws));
                        break;
                    case WsType.Department:
                        Form.sbpiDepartement.SubItems.Add(new WorkstationItem(ws));
                        break;

                    default:
                        Form.sbpiWorkstation.SubItems.Add(new WorkstationItem(ws));
                        break;
                }
            }

            Form.sbpiWorkstation.Refresh();
            // The site and department panels are shown only when Param.GestionSiteDept is on,
            // although they are filled either way.
            if (Param.GestionSiteDept)
            {
                Form.sbpiSite.Visible = Form.sbpiDepartement.Visible = true;
                Form.sbpiSite.Refresh();
                Form.sbpiDepartement.Refresh();
            }
            else
            {
                Form.sbpiSite.Visible = Form.sbpiDepartement.Visible = false;
            }
        }

        private void ClearListUser()
        {
            Form.sbpiUser.SubItems.Clear();
            Form.sbpiUser.Refresh();
        }

        /// <summary>
        /// Adds one UserItem per row of the user table; ClearListUser must run first, or the items
        /// are duplicated.
        /// </summary>
        private void RefreshListUser()
        {
            foreach (var user in m_userTable)
            {
                Form.sbpiUser.SubItems.Add(new UserItem(user));
            }
            Form.sbpiUser.Refresh();
        }

        private void ClearListEmployee()
        {
            Form.sbpiEmploye.SubItems.Clear();
            Form.sbpiEmploye.Refresh();
        }

        /// <summary>
        /// Adds one EmployeeItem per row of the employee table; ClearListEmployee must run first,
        /// or the items are duplicated.
        /// </summary>
        private void RefreshListEmployee()
        {
            foreach (var emp in m_employeesTable)
            {
                Form.sbpiEmploye.SubItems.Add(new EmployeeItem(emp));
            }
            Form.sbpiEmploye.Refresh();
        }

        #endregion Fin Méthode pour la tree view pour la mise à jour du start tree view quand son tag change
        #endregion Fin Méthodes
    }
}
