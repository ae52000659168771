using System;
using ValvoNia.Base.Tools;

namespace ValvoNia.Base.Ini
{
    /// <summary>
    /// Exception levée si une erreur survient lors de la lecture d'un IniFile.
    /// </summary>
    public class IniFileReadException : Exception
    {
        /// <summary>
        /// Null when the exception was not raised for a specific line.
        /// </summary>
        public int? LineNumber { get; set; }

        public IniFileReadException(string message) : base(message)
        { }

        public IniFileReadException(string message, Exception ex) : base(message, ex)
        { }

        public IniFileReadException(string message, int lineNumber, Exception ex) :
            this(message, ex)
        { LineNumber = lineNumber; }

        /// <summary>
        /// This overload takes its message and inner exception from the cause passed in.
        /// </summary>
        public IniFileReadException(int lineNumber, Exception ex) :
            base(ex?.Message, ex)
        { LineNumber = lineNumber; }
    }
}
