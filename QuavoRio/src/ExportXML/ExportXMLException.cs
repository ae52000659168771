/*
 * An ApplicationException subclass with no members of its own: one constructor takes no arguments
 * and the other passes its string to the base as the message.
 */
using System;

namespace QuavoRio.ExportXML
{
    /// <summary>
    /// Global ExportXML Exception class
    /// </summary>
    public class ExportXMLException : ApplicationException
    {
        public ExportXMLException()
            : base()
        {
        }

        public ExportXMLException(String element)
            : base(element)
        {
        }
    }
}
