/*
 * Holds one message's type, title and optional details, and builds the text shown for them on
 * demand. GetDisplayTitle and GetDisplayDetails pass the stored strings through
 * Core.Base.Traduction.TradWord unless the matching Trad flag is cleared. A non-blank formatted
 * title takes priority over the plain title, and ToString and the debugger view both show the
 * quoted display title.
 */
using Core = ValvoNia;
using System;
using System.Diagnostics;

namespace ElnoRa.Messages
{
    [DebuggerDisplay("{this.DebuggerDisplay,nq}")]
    public class Message
    {
        private MessageType messageType = MessageType.Warning;
        private string title = string.Empty;
        private string? formattedTitle = string.Empty;
        private string? detailsMessage = string.Empty;
        /// <summary>
        /// Arguments substituted into formattedTitle; a null value is replaced by an empty array
        /// when formatting.
        /// </summary>
        private object[]? formattedTitleArgs;
        private bool tradTitle = true;
        private bool tradDetailsMessage = true;
        private string? messagePanelCheckerId;

        private string DebuggerDisplay
        {
            get
            {
                return $"\"{GetDisplayTitle()}\"";
            }
        }

        public string? MessagePanelCheckerId
        {
            get => messagePanelCheckerId;
            internal set => messagePanelCheckerId = value;
        }

        public MessageType MessageType
        {
            get => messageType;
            set => messageType = value;
        }

        public string Title
        {
            get => title;
            set
            {
                // Assigning the current value again skips the check and never throws; any other
                // null or empty value throws ArgumentNullException.
                if (title != value)
                {
                    if (string.IsNullOrEmpty(value))
                        throw new ArgumentNullException();

                    title = value;
                }
            }
        }

        public string? DetailsMessage
        {
            get => detailsMessage;
            set => detailsMessage = value;
        }

        public bool TradTitle
        {
            get => tradTitle;
            set => tradTitle = value;
        }

        public bool TradDetailsMessage
        {
            get => tradDetailsMessage;
            set => tradDetailsMessage = value;
        }

        /// <summary>
        /// The title is stored directly here, so the Setter's non-empty rule does not apply to
        /// constructor input; both Trad flags start true.
        /// </summary>
        public Message(MessageType messageType, string title, string? detailsMessage = null, string? formattedTitle = null, object[]? formattedTitleArgs = null)
        {
            this.messageType = messageType;
            this.title = title;
            this.formattedTitle = formattedTitle;
            this.formattedTitleArgs = formattedTitleArgs;
            this.detailsMessage = detailsMessage;
        }

        public string GetDisplayTitle()
        {
            if (TradTitle)
            {
                // Example: formattedTitle "{0} files" with args [3] yields the translated pattern
                // with {0} replaced by 3; a blank formattedTitle falls back to translating Title.
                if (!string.IsNullOrWhiteSpace(formattedTitle))
                {
                    return string.Format(Core.Base.Traduction.TradWord(formattedTitle), formattedTitleArgs ?? Array.Empty<object>());
                }
                else
                {
                    return Core.Base.Traduction.TradWord(Title);
                }
            }

            // With TradTitle false, formattedTitle and its arguments are ignored and the raw title
            // is returned.
            return title;
        }

        public string GetDisplayDetails()
        {
            if (TradDetailsMessage)
                return Core.Base.Traduction.TradWord(DetailsMessage);

            return DetailsMessage;
        }

        public override string ToString()
        {
            return DebuggerDisplay;
        }
    }
}
