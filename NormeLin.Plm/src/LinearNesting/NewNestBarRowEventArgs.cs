/*
 * Event arguments that pair a new nest bar row with the base row it relates to; both are set once
 * in the constructor and are read-only.
 */
using System;
using NormeLin.Plm.NestBar;

namespace NormeLin.Plm.LinearNesting
{
    public class NewNestBarRowEventArgs : EventArgs
    {
        private NestBar_Row _nestBarRow;
        private NestBar_Row _nestBarRowBase;
        public NestBar_Row NestBarRow { get => _nestBarRow; }
        public NestBar_Row NestBarRowBase { get => _nestBarRowBase; }

        public NewNestBarRowEventArgs(
            NestBar_Row nestBarRow
            , NestBar_Row nestBarRowBase
            )
        {
            _nestBarRow = nestBarRow;
            _nestBarRowBase = nestBarRowBase;
        }
    }
}
