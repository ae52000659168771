/*
 * Tree node that shows one Message, its text being the message's display title in parentheses.
 */
using System;
using DevComponents.AdvTree;

namespace ElnoRa.Messages
{
    public class MessageNode : Node
    {
        private Message message;

        public Message Message
        {
            get
            {
                return message;
            }
        }

        public MessageNode(Message message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            this.message = message;

            UpdateText();
        }

        /// <summary>
        /// Recomputes the text on demand, so call it after the title changes; for example, an
        /// untranslated title Disk full gives (Disk full). After Dispose clears the message, it
        /// does nothing.
        /// </summary>
        public void UpdateText()
        {
            if (this.Message != null)
            {
                Text = string.Format("({0})", this.Message.GetDisplayTitle());
            }
        }

        protected override void Dispose(bool disposing)
        {
            message = null;
            base.Dispose(disposing);
        }
    }
}
