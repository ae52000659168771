/*
 * Event arguments that carry a single bar bundle, set once in the constructor.
 */
using System;

namespace NormeLin.Plm.LinearNesting
{
    public class NewBarBundleEventArgs : EventArgs
    {
        private BarBundle _barBundle;
        public BarBundle BarBundle { get => _barBundle; }

        public NewBarBundleEventArgs(BarBundle barBundle)
        {
            _barBundle = barBundle;
        }
    }
}
