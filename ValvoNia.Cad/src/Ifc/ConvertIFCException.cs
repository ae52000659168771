/*
 * ConvertIFCException is an ApplicationException subclass that adds no members of its own; its
 * three constructors forward nothing, a message, or a message plus inner exception to the matching
 * base constructor.
 */
using System;

namespace ValvoNia.Cad.Ifc
{
    public class ConvertIFCException : ApplicationException
    {
        public ConvertIFCException()
            : base()
        {
        }
        public ConvertIFCException(String message)
            : base(message)
        {
        }
        public ConvertIFCException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
