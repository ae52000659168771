/*
 * Carries a bar bundle and a nest bar row through an event about moving a bundle; both are set
 * once in the constructor.
 */
using System;

namespace NormeLin.Plm.LinearNesting
{
    public class MoveBarBundleEventArgs : EventArgs
    {
        private BarBundle _barBundle;
        private NestBar.NestBar_Row _nestBarRow;
        public BarBundle BarBundle { get => _barBundle; }
        public NestBar.NestBar_Row NestBarRow { get => _nestBarRow; }

        public MoveBarBundleEventArgs(
            BarBundle barBundle
            , NestBar.NestBar_Row nestBarRow
            )
        {
            _barBundle = barBundle;
            _nestBarRow = nestBarRow;
        }
    }
}
