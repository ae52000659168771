/*
 * Builds and reads message topics of the form "Type.Name" for the selected communication target,
 * and works out reply groups, the current sender and change notifications for the message action
 * control. GetReplyTopic takes the topic from GetFinalTopic and returns it empty when the dragged
 * item is a message group whose row in MessageGroup matches both the reply group id and the
 * selected name. SendMessage splits such a topic back into its type and code.
 * COMMUNICATION_SELECTED, MessageGroup and _DragDropInfo are the shared state these methods read.
 */
#region Import References

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using Variables = ValvoNia.Base.Variables;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Messagerie;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Data.Link.Exceptions;
using Jalvavel.Logic.Objects;
using Jalvavel.RabbitMQ.Helper;
using TeldaRia;

#endregion

namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    public partial class MessageActionControl : SpUserControl
    {

        private string GetReplyTopic(int pIdGroupReply)
        {
            MessageTypeEx xType;
            string xFinalTopic;
            // xFinalTopic receives only the selected name, not the dotted topic, so the match
            // below compares MGP_NAM with the bare name.
            string xTopic = GetFinalTopic(out xType, out xFinalTopic);

            // Only a drop of a message group can clear the topic; for any other dragged item the
            // dotted topic is returned unchanged.
            if (_DragDropInfo is MessageGroupItem)
            {
                MessageGroup_Row xMessageGroup_Row = MessageGroup?.FirstOrDefault(x => x.MGP_ID.ToInt32() == pIdGroupReply && Convert.ToString(x.MGP_NAM) == xFinalTopic);
                if (xMessageGroup_Row != null)
                {
                    // An empty topic is returned when the row for the reply group carries the same
                    // name as the selected target.
                    xTopic = string.Empty;
                }
            }

            return xTopic;
        }

        private string GetFinalTopic(out MessageTypeEx pType, out string pName)
        {
            pType = MessageTypeEx.Undef;
            pName = string.Empty;
            if (COMMUNICATION_SELECTED != null)
            {
                pType = COMMUNICATION_SELECTED.Type;
                pName = COMMUNICATION_SELECTED.Name;
            }

            // Either part missing yields an empty topic rather than a partial one such as "User.".
            if (pType == MessageTypeEx.Undef || string.IsNullOrEmpty(pName))
            {
                return string.Empty;
            }

            // For example type User with name "ops" gives "User.ops".
            return string.Format("{0}.{1}", pType.ToString(), pName);
        }

        private bool SendMessage(string pTopic, out MessageTypeEx pType, out string pCode)
        {
            pType = MessageTypeEx.Undef;
            pCode = string.Empty;

            // A topic without a dot is the only case that returns false.
            if (!pTopic.Contains("."))
            {
                return false;
            }
            // "User.ops" splits into "User" and "ops"; only the first two segments are read.
            var xSplit = pTopic.Split('.');
            if (Enum.TryParse(xSplit[0], out pType))
            {
                pCode = xSplit[1];
            }
            else
            {
                // When the first segment is not a MessageTypeEx name, the method still returns
                // true, with the type set to Undef and the code left empty.
                pType = MessageTypeEx.Undef;
            }
            return true;
        }

        private int GetIdGroupReply(BaseItem pItem)
        {
            // -1 is returned when the item is not a message group or no row passes
            // FilterMessageGroup.
            int xIdGroupReply = -1;
            if (pItem is MessageGroupItem)
            {
                MessageGroup_Row xMessageGroup_Row = MessageGroup?.FirstOrDefault(this.FilterMessageGroup);
                if (xMessageGroup_Row != null)
                {
                    // A row of type 0 replies to itself; any other type replies to the group in
                    // MGP_PID.
                    if (xMessageGroup_Row.MGP_TYP.ToInt32() == 0)
                    {
                        xIdGroupReply = xMessageGroup_Row.MGP_ID.ToInt32();
                    }
                    else
                    {
                        xIdGroupReply = xMessageGroup_Row.MGP_PID.ToInt32(-1);
                    }
                }
            }

            return xIdGroupReply;
        }

        public async Task<List<MessageHelper.Bindings>> GetActiveItems()
        {
            var services = await APIServiceConfigHelper.GetServiceConfigAsync(Variables.AppName);
            var activeItems = new List<MessageHelper.Bindings>();
           
            return activeItems;
        }


        private CurrentUserItem GetCurrentUser()
        {
            CurrentUserItem xRes = new CurrentUserItem();
            // Only these two application names fill the item; any other name returns it as
            // constructed.
            if (Variables.AppName == "Jalvavel.Asset.WinForm")
            {
                xRes.Name = ValvoNia.Base.CurrentUser.Login;
                xRes.Id = ValvoNia.Base.CurrentUser.ID;
                xRes.Type = MessageTypeEx.User;
            }
            else if (Variables.AppName == "Jalvavel.Container.WinForm")
            {
                xRes.Name = AAD_USER_NAME;
                xRes.Id = ID_CONTACT_CURRENT;
                xRes.Type = MessageTypeEx.Contact;
            }
            return xRes;
        }

        #region Events

        private void bbiSpSaveMessage_Click(object sender, EventArgs e)
        {
            // Passes true to PostMessage when the save button is clicked.
            PostMessage(true);
        }

        #endregion

        #region OnChanged

        protected virtual void OnSelectMessageType()
        {
            // The event is raised only when a handler is attached, so nothing happens when no
            // handler is attached.
            if (_SelectMessageTypeHandler != null)
            {
                _SelectMessageTypeHandler(this, new EventArgs());
            }
        }

        protected virtual void OnSelectMessageGroup()
        {
            if (_SelectMessageGroupHandler != null)
            {
                _SelectMessageGroupHandler(this, new EventArgs());
            }
        }

        protected virtual void OnMessageChanged()
        {
            if (_MessageChangedHandler != null)
            {
                _MessageChangedHandler(this, new EventArgs());
            }
        }
        #endregion
    }
}
