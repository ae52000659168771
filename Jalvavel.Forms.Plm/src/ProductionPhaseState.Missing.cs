// ProductionPhaseState of another version (Core.Plm.GestionProduit; Core is ValvoNia in this tree, as the pieces' "using
// Core = ValvoNia" aliases read it): the production states of a phase job; the affair screen (_UIStatus) offers its
// phase-job analysis only while the selected job's state (Job_Row.JOB_STATUS) is not Terminer. In no part; written from
// that caller. No piece shows the stored number of a finished job (082's JobStatus holds Creation/Production/Merge only),
// so reading it throws.
using System;

namespace ValvoNia.Plm.GestionProduit
{
    internal static class ProductionPhaseState
    {
        public static int Terminer
        {
            get { throw new NotSupportedException("ProductionPhaseState.Terminer: value in no part"); }
        }
    }
}
