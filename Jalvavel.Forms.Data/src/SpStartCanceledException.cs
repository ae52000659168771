/*
 * An ApplicationException carrying a caller-supplied message, with no other members.
 */
using System;

namespace Jalvavel.Forms.Data
{
    class SpStartCanceledException : ApplicationException
    {
        #region Constructor and Destructor
        public SpStartCanceledException(string mes) : base(mes)
        {
        }
        #endregion Constructor and Destructor
    }
}
