using System;

namespace ValvoNia.Cad.Macro.Ini
{
    public class IniMacroFileException : Exception
    {
        private string _messageCustom;

        public IniMacroFileException(string messageCustom)
            : base(messageCustom)
        {
            // The text is kept in MessageCustom. The base Exception is built with the same
            // message, so Message shows this text.
            this.MessageCustom = messageCustom;
        }

        public string MessageCustom
        {
            get { return _messageCustom; }
            set { _messageCustom = value; }
        }
    }
}
