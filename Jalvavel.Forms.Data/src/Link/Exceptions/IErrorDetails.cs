/*
 * Error message plus names in error, both settable, including the whole list.
 */
using System.Collections.Generic;

namespace Jalvavel.Forms.Data.Link.Exceptions
{
    public interface IErrorDetails
    {
        string ErrorMessage { get; set; }

        List<string> InError { get; set; }
    }
}
