/*
 * Loads employee and workstation lists off the UI thread, tracks which group item is selected,
 * caches each conversation's messages, and builds routing-key lists. Each load runs its factory
 * query on a pool task, then fills the list on the UI thread through Invoke unless the control has
 * been disposed meanwhile. A group click moves the checked state from the previous _DragDropInfo
 * item and its parent to the new one, clears _MessagesV2, and shows that conversation from the
 * _Messages cache or empties the exchange view. Routing keys come from an item's own key or from a
 * group row and its parent or child rows, and replyRoute is always appended.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base;
using NormeLin.Base.Employee;
using NormeLin.Base.Messagerie;
using Jalvavel.RabbitMQ.Helper;
using TeldaRia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    public partial class MessageActionControl : SpUserControl
    {
        private int GetEmployeeTarget(Employee_Row employee)
        {
            return GetConversationId(MessageTypeEx.Employee, employee.EMP_ID.ToInt32(-1));
        }

        /// <summary>
        /// Runs the query on a pool thread so the UI thread stays responsive, and only the fill
        /// step comes back through Invoke.
        /// </summary>
        private async Task LoadEmployeeListAsync()
        {
            var employees = await Task.Run(() =>
            {
                return Employee_Factory.GetAll(null);
            });

            // The control can be closed while the query runs, and Invoke on a disposed control
            // throws, so the results are dropped instead.
            if (this.IsDisposed || this.Disposing)
            {
                return;
            }
            this.Invoke(new MethodInvoker(() =>
            {
                FillEmployeeList(employees);
            }));

        }

        private int GetWsTarget(MessageWS_Item ws)
        {
            return GetConversationId(MessageTypeEx.Workstation, ws.WsId);
        }

        private async Task LoadWsListAsync()
        {
            var wss = await Task.Run(() =>
            {
                // Passes -1 as the employee id together with the current company's ID.
                return MessageWS_Factory.GetByEmployeeIdAndCompanyId(-1, CurrentCompany.ID);
            });

            if (this.IsDisposed || this.Disposing)
            {
                return;
            }
            this.Invoke(new MethodInvoker(() =>
            {
                FillWsList(wss);
            }));

        }

        /// <summary>
        /// A null or empty list leaves the item's active state as it was, unlike FillGroupBindings,
        /// which always sets it. Otherwise the item is active when any binding's RoutingKey equals
        /// its Tag.
        /// </summary>
        private static void FillBindings(List<MessageHelper.Bindings> bindings, BaseItem baseItem)
        {
            if (bindings != null && bindings.Count() > 0)
            {
                var @checked = bindings.Exists(l => l.RoutingKey.Equals(baseItem.Tag));
                baseItem.SetActive(@checked);
            }
        }

        /// <summary>
        /// Recurses through the whole subtree, so bindings must not be null, and every sub item
        /// must be a MessageGroupItem because the foreach casts each one.
        /// </summary>
        private void FillGroupBindings(MessageGroupItem groupItem, List<MessageHelper.Bindings> bindings)
        {
            var ckeck = bindings.Exists(l => l.RoutingKey.Equals(groupItem.RoutingKey));
            groupItem.SetActive(ckeck);
            foreach (MessageGroupItem item in groupItem.SubItems)
            {
                FillGroupBindings(item, bindings);
            }
        }

        private void CheckedChanged(object sender, EventArgs e)
        {
            OnSelectMessageType();
        }

        /// <summary>
        /// Only one item is checked at a time. The previous item and its parent are unchecked
        /// before the new pair is checked. When both share a parent, that parent ends up checked
        /// again.
        /// </summary>
        private void GroupItem_Click(object sender, EventArgs e)
        {
            var newChecked = sender as BaseItem;
            if (newChecked != null)
            {
                // Clicking the already selected item returns early, so OnSelectMessageGroup is
                // skipped. A sender that is not a BaseItem still reaches it.
                if (_DragDropInfo == newChecked)
                {
                    return;
                }
                else if (_DragDropInfo != null)
                {
                    _DragDropInfo.Checked = false;
                    var parent = _DragDropInfo.Parent as BaseItem;
                    if (parent != null)
                    {
                        parent.Checked = false;
                    }
                }

                _DragDropInfo = newChecked;
                _DragDropInfo.Checked = true;
                var parentItem = _DragDropInfo.Parent as BaseItem;
                if (parentItem != null)
                {
                    parentItem.Checked = true;
                }

                _MessagesV2?.Clear();
                // A conversation is shown only when both ids differ from -1. Otherwise passing
                // null empties the exchange view.
                if (_DragDropInfo.PlmId != -1 && _DragDropInfo.ConversationId != -1)
                {
                    ShowConversation(_DragDropInfo.ConversationId);
                }
                else
                {
                    MyMessageControl.SetExchanges(CurrentUser, null);
                }
            }

            OnSelectMessageGroup();
        }

        private void ShowConversation(int conversationId)
        {
            MyMessageControl.SetExchanges(CurrentUser, GetConversationMessages(conversationId));
        }

        /// <summary>
        /// Loads a conversation from MessageView_Factory on its first request and caches the list
        /// under its id. When there are no rows and no newMessage, null is cached, so later calls
        /// return null without querying until ClearConversations removes that entry. A later
        /// newMessage for that id is then not stored either.
        /// </summary>
        private List<MessageContent> GetConversationMessages(int conversationId, MessageContent newMessage = null)
        {
            if (_Messages == null)
            {
                _Messages = new Dictionary<int, List<MessageContent>>();
            }
            if (!_Messages.TryGetValue(conversationId, out List<MessageContent> result))
            {
                var messageViews = MessageView_Factory.GetForConversationId(conversationId);
                if (messageViews != null && messageViews.Count > 0)
                {
                    result = new List<MessageContent>();

                    DateTime date;
                    MessageContent msg;
                    foreach (var item in messageViews)
                    {
                        msg = new MessageContent
                        {
                            IssuerId = item.MEP_ID_ITEM.ToInt32(),
                            Issuer = item.NAME.ToString(),
                            IssuerType = item.MEP_TYPE.ToEnumType(default(MessageTypeEx)),
                            Message = item.MSG_MESSAGE.ToString()
                        };

                        // DateTime.MinValue is treated as no date, which leaves Stamp unset.
                        date = item.MSG_DATE_EMIS.ToDateTime(true);
                        if (DateTime.MinValue != date)
                        {
                            var now = DateTime.Now;
                            // Exactly 24 hours still shows only the time, because the test is <=.
                            // A date in the future gives negative hours and also shows only the
                            // time.
                            var dif = TimeSpan.FromTicks(now.Ticks - date.Ticks);
                            // Messages up to 24 hours old show only the time, for example "14:05"
                            // for one sent three hours lorsaza. Older ones show the date and the time,
                            // for example one from 30 hours lorsaza.
                            if (dif.TotalHours <= 24)
                            {
                                msg.Stamp = date.ToShortTimeString();
                            }
                            else
                            {
                                msg.Stamp = $"{date.ToShortDateString()} {date.ToShortTimeString()}";
                            }
                        }
                        // A DBNull type leaves Args unset.
                        if (item.MTP_TYP != DBNull.Value)
                        {
                            msg.Args = item.MTP_TYP.ToString();
                        }
                        result.Add(msg);
                    }

                    // Add cannot hit a duplicate key here, because this branch runs only after
                    // TryGetValue found no entry.
                    _Messages.Add(conversationId, result);
                }
                else
                {
                    if (newMessage != null)
                    {
                        result = new List<MessageContent>();
                    }
                    _Messages.Add(conversationId, result);
                }
            }

            if (result != null)
            {
                // The message is appended to the cached list itself, so later calls for this id
                // also return it.
                if (newMessage != null)
                {
                    result.Add(newMessage);
                }
            }

            return result;
        }

        /// <summary>
        /// With the default -1 every cached conversation is dropped. Any other id drops just that
        /// entry, so its next GetConversationMessages call reloads it from the factory.
        /// </summary>
        private void ClearConversations(int conversationId = -1)
        {
            if (_Messages != null)
            {
                if (conversationId != -1)
                {
                    if (_Messages.ContainsKey(conversationId))
                    {
                        _Messages.Remove(conversationId);
                    }
                }
                else
                {
                    _Messages.Clear();
                }
            }
        }

        private void Messagerie_Exchange_Changed(object sender, EventArgs e)
        {
            OnMessageChanged();
        }

        private List<string> GetRoutingKeys(BaseItem baseItem)
        {
            var routingKeys = new List<string>();
            if (baseItem != null)
            {
                // Group items resolve their routing keys from the matching group row. The row is
                // found with FilterMessageGroup; when no row matches, no group keys are added.
                if (baseItem is MessageGroupItem)
                {
                    var groupRow = MessageGroup?.FirstOrDefault(FilterMessageGroup);
                    // The list is replaced by the group row's keys. A null MessageGroup gives a
                    // null row and so an empty list.
                    routingKeys = GetRoutingKeys(groupRow);
                }
                else
                {
                    // For example, an item with key "A" and replyRoute "R" gives ["A", "R"]. If
                    // the item's key equals replyRoute, the result is just ["R"].
                    var rk = baseItem.RoutingKey;
                    if (!string.IsNullOrEmpty(rk))
                    {
                        if (!routingKeys.Contains(rk))
                        {
                            routingKeys.Add(rk);
                        }
                    }
                }
            }

            // replyRoute is always added last, and only once, whatever item was passed.
            if (!string.IsNullOrEmpty(replyRoute))
            {
                if (!routingKeys.Contains(replyRoute))
                {
                    routingKeys.Add(replyRoute);
                }
            }
            return routingKeys;
        }

        /// <summary>
        /// The row's own key is added first, even when it equals the final topic. Rows whose
        /// MGP_PID is DBNull then add their children's keys, and other rows add their parent's key.
        /// Related keys that equal the final topic or are already present are skipped. For example,
        /// a top-level row "A" with children "B" and "C" and final topic "C" gives ["A", "B"].
        /// </summary>
        private List<string> GetRoutingKeys(MessageGroup_Row messageGroup)
        {
            List<string> routingKeys = new List<string>();
            if (messageGroup != null)
            {
                // Only the returned topic is used here. The two out values are ignored.
                var msgCategory = GetFinalTopic(out MessageTypeEx msgSource, out string msgSourceValue);
                var routingKey = messageGroup.GetRoutingKey();
                if (!string.IsNullOrEmpty(routingKey))
                {
                    routingKeys.Add(routingKey);
                }

                // MessageGroup must be non-null from here on, since Where is called on it
                // directly. When called from the BaseItem overload, a non-null row already implies
                // that.
                if (messageGroup.MGP_PID == DBNull.Value)
                {
                    // object.Equals compares the boxed ids by value, so matching ids are found
                    // even though each boxed value is a separate object.
                    foreach (var item in MessageGroup.Where(l => object.Equals(l.MGP_PID, messageGroup.MGP_ID)))
                    {
                        routingKey = item.GetRoutingKey();
                        if (!string.IsNullOrEmpty(routingKey))
                        {
                            if (!routingKey.Equals(msgCategory))
                            {
                                if (!routingKeys.Contains(routingKey))
                                {
                                    routingKeys.Add(routingKey);
                                }
                            }
                        }

                    }

                }
                else
                {
                    foreach (var item in MessageGroup.Where(l => object.Equals(l.MGP_ID, messageGroup.MGP_PID)))
                    {
                        routingKey = item.GetRoutingKey();
                        if (!string.IsNullOrEmpty(routingKey))
                        {
                            if (!routingKey.Equals(msgCategory))
                            {
                                if (!routingKeys.Contains(routingKey))
                                {
                                    routingKeys.Add(routingKey);
                                }
                            }
                        }
                    }
                }
            }
            return routingKeys;
        }
    }
}
