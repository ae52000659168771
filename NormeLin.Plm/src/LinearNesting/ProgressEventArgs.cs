/*
 * Event arguments that carry one progress percentage; GestionT sends values up to 100.
 */
using System;
using DevComponents.Schedule.Model;

namespace NormeLin.Plm.LinearNesting
{
    public class ProgressEventArgs : EventArgs
    {
        private double _pourcent;
        public double Pourcent { get => _pourcent; }

        public ProgressEventArgs(double pourcent) { _pourcent = pourcent; }
    }
}
