/*
 * Bindable list of Message objects tied at construction to one MessagePanel, which never changes;
 * only this assembly can create one.
 */
using System.ComponentModel;

namespace ElnoRa.Messages
{
    public class MessageCollection : BindingList<Message>
    {
        private MessagePanel messagePanel;

        public MessagePanel MessagePanel
        {
            get
            {
                return messagePanel;
            }
        }

        internal MessageCollection(MessagePanel messagePanel)
        {
            this.messagePanel = messagePanel;
        }
    }
}
