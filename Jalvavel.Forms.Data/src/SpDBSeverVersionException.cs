/*
 * An ApplicationException carrying a caller-supplied message, with no other members.
 */
using System;

namespace Jalvavel.Forms.Data
{
    class SpDBSeverVersionException : ApplicationException
    {
        #region Constructor and Destructor
        public SpDBSeverVersionException(string mes) : base(mes)
        {
        }

        #endregion Constructor and Destructor
    }
}
