/*
 * Exception type that carries only a message and derives from ApplicationException.
 */
using System;

namespace NormeLin.Base.Link
{
    public class ImportExportLicenceException : ApplicationException
    {
        public ImportExportLicenceException(string mes) : base(mes) { }
    }
}
