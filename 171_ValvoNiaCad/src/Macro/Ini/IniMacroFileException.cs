using System;

namespace ValvoNia.Cad.Macro.Ini
{
    public class IniMacroFileException : Exception
    {
        private string _messageCustom;

        public IniMacroFileException(string messageCustom)
        {
            // The text is kept only in MessageCustom. The base Exception is built without a
            // message, so Message shows the framework default text.
            this.MessageCustom = messageCustom;
        }

        public string MessageCustom
        {
            get { return _messageCustom; }
            set { _messageCustom = value; }
        }
    }
}
