/*
 * Exception that ties an error to a named element: its Message uses the inner exception's message
 * when there is one, or else its own, passes it through Traduction.TradWord, then appends the
 * element name and " Error".
 */
using ElnoRa;
using ValvoNia;
using ValvoNia.Base;
using ZalneBex;
using System;

namespace Jalvavel.Forms.Data.Link.Exceptions
{
    public class ElementImportException : Exception
    {
        private string elementName;

        public override string Message
        {
            get
            {
                string message = base.Message;

                if (this.InnerException != null)
                    message = this.InnerException.Message;

                return Traduction.TradWord(message) + " " + this.elementName + " Error";
            }
        }

        public ElementImportException(string elementName, string message)
            : base(message)
        {
            this.elementName = elementName;
        }

        public ElementImportException(string elementName, Exception innerException)
            : base("", innerException)
        {
            this.elementName = elementName;
        }
    }
}
