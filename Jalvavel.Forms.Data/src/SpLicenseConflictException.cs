/*
 * An ApplicationException carrying a caller-supplied message, with no other members.
 */
using System;

namespace Jalvavel.Forms.Data
{
    class SpLicenseConflictException : ApplicationException
    {
        #region Constructor and Destructor
        public SpLicenseConflictException(string mes) : base(mes)
        {
        }
        #endregion Constructor and Destructor
    }
}
