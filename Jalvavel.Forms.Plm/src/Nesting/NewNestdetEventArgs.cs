/*
 * Carries a list of strings to event handlers, exposed read-only as NewGuid.
 */
using System;
using System.Collections.Generic;
using NormeLin.Plm;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class NewNestdetEventArgs : EventArgs
    {
        List<string> _NewGuid;
        public List<string> NewGuid
        {
            get
            {
                return _NewGuid;
            }
        }

        public NewNestdetEventArgs(List<string> bradavan)
        {
            _NewGuid = bradavan;
        }
        /// <summary>
        /// Leaves NewGuid null, so handlers must check it before use.
        /// </summary>
        public NewNestdetEventArgs()
        {
        }
    }
}
