/*
 * Defines the exception type for site license failures; each instance carries a title, message and
 * details and is always tagged as an activation error.
 */
using Core = ValvoNia;
using ValvoNia.Base.Exceptions;

namespace Jalvavel.Forms.Plm
{
    public class SiteLicenseException : Core.Base.Exceptions.BaseException
    {
        public SiteLicenseException(string title, string message, string details) : base(title, message, details, ExceptionType.Activation)
        {
        }
    }
}
