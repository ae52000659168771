// MessageControl is in no part: written from what MessageActionControl calls (the conversation above, the editor below).
namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Jalvavel.RabbitMQ.Helper;
    using ValvoNia.UI;

    public class MessageControl : SpUserControl
    {
        /// <summary>Raised when the editor asks for the message to be sent.</summary>
        public event EventHandler QueryMessageSendEvent;

        internal MessageTWControl twMessages;
        internal MessageEditor txEditor;

        public MessageControl()
        {
            twMessages = new MessageTWControl { Dock = DockStyle.Fill };
            txEditor = new MessageEditor { Dock = DockStyle.Bottom };
            Controls.Add(twMessages);
            Controls.Add(txEditor);
            txEditor.QueryMessageSendEvent += (s, e) => QueryMessageSendEvent?.Invoke(this, e);
        }

        public string Message
        {
            get { return txEditor.Text; }
            set { txEditor.Text = value; }
        }

        public bool ShowSendButton
        {
            get { return txEditor.ShowSendButton; }
            set { txEditor.ShowSendButton = value; }
        }

        internal void SetExchanges(MessageActionControl.CurrentUserItem currentUser, List<MessageContent> messageContents)
        {
            twMessages.SetExchanges(currentUser, messageContents);
        }
    }
}
