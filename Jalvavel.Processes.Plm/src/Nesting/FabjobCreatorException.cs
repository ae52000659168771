/*
 * Holds an error tied to a named element and implements ITradException. Message is rebuilt on
 * every read: an inner exception's message replaces the base one, the text goes through
 * Traduction.TradWord when _tradMessage is set, and the element name is then appended. The
 * inner-exception constructor leaves _tradMessage false and _key null.
 */
using ValvoNia.Base;
using ValvoNia.Base.Exceptions;
using System;

namespace Jalvavel.Processes.Plm.Nesting
{
    public class FabjobCreatorException : Exception, ITradException
    {
        #region VARIABLES

        private string _elementName;
        private string _key;
        private bool _tradMessage;
        private bool _critical;

        #endregion

        #region PROPERTIES

        public bool TradMessage => _tradMessage;

        public override string Message
        {
            get
            {
                string message = base.Message;

                // The inner exception's message takes precedence over the text passed to the base
                // constructor.
                if (InnerException != null)
                    message = InnerException.Message;

                if (_tradMessage)
                    message = Traduction.TradWord(message);

                // The suffix is added only when the element name is non-blank.
                if (!String.IsNullOrWhiteSpace(_elementName))
                    message = message + " - collegato a oggetto " + _elementName + ".";

                return message;
            }
        }

        public string MessageKey => _key;
         
        public bool Critical { get => _critical; set => _critical = value; }


        #endregion

        public FabjobCreatorException(string elementName, string message, bool tradMessage = true) : base(message)
        {
            _elementName = elementName;
            // MessageKey keeps the raw message text, before any translation.
            _key = message;
            _tradMessage = tradMessage;
        }

        public FabjobCreatorException(string elementName, Exception innerException) : base("", innerException)
        { 
            _elementName = elementName; 
        }

    }
}
