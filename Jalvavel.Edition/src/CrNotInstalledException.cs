/*
 * Error exception raised under the NET_CR_NOTINSTALLED code.
 */
using ValvoNia.Base.Exceptions;

namespace Jalvavel.Edition
{
    public class CrNotInstalledException : BaseException
    {
        public CrNotInstalledException() : base("NET_CR_NOTINSTALLED", ExceptionType.Error)
        {
            
        }
    }
}
