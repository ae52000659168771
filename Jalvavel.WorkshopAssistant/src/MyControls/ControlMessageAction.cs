/*
 * Hosts a message action control in a panel with an optional grid of standard messages and two
 * buttons, so an operator can send a message for one company and employee. Display stores the
 * company id and employee, fills the hosted control with fresh lookup lists and the given values,
 * and shows the grid only when no message type is imposed and standard messages exist. Picking a
 * grid row reloads the same lists and prefills the control from that row, taking its target from
 * the workstation, user or employee id. Clicking send raises MessageSendEvent once the control
 * reports a successful post, and clicking close raises MessageCancelEvent. Selection handling is
 * gated by m_FiltreChange, so Display must run before row picks have any effect.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Layout;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using NormeLin.Base.Messagerie;
using NormeLin.Base.Users;
using NormeLin.Base.Employee;
using Jalvavel.Forms.Data.RabbitMQ.MessageAction;
using Jalvavel.Processes.Api.Model;
using Jalvavel.RabbitMQ.Helper;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction; // the texts' translation (ValvoNia.UI holds a Traduction of its own)

namespace Jalvavel.WorkshopAssistant.MyControls
{
    public class ControlMessageAction : SpUserControl
    {
        /// <summary>
        /// Gate for DgvMessageStandard_SelectionChanged; it is false from construction until the
        /// end of the first Display, so grid selections made before then are ignored.
        /// </summary>
        private bool m_FiltreChange;
        /// <summary>
        /// Bound to the grid by Display; null until a Display call with mtpId -1 loads it.
        /// </summary>
        private MessageStandard_Table m_MessageStandardTable;

        private List<MessageContent> m_MessageContents;
        /// <summary>
        /// May be null; the lookups then use employee id -1 and InitCnx skips the login.
        /// </summary>
        private Employee m_Employee;

        /// <summary>
        /// Raised by the close button for each subscriber, with this control as sender.
        /// </summary>
        public event EventHandler MessageCancelEvent;
        /// <summary>
        /// Raised only after the hosted control reports a successful post.
        /// </summary>
        public event EventHandler MessageSendEvent;
        //public overide property Font
        public override Font Font
        {
            get =>
                base.Font;
            // The font is also passed to the message action control so the hosted control follows
            // this panel's font.
            set
            {
                base.Font = value;
                // msgAction already exists here because InitializeComponent creates it before any
                // later Font assignment.
                msgAction.Font = value;
            }
        }

        /// <summary>
        /// Company id taken from Display's cpyId; -1 until then, and used for the group hierarchy,
        /// employee and workstation lookups.
        /// </summary>
        private int id = -1;

        /// <summary>
        /// Cons
        /// </summary>
        public ControlMessageAction()
        {
            // Must come first: the handler wiring and column setup below use controls created
            // here.
            this.InitializeComponent();

            // Handlers are attached once per instance; UnhandleEvents removes the same three.
            this.InitBtnPostMessageStandardHandle();

            // Columns are added by hand; the grid has AutoGenerateColumns off, so only these show.
            this.InitDGVMessageStandardColumns();
        }

        /// <summary>
        /// Handle events
        /// </summary>
        private void InitBtnPostMessageStandardHandle()
        {
            // Each handler is attached once here, so every click raises one event.
            this.btnCancel.Click += Close_Click;
            this.btnPostMessage.Click += PostMessage_Click;
            this.dgvMessageStandard.SelectionChanged += DgvMessageStandard_SelectionChanged;
        }

        /// <summary>
        /// Unhandle event messageAction
        /// </summary>
        protected void UnhandleEvents()
        {
            // Detaching a handler that is not attached has no effect, so a second call does
            // nothing.
            this.btnPostMessage.Click -= PostMessage_Click;

            this.btnCancel.Click -= Close_Click;
            this.dgvMessageStandard.SelectionChanged -= DgvMessageStandard_SelectionChanged;
        }

        /// <summary>
        /// On click on close message form overture
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close_Click(object sender, EventArgs e)
        {
            // With no subscriber, closing does nothing.
            if (this.MessageCancelEvent != null)
            {
                // The same EventArgs-based signature is used for both events, so a host can share
                // one handler.
                this.MessageCancelEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// On click post the message after check
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PostMessage_Click(object sender, EventArgs e)
        {
            // The events are raised only when PostMessage reports success, so a failed send leaves
            // the panel open.
            if (this.msgAction.PostMessage(true))
            {
                // A null check is needed because raising an event with no subscribers would throw.
                if (this.MessageSendEvent != null)
                {
                    this.MessageSendEvent(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// With cpyId display standard message in DGV and refresh message action control
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="employee"></param>
        /// <param name="mtpId"></param>
        /// <param name="mgpId"></param>
        /// <param name="conversationID"></param>
        /// <param name="message"></param>
        /// <param name="messageContents"></param>
        /// <param name="routeReply"></param>
        public void Display(int cpyId, Employee employee, int mtpId, int mgpId, int conversationID, string message, List<MessageContent> messageContents, string routeReply = null)
        {
            // Stored before any loading, since InitMessageActionControlValues and later row picks
            // read id and m_Employee.
            this.id = cpyId;
            this.m_Employee = employee;

            // Selection changes raised while the grid is rebound below would otherwise overwrite
            // the values just set by InitMessageActionControlValues; the flag mutes
            // DgvMessageStandard_SelectionChanged until the end of Display.
            this.m_FiltreChange = false;

            // Kept as given, including null.
            this.m_MessageContents = messageContents;

            // Lookup lists and the standard-message table are loaded here, before the grid test
            // below reads m_MessageStandardTable.
            this.InitMessageActionControlValues(mtpId, mgpId, conversationID, message, routeReply, messageContents);

            // The standard-message list is shown only when no message type is imposed (mtpId ==
            // -1) and the table loaded for that case holds at least one row; otherwise the panel
            // stays hidden and the operator fills the message manually.
            if (mtpId == -1 && (this.m_MessageStandardTable is null || this.m_MessageStandardTable.Count <= 0) == false)
            {
                this.pnlMessageType.Visible = true;

                // Rebinding here is what raises the selection events muted by the flag.
                this.bsMessageStandard.DataSource = this.m_MessageStandardTable;
                // Clearing the current cell and selection leaves no row preselected, so the
                // message action control keeps the values passed to Display until the operator
                // picks a row.
                this.dgvMessageStandard.CurrentCell = null;
                this.dgvMessageStandard.ClearSelection();
            }
            else
            {
                // With the panel hidden the grid stays bound to whatever an earlier call set, but
                // no rows can be picked.
                this.pnlMessageType.Visible = false;
            }

            // From here on, picking a row in the grid repopulates the message action control.
            this.m_FiltreChange = true;
        }

        /// <summary>
        /// Init all table and list for the message action 
        /// </summary>
        /// <param name="mtpId"></param>
        /// <param name="mgpId"></param>
        /// <param name="conversationID"></param>
        /// <param name="message"></param>
        /// <param name="routeReply"></param>
        /// <param name="messageContents"></param>
        private void InitMessageActionControlValues(int mtpId, int mgpId, int conversationID, string message, string routeReply, List<MessageContent> messageContents)
        {
            // Kept in a local because InitValues also searches it to resolve the parent group.
            MessageGroup_Table groupTable;

            // Runs before the lists are loaded so the login is set on the message action control
            // first; it needs m_Employee, which Display assigns before calling here.
            this.InitCnx();

            // Without an employee, -1 is used as the employee id for every lookup below.
            var empId = this.m_Employee is null ? -1 : this.m_Employee.Id;

            // Values are cleared before the lists are reassigned so nothing from a previous
            // Display remains in the control.
            this.msgAction.ClearValues();

            // The hierarchy is read for the employee message type, scoped to the company id and
            // employee id.
            groupTable = MessageGroup_Factory.GetHierarchy(this.id, MessageTypeEx.Employee, empId);
            this.msgAction.MessageGroup = groupTable;
            // Every list is reloaded on each Display, so the control always reflects the current
            // data.
            this.msgAction.MessageEndpoints = MessageEndpoint_Factory.GetAll();
            this.msgAction.MessageType = MessageType_Factory.GetAll();
            this.msgAction.Users = Users_Factory.GetAllVisibleUser();
            this.msgAction.Employees = Employee_Factory.GetByCpyId(this.id);
            // The workstation lookup is scoped to both the employee and the company.
            this.msgAction.Workstations = MessageWS_Factory.GetByEmployeeIdAndCompanyId(empId, this.id, true, null, false, false);
            // Called only after all lists are assigned to the control.
            this.InitValues(mtpId, mgpId, conversationID, message, routeReply, groupTable, messageContents);

            // The standard messages are reloaded only when no message type is imposed; otherwise
            // m_MessageStandardTable keeps whatever an earlier call loaded, and Display then hides
            // the list anyway.
            if (mtpId == -1)
            {
                this.m_MessageStandardTable = MessageStandard_Factory.GetAll(MessageTypeEx.Employee, empId);
            }
        }

        /// <summary>
        /// Resolve the group to select from the group hierarchy
        /// Then populate control with new values
        /// </summary>
        /// <param name="MachineID_CON_ID"></param>
        /// <param name="MessageGroup_ID"></param>
        /// <param name="conversationType"></param>
        /// <param name="Libelle"></param>
        /// <param name="messageContents"></param>
        private void InitValues(int MachineID_CON_ID, int MessageGroup_ID, int conversationType, string Libelle, string routeReply, MessageGroup_Table mgTable, List<MessageContent> messageContents)
        {
            // The group passed to the message action control is the parent of the requested group;
            // for a root group (no parent) the group itself is used, and -1 if the group is
            // unknown or -1. Example: group 12 with MGP_PID 4 gives 4; group 4 with no parent
            // gives 4.
            var m = mgTable.FindPrimaryKey(MessageGroup_ID);
            // A row whose MGP_PID is null or cannot be converted gives -1, the same as a missing
            // row.
            var parentHierarchicalGroupId = m is null ? -1 : m.MGP_PID.ToInt32(-1);

            // Falls back to the group itself when no parent was found.
            if (parentHierarchicalGroupId == -1)
            {
                if (MessageGroup_ID != -1)
                {
                    // This repeats the lookup above with the same key, so r is the same row as m.
                    var r = mgTable.FindPrimaryKey(MessageGroup_ID);
                    // A group id missing from the table still ends as -1. Example: id 99 absent
                    // gives -1.
                    parentHierarchicalGroupId = r is null ? -1 : r.MGP_ID.ToInt32(-1);
                }
            }

            // The first argument is Display's mtpId and the third its conversationID, whatever the
            // parameter names say.
            this.msgAction.InitMessageActionControlValues(MachineID_CON_ID, parentHierarchicalGroupId, conversationType, Libelle, routeReply, messageContents);
        }
                   
        /// <summary>
        /// Reads the RabbitMQ section and hands its two values to the message action control as
        /// login; if the section cannot be loaded, a key is missing or there is no employee,
        /// SetLogin is not called.
        /// </summary>
        protected void InitCnx()
        {            
            // Empty strings are kept only when a key is missing, and then SetLogin is not reached.
            var ServerUserName = String.Empty;
            var ServerPassword = String.Empty;

            // Becomes false if either key is absent after the load.
            var sectionFound = true;

            // Both keys start at null; since they are already present, TryGetValue finds them
            // unless the loader removes them, and a value still null is passed on as null.
            var allKey = new Dictionary<String, String>
            {
                {
                    "IP",
                    null
                },
                {
                    "DefaultServiceName",
                    null
                }
            };

            // When the load returns false nothing is set and the control keeps any earlier login.
            if (ConfigurationHelper.LoadServiceDatabaseConfiguration("RabbitMQConfiguration", allKey))
            {
                // The "IP" value is passed in the user-name position and "DefaultServiceName" in
                // the password position of SetLogin.
                if (allKey.TryGetValue("IP", out var ip))
                {
                    ServerUserName = ip;
                }
                else
                {
                    sectionFound = false;
                }

                // The variable ip is reused here to receive the second value.
                if (allKey.TryGetValue("DefaultServiceName", out ip))
                {
                    ServerPassword = ip;
                }
                else
                {
                    sectionFound = false;
                }

                if (sectionFound && this.m_Employee != null)
                {
                    // Besides the two strings, the employee's id and badge are passed.
                    this.msgAction.SetLogin(ServerUserName, ServerPassword, this.m_Employee.Id, this.m_Employee.Badge);
                }
            }
        }

        /// <summary>
        /// SetUp DGV with standard message and filters buttons.
        /// </summary>
        private void InitDGVMessageStandardColumns()
        {
            // Each column is created with a name and the row property it binds to.
            var colMachineName = SP_DataGridViewColumn.AddTextBoxColumn("MTP_INTITULE", "MTP_INTITULE");
            // The three frozen columns stay in view when the grid scrolls horizontally.
            colMachineName.Frozen = true;
            colMachineName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // Header texts go through the translation helper, so they follow the current language.
            colMachineName.HeaderText = Traduction.TradWord("Machine");
            this.dgvMessageStandard.Columns.Add(colMachineName);

            var colMsg = SP_DataGridViewColumn.AddTextBoxColumn("MGS_MESSAGE", "MGS_MESSAGE");
            colMsg.Frozen = true;
            colMsg.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colMsg.HeaderText = Traduction.TradWord("Message");
            this.dgvMessageStandard.Columns.Add(colMsg);

            var colGroup = SP_DataGridViewColumn.AddTextBoxColumn("MGP_TITRE", "MGP_TITRE");
            colGroup.Frozen = true;
            colGroup.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colGroup.HeaderText = Traduction.TradWord("Groupe");
            this.dgvMessageStandard.Columns.Add(colGroup);

            // This column binds the same MTP_INTITULE property as the first one.
            var colOther = SP_DataGridViewColumn.AddTextBoxColumn("Column4", "MTP_INTITULE");
            colOther.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colOther.HeaderText = Traduction.TradWord("Column4");
            this.dgvMessageStandard.Columns.Add(colOther);

            // Rows and headers get a fixed 32-pixel height, in line with the touch mode set on the
            // hosted control.
            this.dgvMessageStandard.RowTemplateHeight = 32;
            this.dgvMessageStandard.ColumnHeadersHeight = 32;
        }

        /// <summary>
        /// OnSelectionChanged of the standard message, value is populated in the message action control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DgvMessageStandard_SelectionChanged(object sender, EventArgs e)
        {
            // Stays false while Display rebinds the grid, so those selection changes are skipped.
            if (this.m_FiltreChange)
            {
                // The grid is single-select, so only the first selected row is read.
                if (this.dgvMessageStandard.SelectedRow != null && this.dgvMessageStandard.SelectedRow.Count > 0)
                {
                    // DataBoundItem is cast with "as", so row is null if the bound item is not a
                    // MessageStandard_Row.
                    var row = this.dgvMessageStandard.SelectedRow[0].DataBoundItem as MessageStandard_Row;
                    // Every row pick clears and reloads the hosted control.
                    this.ResetMessageActionControl(row);
                }
            }
        }

        /// <summary>
        /// Populates message actions
        /// </summary>
        /// <param name="row"></param>
        private void ResetMessageActionControl(MessageStandard_Row row)
        {
            MessageGroup_Table messageGroupTable;

            // Same fallback as in InitMessageActionControlValues: no employee means id -1.
            var empId = this.m_Employee is null ? -1 : this.m_Employee.Id;

            // Clearing first means nothing typed before the pick survives.
            this.msgAction.ClearValues();

            // The lists are reloaded exactly as in InitMessageActionControlValues, so each row
            // pick reruns all the queries.
            messageGroupTable = MessageGroup_Factory.GetHierarchy(this.id, MessageTypeEx.Employee, empId);
            this.msgAction.MessageGroup = messageGroupTable;
            this.msgAction.MessageEndpoints = MessageEndpoint_Factory.GetAll();
            this.msgAction.MessageType = MessageType_Factory.GetAll();
            this.msgAction.Users = Users_Factory.GetAllVisibleUser();
            this.msgAction.Employees = Employee_Factory.GetByCpyId(this.id);
            this.msgAction.Workstations = MessageWS_Factory.GetByEmployeeIdAndCompanyId(empId, this.id, true, null, false, false);

            // If no id is set, or the matching list is null, the type stays Undefined and the
            // endpoint label null.
            var t = MessageTypeEx.Undef; // Undefined in another version
            // Stays null when no matching endpoint is found.
            String endPointLibelle = null;
            // Reused for each id in turn: workstation, then user, then employee.
            var chosenId = -1;
            // Once WS_ID is set and the workstation list is loaded, the workstation wins even if
            // no workstation with that id is found; the label is then null and the user and
            // employee ids are not looked at.
            chosenId = row.WS_ID.ToInt32(-1);
            // Example: a row with WS_ID 7 gives Workstation and the name of workstation 7; a row
            // with null WS_ID and USR_ID 3 falls through to the user branch.
            if (chosenId != -1 && this.msgAction.Workstations != null)
            {
                t = MessageTypeEx.Workstation;
                // The first workstation whose WsId matches is taken.
                NormeLin.Base.Messagerie.MessageWS_Item item = this.msgAction.Workstations.FirstOrDefault(w => w.WsId == chosenId);
                endPointLibelle = item is null ? null : item.WsName;
            }
            else
            {
                chosenId = row.USR_ID.ToInt32(-1);
                if (chosenId != -1 && this.msgAction.Users != null)
                {
                    t = MessageTypeEx.User;
                    // A user row whose USR_ID cannot be converted is read as 0 and never matches,
                    // since chosenId is not -1 here.
                    Users_Row users_Row = this.msgAction.Users.FirstOrDefault(u => u.USR_ID.ToInt32(0) == chosenId);
                    // The user name is read through ToString, so a null-like cell value yields its
                    // string form.
                    endPointLibelle = users_Row is null ? null : users_Row.USR_NAM.ToString();
                }
                else
                {
                    // Reached only when the row has neither a usable workstation id nor a usable
                    // user id.
                    chosenId = row.EMP_ID.ToInt32(-1);
                    if (chosenId != -1 && this.msgAction.Employees != null)
                    {
                        t = MessageTypeEx.Employee;
                        // Matching uses the same ToInt32(0) conversion as the user branch.
                        Employee_Row employee_Row = this.msgAction.Employees.FirstOrDefault(e => e.EMP_ID.ToInt32(0) == chosenId);
                        // For an employee the badge number is used as the endpoint label, not a
                        // name.
                        endPointLibelle = employee_Row is null ? null : employee_Row.EMP_BADGE_NUM.ToString();
                    }
                }
            }

            // A null or unconvertible MTP_ID or MGP_ID is passed as -1; the message text goes
            // through ToString.
            this.msgAction.InitStandardMessageActionControlValues(row.MTP_ID.ToInt32(-1), row.MGP_ID.ToInt32(-1), row.MGS_MESSAGE.ToString(), t, endPointLibelle);
        }

        /// <summary>
        /// Overriding Dispose method
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (this.components != null)
                {
                    // This releases bsMessageStandard, which was created with this container.
                    this.components.Dispose();
                }
            }
            // The base call disposes the child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize component of the control : Binding source, frozen column machines and pannels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            var dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ControlMessageAction));

            this.pnlTitle = new DevComponents.DotNetBar.PanelEx();
            this.lblTitle = new DevComponents.DotNetBar.LabelX();
            this.pnlPrincipal = new DevComponents.DotNetBar.PanelEx();
            this.msgAction = new MessageActionControl();
            this.pnlEltFormWithTitle = new DevComponents.DotNetBar.PanelEx();
            this.pnlMessageType = new DevComponents.DotNetBar.PanelEx();
            this.dgvMessageStandard = new SP_DataGridView();
            this.bsMessageStandard = new BindingSource(this.components);
            this.pnlPrincipalBottom = new DevComponents.DotNetBar.PanelEx();
            this.pnlContainerBtn = new DevComponents.DotNetBar.PanelEx();
            this.layoutControl = new DevComponents.DotNetBar.Layout.LayoutControl();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnPostMessage = new DevComponents.DotNetBar.ButtonX();
            this.layoutSpacerItem1 = new DevComponents.DotNetBar.Layout.LayoutSpacerItem();
            this.buttonItemValidate = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.layoutControlItem2 = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.barStatus = new DevComponents.DotNetBar.Bar();
            this.pnlTitle.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            this.pnlEltFormWithTitle.SuspendLayout();
            this.pnlMessageType.SuspendLayout();
            ((ISupportInitialize)(this.dgvMessageStandard)).BeginInit();
            ((ISupportInitialize)(this.bsMessageStandard)).BeginInit();
            this.pnlPrincipalBottom.SuspendLayout();
            this.pnlContainerBtn.SuspendLayout();
            this.layoutControl.SuspendLayout();
            ((ISupportInitialize)(this.barStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTitle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(1, 0);
            this.pnlTitle.MaximumSize = new System.Drawing.Size(0, 40);
            this.pnlTitle.MinimumSize = new System.Drawing.Size(0, 40);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(527, 40);
            this.pnlTitle.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTitle.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlTitle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTitle.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTitle.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlTitle.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTitle.Style.GradientAngle = 90;
            this.pnlTitle.TabIndex = 6;
            // 
            // lblTitle
            // 
            this.lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.FontBold = true;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.PaddingLeft = 5;
            this.lblTitle.Size = new System.Drawing.Size(527, 40);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Envoie de message";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPrincipal.Controls.Add(this.msgAction);
            this.pnlPrincipal.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal.Font = new System.Drawing.Font("Arial", 12F);
            this.pnlPrincipal.Location = new System.Drawing.Point(1, 167);
            this.pnlPrincipal.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(10);
            this.pnlPrincipal.Size = new System.Drawing.Size(527, 343);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 3;
            // 
            // msgAction
            // 
            this.msgAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.msgAction.EnableTouchMode = true;
            this.msgAction.Location = new System.Drawing.Point(10, 10);
            this.msgAction.Name = "msgAction";
            this.msgAction.Size = new System.Drawing.Size(507, 323);
            this.msgAction.TabIndex = 0;
            // 
            // pnlEltFormWithTitle
            // 
            this.pnlEltFormWithTitle.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlEltFormWithTitle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlEltFormWithTitle.Controls.Add(this.pnlPrincipal);
            this.pnlEltFormWithTitle.Controls.Add(this.pnlMessageType);
            this.pnlEltFormWithTitle.Controls.Add(this.pnlTitle);
            this.pnlEltFormWithTitle.Controls.Add(this.pnlPrincipalBottom);
            this.pnlEltFormWithTitle.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlEltFormWithTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEltFormWithTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlEltFormWithTitle.Name = "pnlEltFormWithTitle";
            this.pnlEltFormWithTitle.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.pnlEltFormWithTitle.Size = new System.Drawing.Size(529, 576);
            this.pnlEltFormWithTitle.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlEltFormWithTitle.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlEltFormWithTitle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlEltFormWithTitle.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlEltFormWithTitle.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlEltFormWithTitle.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlEltFormWithTitle.Style.GradientAngle = 90;
            this.pnlEltFormWithTitle.TabIndex = 8;
            // 
            // pnlMessageType
            // 
            this.pnlMessageType.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMessageType.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMessageType.Controls.Add(this.dgvMessageStandard);
            this.pnlMessageType.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMessageType.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMessageType.Location = new System.Drawing.Point(1, 40);
            this.pnlMessageType.Name = "pnlMessageType";
            this.pnlMessageType.Padding = new System.Windows.Forms.Padding(10);
            this.pnlMessageType.Size = new System.Drawing.Size(527, 127);
            this.pnlMessageType.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMessageType.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMessageType.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMessageType.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMessageType.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMessageType.Style.GradientAngle = 90;
            this.pnlMessageType.TabIndex = 17;
            // 
            // dgvMessageStandard
            // 
            this.dgvMessageStandard.AllowExpandButtons = false;
            this.dgvMessageStandard.AllowUserToAddRows = false;
            this.dgvMessageStandard.AllowUserToChangeEditGrid = false;
            this.dgvMessageStandard.AllowUserToDeleteRows = false;
            this.dgvMessageStandard.AllowUserToResizeColumns = true;
            this.dgvMessageStandard.AllowUserToResizeRows = false;
            this.dgvMessageStandard.AutoGenerateColumns = false;
            this.dgvMessageStandard.BackgroundColor = System.Drawing.SystemColors.AppWorkspace;
            this.dgvMessageStandard.CanEditGrid = false;
            this.dgvMessageStandard.CanShowToolBar = true;
            this.dgvMessageStandard.ColumnHeaderVisible = true;
            this.dgvMessageStandard.DataMember = "";
            this.dgvMessageStandard.DataSource = this.bsMessageStandard;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Arial", 12F);
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMessageStandard.DefaultCellStyle = dataGridViewCellStyle;
            this.dgvMessageStandard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMessageStandard.EditGrid = false;
            this.dgvMessageStandard.EnableButtonNewInBar = true;
            this.dgvMessageStandard.EnableButtonSupprInBar = true;
            this.dgvMessageStandard.EnableWaitAnim = false;
            this.dgvMessageStandard.Font = new System.Drawing.Font("Arial", 12F);
            this.dgvMessageStandard.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvMessageStandard.Location = new System.Drawing.Point(10, 10);
            this.dgvMessageStandard.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dgvMessageStandard.MultiSelect = false;
            this.dgvMessageStandard.Name = "dgvMessageStandard";
            this.dgvMessageStandard.RowHeadersVisible = true;
            this.dgvMessageStandard.SaveConfig = true;
            this.dgvMessageStandard.ShowColumnContextMenu = true;
            this.dgvMessageStandard.ShowToolBar = false;
            this.dgvMessageStandard.Size = new System.Drawing.Size(507, 107);
            this.dgvMessageStandard.SortString = null;
            this.dgvMessageStandard.StringAlphaNumeric = true;
            this.dgvMessageStandard.SupportFiltering = false;
            this.dgvMessageStandard.TabIndex = 24;
            this.dgvMessageStandard.VirtualMode = false;
            // 
            // bsMessageStandard
            // 
            this.bsMessageStandard.AllowNew = false;
            this.bsMessageStandard.DataSource = typeof(NormeLin.Base.Messagerie.MessageStandard_Table);
            // 
            // pnlPrincipalBottom
            // 
            this.pnlPrincipalBottom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPrincipalBottom.Controls.Add(this.pnlContainerBtn);
            this.pnlPrincipalBottom.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPrincipalBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPrincipalBottom.Location = new System.Drawing.Point(1, 510);
            this.pnlPrincipalBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPrincipalBottom.Name = "pnlPrincipalBottom";
            this.pnlPrincipalBottom.Size = new System.Drawing.Size(527, 65);
            this.pnlPrincipalBottom.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlPrincipalBottom.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipalBottom.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.pnlPrincipalBottom.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipalBottom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipalBottom.Style.GradientAngle = 90;
            this.pnlPrincipalBottom.TabIndex = 13;
            // 
            // pnlContainerBtn
            // 
            this.pnlContainerBtn.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlContainerBtn.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlContainerBtn.Controls.Add(this.layoutControl);
            this.pnlContainerBtn.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlContainerBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainerBtn.Location = new System.Drawing.Point(0, 0);
            this.pnlContainerBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pnlContainerBtn.Name = "pnlContainerBtn";
            this.pnlContainerBtn.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.pnlContainerBtn.Size = new System.Drawing.Size(527, 65);
            this.pnlContainerBtn.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlContainerBtn.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlContainerBtn.Style.BackColor2.Color = System.Drawing.Color.White;
            this.pnlContainerBtn.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlContainerBtn.Style.BorderColor.Color = System.Drawing.Color.White;
            this.pnlContainerBtn.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlContainerBtn.Style.GradientAngle = 90;
            this.pnlContainerBtn.TabIndex = 0;
            // 
            // layoutControl
            // 
            this.layoutControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.layoutControl.Controls.Add(this.btnCancel);
            this.layoutControl.Controls.Add(this.btnPostMessage);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.ForeColor = System.Drawing.Color.Black;
            this.layoutControl.Location = new System.Drawing.Point(10, 0);
            this.layoutControl.Name = "mainlayoutControl1";
            this.layoutControl.RootGroup.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
            this.layoutSpacerItem1,
            this.buttonItemValidate,
            this.layoutControlItem2});
            this.layoutControl.Size = new System.Drawing.Size(507, 55);
            this.layoutControl.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 12F);
            this.btnCancel.Image = global::Jalvavel.WorkshopAssistant.Properties.Resources.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(359, 4);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "mainlayoutMenu";
            this.btnCancel.Size = new System.Drawing.Size(148, 42);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "CLOSE";
            // 
            // btnPostMessage
            // 
            this.btnPostMessage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPostMessage.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnPostMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPostMessage.Font = new System.Drawing.Font("Arial", 12F);
            this.btnPostMessage.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("btnPostMessage.Image")));
            this.btnPostMessage.Location = new System.Drawing.Point(207, 4);
            this.btnPostMessage.Margin = new System.Windows.Forms.Padding(0);
            this.btnPostMessage.Name = "mainlayout2";
            this.btnPostMessage.Size = new System.Drawing.Size(148, 42);
            this.btnPostMessage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPostMessage.TabIndex = 1;
            this.btnPostMessage.Text = "ENVOYER";
            // 
            // layoutSpacerItem1
            // 
            this.layoutSpacerItem1.Height = 50;
            this.layoutSpacerItem1.Name = "layoutSpacerItem1";
            this.layoutSpacerItem1.Width = 99;
            this.layoutSpacerItem1.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            // 
            // buttonItemValidate
            // 
            this.buttonItemValidate.Control = this.btnPostMessage;
            this.buttonItemValidate.Height = 40;
            this.buttonItemValidate.MinSize = new System.Drawing.Size(32, 20);
            this.buttonItemValidate.Name = "buttonItemValidate";
            this.buttonItemValidate.Padding = new System.Windows.Forms.Padding(4, 4, 0, 4);
            this.buttonItemValidate.Width = 152;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnCancel;
            this.layoutControlItem2.Height = 40;
            this.layoutControlItem2.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new System.Windows.Forms.Padding(4, 4, 0, 4);
            this.layoutControlItem2.Width = 152;
            // 
            // barStatus
            // 
            this.barStatus.AntiAlias = true;
            this.barStatus.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.barStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barStatus.DockSide = DevComponents.DotNetBar.eDockSide.Bottom;
            this.barStatus.Font = new System.Drawing.Font("Consolas", 9F);
            this.barStatus.IsMaximized = false;
            this.barStatus.Location = new System.Drawing.Point(1, 539);
            this.barStatus.MaximumSize = new System.Drawing.Size(0, 60);
            this.barStatus.MinimumSize = new System.Drawing.Size(0, 60);
            this.barStatus.Name = "messageBar";
            this.barStatus.Size = new System.Drawing.Size(798, 60);
            this.barStatus.Stretch = true;
            this.barStatus.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barStatus.TabIndex = 3;
            this.barStatus.TabStop = false;
            this.barStatus.Text = "messageBar";
            // 
            // ControlMessageAction
            // 
            this.Controls.Add(this.pnlEltFormWithTitle);
            this.Name = "ControlMessageAction";
            this.Size = new System.Drawing.Size(529, 576);
            this.pnlTitle.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlEltFormWithTitle.ResumeLayout(false);
            this.pnlMessageType.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvMessageStandard)).EndInit();
            ((ISupportInitialize)(this.bsMessageStandard)).EndInit();
            this.pnlPrincipalBottom.ResumeLayout(false);
            this.pnlContainerBtn.ResumeLayout(false);
            this.layoutControl.ResumeLayout(false);
            ((ISupportInitialize)(this.barStatus)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds the components created with it, such as the binding source, and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx pnlTitle;
        private DevComponents.DotNetBar.LabelX lblTitle;
        protected DevComponents.DotNetBar.PanelEx pnlPrincipal;
        /// <summary>
        /// Internal, so code in the same assembly can reach the hosted control directly.
        /// </summary>
        internal MessageActionControl msgAction;
        private DevComponents.DotNetBar.PanelEx pnlEltFormWithTitle;
        protected DevComponents.DotNetBar.Bar barStatus;
        private DevComponents.DotNetBar.PanelEx pnlPrincipalBottom;
        private DevComponents.DotNetBar.PanelEx pnlContainerBtn;
        internal DevComponents.DotNetBar.Layout.LayoutControl layoutControl;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnPostMessage;
        private DevComponents.DotNetBar.Layout.LayoutSpacerItem layoutSpacerItem1;
        private DevComponents.DotNetBar.Layout.LayoutControlItem buttonItemValidate;
        private DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem2;
        /// <summary>
        /// Holds the standard-message table assigned in Display and feeds the grid.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsMessageStandard;
        /// <summary>
        /// Single-select and read-only; its SelectionChanged drives ResetMessageActionControl.
        /// </summary>
        internal SP_DataGridView dgvMessageStandard;
        /// <summary>
        /// Shown or hidden by Display depending on mtpId and the standard-message table.
        /// </summary>
        internal DevComponents.DotNetBar.PanelEx pnlMessageType;
    }
}
