/*
 * Holds the data behind a messaging screen: tables of message types, message groups, users and
 * employees, plus a workstation list, arrive through property setters that filter them and hand
 * them to BindingSources, which feed the types grid and the drag-and-drop sidebar. The selection
 * getters read the current choice back, either from the first selected row of the types grid or
 * from the item kept in _DragDropInfo, whose ItemType decides which id is returned. The user and
 * employee filters exclude _UserId and _EmployeeId, so those ids must be set before the Users and
 * Employees setters run. Three events expose backing delegate fields through lock-free add and
 * remove accessors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ElnoRa;
using Jalvavel.RabbitMQ.Helper;
using ValvoNia.UI;
using Jalvavel.RabbitMQ;
using ValvoNia.Base;
using NormeLin.Base.Messagerie;
using DevComponents.DotNetBar;
using NormeLin.Base.Users;
using NormeLin.Base.Employee;
using ValvoNia.Base.Enums;


namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
	public partial class MessageActionControl : ValvoNia.UI.SpUserControl
        {
			private MultiThreading _Mt;
			private Boolean _EnableTouchMode;
			private String _CurrentUserName;
			private String _CurrentUserColleagueId;
			private CurrentUserItem _CurrentUserItem;
			/// <summary>
			/// Binding descriptions from MessageHelper; the setters shown here do not touch this
			/// list.
			/// </summary>
			private List<MessageHelper.Bindings> _Bindings;
			/// <summary>
			/// Item last taken from the sidebar; SelectedMessageGroupId, SelectedUserId and
			/// SelectedEmployeeId all read it, and the latter two dereference it without a null
			/// check, so it must be set before they are read.
			/// </summary>
			private BaseItem _DragDropInfo;
			private Dictionary<Int32, List<MessageContent>> _Messages;
			private List<MessageContent> _MessagesV2;
			private MessageGroup_Table _MessageGroup;
			private MessageType_Table _MessagesType;
			private Int32 _CustomerId;
			private String _CustomerName;
			private Users_Table _Users;
			/// <summary>
			/// Id of the current user; -1 means none, and only a value other than -1 is excluded
			/// from the Users filter.
			/// </summary>
			private Int32 _UserId;
			private Employee_Table _Employees;
			/// <summary>
			/// Id of the current employee; -1 means none, and only a value other than -1 is
			/// excluded from the Employees filter.
			/// </summary>
			private Int32 _EmployeeId;
			private List<NormeLin.Base.Messagerie.MessageWS_Item> _Workstations;
			private MessageTypeEx _Sender;
			private String _SinceLastMessageFilterDate;
			private ElnoRa.SP_ImageColumn imageColumn1;
			private DataGridViewColumn _BtnDelete;
			/// <summary>
			/// Backing delegates for the SelectMessageType, SelectMessageGroup and MessageChanged
			/// events, updated only through the compare-and-swap loops in the accessors.
			/// </summary>
			private EventHandler _SelectMessageTypeHandler;
			private EventHandler _SelectMessageGroupHandler;
			private EventHandler _MessageChangedHandler;
			private NormeLin.Base.Messagerie.MessageEndpoint_Table _MessageEndpoints;
			private String _AppVersion;
			private Boolean admin_mode;
			private System.ComponentModel.IContainer components;
			private DevComponents.DotNetBar.PanelEx panelMain;
			private DevComponents.DotNetBar.PanelEx panelTypes;
			private DevComponents.DotNetBar.ExpandableSplitter splitterTypes;
			private DevComponents.DotNetBar.PanelEx panelMessages;
			private DevComponents.DotNetBar.ExpandableSplitter splitterSideBar;
			private DevComponents.DotNetBar.PanelEx panelSideBar;
			internal ElnoRa.SP_DataGridView dgvTypes;
			internal System.Windows.Forms.BindingSource bsMessageType;
			internal System.Windows.Forms.BindingSource bsMessageGroup;
			private MessageControl MyMessageControl;
			private DevComponents.DotNetBar.ElementStyle elementStyle1;
			internal DevComponents.DotNetBar.SideBar sbItemDrag;
			internal DevComponents.DotNetBar.SideBarPanelItem sbpiUser;
			internal DevComponents.DotNetBar.SideBarPanelItem sbpiEmploye;
			internal DevComponents.DotNetBar.SideBarPanelItem sbpiWorkstation;
			internal DevComponents.DotNetBar.SideBarPanelItem sbpiSite;
			internal DevComponents.DotNetBar.SideBarPanelItem sbpiDepartement;
			private DevComponents.DotNetBar.SideBarPanelItem sbpiMessageGroup;
			internal System.Windows.Forms.BindingSource bsUsers;
			internal System.Windows.Forms.BindingSource bsEmployees;
			internal System.Windows.Forms.BindingSource bsWorkstations;
			protected internal ElnoRa.ErrorProvider errorProviderForm;

			#region "Declaration"

        public event System.EventHandler SelectMessageType
            {
                add
                {
                    // Takes a snapshot of the current delegate chain; the loop below builds a new
                    // chain from it and retries until no other thread has replaced the field in
                    // between.
                    System.EventHandler event_ = this._SelectMessageTypeHandler;
                    System.EventHandler value_2;
                    do
                    {
                        value_2 = event_;
                        System.EventHandler value_ = (System.EventHandler)System.Delegate.Combine(value_2, value);
                        // CompareExchange writes the combined delegate only if the field still
                        // holds the snapshot, and returns what it found; a different reference
                        // means another thread changed the field, so the loop repeats with that
                        // newer value.
                        event_ = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this._SelectMessageTypeHandler, value_, value_2);
                    }
                    while ((object)event_ != (object)value_2);
                }
                remove
                {
                    System.EventHandler event_ = this._SelectMessageTypeHandler;

                    System.EventHandler value_2;
                    do
                    {
                        value_2 = event_;
                        // Removing works the same way as adding; Delegate.Remove returns null once
                        // the last handler is gone, which leaves the event with no subscribers.
                        System.EventHandler value_ = (System.EventHandler)System.Delegate.Remove(value_2, value);
                        event_ = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this._SelectMessageTypeHandler, value_, value_2);
                    }
                    while ((object)event_ != (object)value_2);
                }
            }
            

			public event EventHandler SelectMessageGroup
            {
                add
                {
                    // Same lock-free compare-and-swap pattern as SelectMessageType, applied to the
                    // group-selection delegate.
                    EventHandler event_ = this._SelectMessageGroupHandler;

                    EventHandler value_2;
                    do
                    {
                        value_2 = event_;
                        EventHandler value_ = (EventHandler)Delegate.Combine(value_2, value);
                        event_ = Interlocked.CompareExchange<EventHandler>(ref this._SelectMessageGroupHandler, value_, value_2);
                    }
                    while ((object)event_ != (object)value_2);
                }
                remove
                {
                    EventHandler event_ = this._SelectMessageGroupHandler;
                    EventHandler value_2;
                    do
                    {
                        value_2 = event_;
                        EventHandler value_ = (EventHandler)Delegate.Remove(value_2, value);
                        event_ = Interlocked.CompareExchange<EventHandler>(ref this._SelectMessageGroupHandler, value_, value_2);
                    }
                    while ((object)event_ != (object)value_2);
                }
            }

			public event EventHandler MessageChanged
            {
                add
                {
                    // Same lock-free compare-and-swap pattern, applied to the message-changed
                    // delegate.
                    EventHandler event_ = this._MessageChangedHandler;
                    EventHandler value_2;
                    do
                    {
                        value_2 = event_;
                        EventHandler value_ = (EventHandler)Delegate.Combine(value_2, value);
                        event_ = Interlocked.CompareExchange<EventHandler>(ref this._MessageChangedHandler, value_, value_2);
                    }
                    while ((object)event_ != (object)value_2);
                }
                remove
                {
                    EventHandler event_ = this._MessageChangedHandler;
                    EventHandler value_2;
                    do
                    {
                        value_2 = event_;
                        EventHandler value_ = (EventHandler)Delegate.Remove(value_2, value);
                        event_ = Interlocked.CompareExchange<EventHandler>(ref this._MessageChangedHandler, value_, value_2);
                    }
                    while ((object)event_ != (object)value_2);
                }
            }

            [System.ComponentModel.Description("Afficher le bouton d'envoi de message")]
            [System.ComponentModel.Category("Appearance")]
            [System.ComponentModel.DefaultValue(false)]
            public Boolean ShowSendButton
            {
                // No local field backs this property; it reads and writes the inner MessageControl
                // directly, so that control must exist before the property is used.
                get { return MyMessageControl.ShowSendButton; }
                set { MyMessageControl.ShowSendButton = value; }
            }   

			[System.ComponentModel.Description("Lignes agrandies pour le mode tactile")]
            [System.ComponentModel.Category("Appearance")]
            [System.ComponentModel.DefaultValue(false)]
            public Boolean EnableTouchMode
            {
                get { return _EnableTouchMode; }
                set
                {
                    _EnableTouchMode = value;
                    // Only the types grid is resized: header and row template become 32 pixels in
                    // touch mode and 22 otherwise.
                    if (value)
                    {
                        dgvTypes.ColumnHeadersHeight = 32;
                        dgvTypes.RowTemplateHeight = 32;
                    }
                    else
                    {
                        dgvTypes.ColumnHeadersHeight = 22;
                        dgvTypes.RowTemplateHeight = 22;
                    }
                }
            }

            /// <summary>
            /// RabbitMQ endpoints
            /// </summary>
            public NormeLin.Base.Messagerie.MessageEndpoint_Table MessageEndpoints
            {
                get { return _MessageEndpoints; }
                set { _MessageEndpoints = value; }
            }

            /// <summary>
            /// Type de messages
            /// </summary>
            public NormeLin.Base.Messagerie.MessageType_Table MessageType
            {
                set
                {
                    _MessagesType = value;
                    // On null the BindingSource is bound to the table type instead, which keeps
                    // its schema and columns but shows no rows.
                    if (_MessagesType != null)
                        bsMessageType.DataSource = _MessagesType;
                    else
                        bsMessageType.DataSource = typeof(NormeLin.Base.Messagerie.MessageType_Table);
                }
            }

            /// <summary>
            /// Groupes de messages
            /// </summary>
            public NormeLin.Base.Messagerie.MessageGroup_Table MessageGroup
            {
                internal get { return _MessageGroup; }
                set
                {
                    _MessageGroup = value;

                    if (_MessageGroup != null)
                    {
                        StringBuilder str = new StringBuilder();

                        // The filter is in DataColumn expression syntax, with dates as quoted
                        // yyyy-MM-dd strings.
                        str.Append("Deleted != true and ");
                        // The bounds are today and tomorrow, so the filter keeps only undeleted
                        // groups whose DateCreated falls within today. The date is taken when
                        // the setter runs, so the filter is not refreshed if the control stays
                        // open past midnight.
                        str.AppendFormat("DateCreated >= '{0}' and ", DateTime.Now.ToString("yyyy-MM-dd"));
                        str.AppendFormat("DateCreated < '{0}'", DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"));

                        // The filter is set on the table itself before binding, so the
                        // BindingSource sees only the filtered rows.
                        _MessageGroup.Filter = str.ToString();

                        this.bsMessageGroup.DataSource = _MessageGroup;
                    }
                    else
                    {
                        // As with MessageType, a null table leaves an empty list bound to the
                        // table type.
                        bsMessageGroup.DataSource = typeof(NormeLin.Base.Messagerie.MessageGroup_Table);
                    }
                }
            }

            /// <summary>
            /// Utilisateurs / Contacts
            /// </summary>
            public NormeLin.Base.Users.Users_Table Users
            {
                internal get { return _Users; }
                set
                {
                    _Users = value;
                    if (_Users != null)
                    {
                        // Any earlier filter is replaced, so repeated assignments do not stack
                        // clauses.
                        _Users.Filter = "Enabled = True";
                        if (_UserId != -1)
                            _Users.Filter = string.Format("{0} and UserId <> {1}", _Users.Filter, _UserId);

                        // There is no else branch, so assigning null stores null but leaves
                        // bsUsers on its previous data source.
                        bsUsers.DataSource = _Users;
                    }
                }
            }

            /// <summary>
            /// Stations de travail
            /// </summary>
            public List<NormeLin.Base.Messagerie.MessageWS_Item> Workstations
            {
                get { return _Workstations; }
                set
                {
                    _Workstations = value;
                    // There is no null check; the list, or null, goes straight to the
                    // BindingSource.
                    bsWorkstations.DataSource = _Workstations;
                }
            }

            /// <summary>
            /// Type de message sélectionné
            /// </summary>
            public NormeLin.Base.Messagerie.MessageType_Row SelectedMessageType
            {
                get
                {
                    // Only the first selected row counts; the as cast yields null if the bound
                    // item is not a MessageType_Row, and an empty selection also gives null.
                    if (dgvTypes != null && dgvTypes.SelectedRow.Count > 0)
                        return dgvTypes.SelectedRow[0].DataBoundItem as MessageType_Row;
                    else
                        return null;
                }
            }

            /// <summary>
            /// Identifiant du groupe de messages sélectionné
            /// </summary>
            public Int32 SelectedMessageGroupId
            {
                get {
                    // The item in _DragDropInfo is passed unchanged to SelectedId.
                    return this.SelectedId(_DragDropInfo);
                }
            }

            /// <summary>
            /// Identifiant de l'utilisateur sélectionné /contact
            /// </summary>
            public Int32 SelectedUserId
            {
                get
                {
                    // Returns the item's PlmId only for User items; any other item type gives -1.
                    if (_DragDropInfo.ItemType == MessageTypeEx.User)
                        return _DragDropInfo.PlmId;
                    else
                        return -1;
                }
            }

            /// <summary>
            /// Employés
            /// </summary>
            public NormeLin.Base.Employee.Employee_Table Employees
            {
                internal get { return _Employees; }
                set
                {
                    _Employees = value;
                    if (_Employees != null)
                    {
                        // This keeps employees with no leaving date or a leaving date after today;
                        // someone whose leaving date is today fails the strict comparison and is
                        // hidden.
                        _Employees.Filter = string.Format("LeavingDate is null or #{0}# < LeavingDate", DateTime.Now.ToString("yyyy-MM-dd"));
                        if (_EmployeeId != -1)
                            _Employees.Filter = string.Format("({0}) and EmployeId <> {1}", _Employees.Filter, _EmployeeId);

                        // As with Users, a null table changes nothing on bsEmployees.
                        bsEmployees.DataSource = _Employees;
                    }
                }
            }

            /// <summary>
            /// Identifiant de l'employé sélectionné
            /// </summary>
            public Int32 SelectedEmployeeId
            {
                get
                {
                    // Mirrors SelectedUserId: PlmId only for Employee items, otherwise -1.
                    if (_DragDropInfo.ItemType == MessageTypeEx.Employee)
                        return _DragDropInfo.PlmId;
                    else
                        return -1;
                }
            }

            #endregion
    }
}
