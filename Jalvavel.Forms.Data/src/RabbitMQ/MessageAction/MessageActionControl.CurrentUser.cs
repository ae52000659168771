/*
 * Manages who sends a message, what the current selection implies, and how a message is validated
 * and published. PostMessage checks the message type, then the recipient, then the text. It then
 * stamps a MessageContent with the cached CurrentUser identity, adds it to the _MessagesV2 history
 * and publishes that history through MessageHelper. If publishing fails, it takes the entry back
 * out. The Init methods and DisplayFromCopy prepare the sender, the reply name, the history and
 * the editor size before a post. SetCurrentEndpoint replaces the identity that GetCurrentUser
 * would otherwise supply.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;
using NormeLin.Base.Messagerie;
using Jalvavel.RabbitMQ.Helper;
namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
	public partial class MessageActionControl : SpUserControl
	{
		private string currentEmployeeName = string.Empty;

		private int currentEmployeeId = -1;

		private DateTime lastStamp = DateTime.MinValue;

		/// <summary>
		/// Resolved through GetCurrentUser on the first read and cached after that. A later
		/// SetCurrentEndpoint call replaces the cached item, so later reads return the new
		/// endpoint.
		/// </summary>
		private MessageActionControl.CurrentUserItem CurrentUser
		{
			get
			{
				if (this._CurrentUserItem == null)
				{
					this._CurrentUserItem = this.GetCurrentUser();
				}
				return this._CurrentUserItem;
			}
		}

		public bool BrokerUnreachable
		{
			get
			{
				return this.brokerUnreachable;
			}
			private set
			{
				this.brokerUnreachable = value;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return this.errorMessage;
			}
			private set
			{
				this.errorMessage = value;
			}
		}

		/// <summary>
		/// Undef when nothing has been dropped as a recipient. Otherwise it is the type of the
		/// dropped item.
		/// </summary>
		public MessageTypeEx SelectedGroupType
		{
			get
			{
				BaseItem baseItem = this._DragDropInfo;
				MessageTypeEx groupType;
				if (baseItem == null)
				{
					groupType = MessageTypeEx.Undef;
				}
				else
				{
					groupType = baseItem.ItemType;
				}
				return groupType;
			}
		}

		/// <summary>
		/// Gives a PlmId only when the dropped item is a Workstation. Any other item type, or no
		/// item, gives -1.
		/// </summary>
		public int SelectedWsId
		{
			get
			{
				int wsId;
				if (this._DragDropInfo != null && this._DragDropInfo.ItemType == MessageTypeEx.Workstation)
				{
					wsId = this._DragDropInfo.PlmId;
				}
				else
				{
					wsId = -1;
				}
				return wsId;
			}
		}

		public string Message
		{
			get
			{
				return this.MyMessageControl.Message;
			}
			internal set
			{
				this.MyMessageControl.Message = value;
			}
		}

		public MessageActionControl()
		{
			this.azr();
			// -1 stands for "none" in the group, user and employee ids, and ClearValues resets
			// them to the same value.
			this.messageGroupPid = -1;
			this._UserId = -1;
			this._EmployeeId = -1;
			this.replyRoute = null;
			this.AttachEvents();
			this.InitializeColumns();
			this.sbpiDepartement.Visible = false;
			this.sbpiSite.Visible = false;
			this._Mt = new MultiThreading(this);
		}

		protected override void Dispose(bool disposing)
		{
			// Handlers are unregistered before the type table is touched and before the components
			// are disposed.
			this.UnregisterEvents();
			NormeLin.Base.Messagerie.MessageType_Table messageTypes = this._MessagesType;
			int hasMessageTypes;
			if (messageTypes != null)
			{
				hasMessageTypes = ((messageTypes.Count > 0) ? 1 : 0);
			}
			else
			{
				hasMessageTypes = 0;
			}
			// The filter is cleared only when the type table exists and holds at least one row.
			if (hasMessageTypes != 0)
			{
				this._MessagesType.Filter = string.Empty;
			}
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Returns true only when publishing succeeds. Each call clears ErrorMessage and the error
		/// marker. The first check that fails sets its translated message and marks its control,
		/// and nothing is published.
		/// </summary>
		public bool PostMessage(bool keepHistory)
		{
			// Started without being awaited, so it runs alongside the validation and publishing
			// below.
			Task.Run(new Func<Task>(this.azs));
			this.ErrorMessage = string.Empty;
			this.errorProviderForm.ClearError();
			bool result = false;
			MessageType_Row messageType_Row = this.SelectedMessageType;
			List<string> routeKeys = this.GetRoutingKeys(this._DragDropInfo);
			bool noMessageType;
			if (messageType_Row != null)
			{
				noMessageType = false;
			}
			else
			{
				noMessageType = true;
			}
			if (noMessageType)
			{
				this.ErrorMessage = Traduction.TradWord("Veuillez sélectionner un type de message");
				this.errorProviderForm.SetError(this.dgvTypes, this.ErrorMessage);
			}
			else
			{
				bool noRouteKeys;
				if (routeKeys != null)
				{
					noRouteKeys = false;
				}
				else
				{
					noRouteKeys = true;
				}
				// A null list and an empty list both count as having no recipient.
				if (noRouteKeys || routeKeys.Count == 0)
				{
					this.ErrorMessage = Traduction.TradWord("Veuillez sélectionner le destinataire du message");
					this.errorProviderForm.SetError(this.sbItemDrag, this.ErrorMessage);
				}
				else
				{
					bool flag = string.IsNullOrEmpty(this.Message);
					if (flag)
					{
						this.ErrorMessage = Traduction.TradWord("Veuillez entrer votre message");
						this.errorProviderForm.SetError(this.MyMessageControl.txEditor, this.ErrorMessage);
					}
					else
					{
						int id = this.GetIdGroupReply(this._DragDropInfo);
						string route = this.GetReplyTopic(id);
						// Without keepHistory, a fresh list is started, so only the new message is
						// published. With keepHistory, the message is added to the existing
						// conversation and the whole list is sent.
						if (!keepHistory || this._MessagesV2 == null)
						{
							this._MessagesV2 = new List<MessageContent>();
						}
						MessageContent messageContent = new MessageContent
						{
							Message = this.Message
						};
						DateTime now = DateTime.Now;
						// Only the short time is stored, such as 14:05 in the current culture,
						// with no date.
						messageContent.Stamp = now.ToShortTimeString();
						messageContent.IssuerId = this.CurrentUser.Id;
						messageContent.Issuer = this.CurrentUser.Name;
						messageContent.IssuerType = this.CurrentUser.Type;
						// The message is added to the history before publishing and removed
						// again if the publish fails.
						this._MessagesV2.Add(messageContent);
						BaseItem baseItem = this._DragDropInfo;
						int currentConversationId;
						if (baseItem != null)
						{
							currentConversationId = baseItem.ConversationId;
						}
						else
						{
							currentConversationId = -1;
						}
						int conversationId = currentConversationId;
						// When no item was dropped, the conversation id is -1. The routing keys,
						// the group reply id and the reply topic all come from the same dropped
						// item.
						result = MessageHelper.PublishMessage(routeKeys, conversationId, messageType_Row.MTP_NAM.ToStringValue(null), 
							this._MessagesV2, 
							(MessagePriority)messageType_Row.MTP_PRI.ToInt32(0), 
							(ValvoNia.Base.Enums.MessageType)messageType_Row.MTP_TYP.ToInt32(0), 
							(MessageColor)messageType_Row.MTP_COL.ToInt32(0), messageType_Row.MTP_DUR.ToInt32(5), route, 
							messageType_Row.MTP_ID.ToInt32(0), id, null);
						// BrokerUnreachable is set here but never reset in this code. The editor
						// text is left in place, so the user can post again.
						if (!result)
						{
							this.ErrorMessage = Traduction.TradWord("Le serveur de message est injoignable");
							this.BrokerUnreachable = true;
							this._MessagesV2.Remove(messageContent);
						}
						else
						{
							// After a successful publish, the display shows the conversation
							// including the new message, and the editor is emptied.
							this.MyMessageControl.SetExchanges(this.CurrentUser, this.GetConversationMessages(conversationId, messageContent));
							this.MyMessageControl.Message = string.Empty;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Prepares the control for a reply. The caller's list becomes the history by reference, so
		/// later posts with keepHistory add to that same list.
		/// </summary>
		public void InitMessageActionControlValues(int mtpId, int mgpPid, int conversationID, string message, string routeReply, List<MessageContent> messageContents)
		{
			this._MessagesV2 = messageContents;
			this.SelectMessageTypeRow(mtpId);
			this.messageGroupPid = mgpPid;
			this.replyRoute = routeReply;
			bool hasRouteReply = !string.IsNullOrEmpty(routeReply);
			if (hasRouteReply)
			{
				// SendMessage derives the sender type and reply name from the route. With no
				// route, both are reset below.
				this.SendMessage(routeReply, out this._Sender, out this.replyItemName);
			}
			else
			{
				this._Sender = MessageTypeEx.Undef;
				this.replyItemName = null;
			}
			this.Message = string.Empty;
			bool noMessage = string.IsNullOrEmpty(message);
			// A supplied message gets a smaller editor: 12% of axr's height instead of 20%. With
			// axr at 500 pixels, the heights are 60 and 100.
			if (!noMessage)
			{
				this.axu.Height = (int)Math.Round(this.axr.Height * 0.12, 0).ToInt32(80);
			}
			else
			{
				this.axu.Height = (int)Math.Round(this.axr.Height * 0.2, 0).ToInt32(80);
			}
			this.ClearConversations(conversationID);
			this.MyMessageControl.SetExchanges(this.CurrentUser, messageContents);
			this.MyMessageControl.Focus();
		}

		/// <summary>
		/// Unlike the reply setup, this clears conversations with -1, keeps the existing history
		/// list and fills the editor with the given text.
		/// </summary>
		public void InitStandardMessageActionControlValues(int mtpId, int mgpPid, string message, MessageTypeEx groupItemType, string itemName)
		{
			this.ClearConversations(-1);
			this.SelectMessageTypeRow(mtpId);
			this.messageGroupPid = mgpPid;
			this._Sender = groupItemType;
			this.replyItemName = itemName;
			this.Message = message;
			this.axu.Height = (int)Math.Round(this.axr.Height * 0.2, 0).ToInt32(80);
			this.MyMessageControl.Focus();
		}

		/// <summary>
		/// Copies the text, touch mode and recipient from another instance. The history list is
		/// shared rather than rebuilt, so both controls point at the same list.
		/// </summary>
		internal void DisplayFromCopy(MessageActionControl msgAction)
		{
			this.Message = msgAction.Message;
			this.EnableTouchMode = msgAction.EnableTouchMode;
			this._Sender = msgAction.SelectedGroupType;
			BaseItem baseItem = msgAction._DragDropInfo;
			string text;
			if (baseItem == null)
			{
				text = null;
			}
			else
			{
				text = baseItem.Text;
			}
			this.replyItemName = text;
			this._MessagesV2 = msgAction._MessagesV2;
			this.MyMessageControl.SetExchanges(this.CurrentUser, this._MessagesV2);
			this.MyMessageControl.Focus();
		}

		private void SelectMessageTypeRow(int mtpId)
		{
			// -1 means no type is requested, and the grid selection is left as it is.
			bool hasMtpId = mtpId != -1;
			if (hasMtpId)
			{
				foreach (DataGridViewRow dataGridViewRow in this.dgvTypes.Rows)
				{
					// A row whose MTP_ID cannot be converted reads as -1, so it never matches a
					// real id. Only the first matching row is selected.
					bool otherType = (dataGridViewRow.DataBoundItem as MessageType_Row).MTP_ID.ToInt32(-1) != mtpId;
					if (otherType)
					{
						continue;
					}
					dataGridViewRow.Selected = true;
					this.dgvTypes.CurrentCell = this.dgvTypes.Rows[dataGridViewRow.Index].Cells[0];
					break;
				}
			}
		}

		/// <summary>
		/// Stores the login values only. The cached CurrentUser is not reset here.
		/// </summary>
		public void SetLogin(string plmUserName, string plmPassWord, int employeeId, string employeeName)
		{
			this._CurrentUserName = plmUserName;
			this.currentEmployeeName = employeeName;
			this.currentEmployeeId = employeeId;
			this.plmPassword = plmPassWord;
		}

		/// <summary>
		/// Drops the recipient and all bound tables. The current user and the message history are
		/// kept.
		/// </summary>
		public void ClearValues()
		{
			this.messageGroupPid = -1;
			this.replyRoute = null;
			this._UserId = -1;
			this._EmployeeId = -1;
			this._DragDropInfo = null;
			this.ClearAllItems();
			this._Bindings = null;
			this._MessageGroup = null;
			this._MessagesType = null;
			this._Users = null;
			this._Employees = null;
			this._Workstations = null;
		}

		internal void RefreshPanels()
		{
			this.RefreshAll();
		}

		public void SetCurrentEndpoint(MessageTypeEx endpointType, int endpointPlmId, string endpointName)
		{
			// Once this is set, GetCurrentUser is not consulted while the cached item remains.
			this._CurrentUserItem = new MessageActionControl.CurrentUserItem
			{
				Id = endpointPlmId,
				Name = endpointName,
				Type = endpointType
			};
		}

		public void TradHeaders()
		{
			this.imageColumn1.ToolTipText = Traduction.TradWord("Photo");
			this.descriptionColumn.HeaderText = Traduction.TradWord("Description");
		}

		private void AttachEvents()
		{
			this.bsMessageGroup.DataSourceChanged += new EventHandler(this.bsMessageGroup_DataSourceChanged);
			this.bsWorkstations.DataSourceChanged += new EventHandler(this.bsWorkstations_DataSourceChanged);
			this.bsEmployees.DataSourceChanged += new EventHandler(this.bsEmployees_DataSourceChanged);
			this.bsUsers.DataSourceChanged += new EventHandler(this.bsUsers_DataSourceChanged);
			this.dgvTypes.SelectionChanged += new ElnoRa.DataGridViewSelectionChangedEventHandler(this.CheckedChanged);
			// A send request from the message editor goes to the same handler as the save button.
			this.MyMessageControl.QueryMessageSendEvent += new EventHandler(this.bbiSpSaveMessage_Click);
			this.MyMessageControl.txEditor.MessageChanged += new EventHandler(this.Messagerie_Exchange_Changed);
		}
	}
}
