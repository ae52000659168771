// UpdateMefVerifGrpEventArgs (the class made partial): another version's group-check results, which 053's bar nesting screen
// shows when UpdateMef raises UpdateVerifGrp (FormImbricationManager.RunMefUpdate: the job, fabrication and variant, the job's error with its
// dictionary, F1 and whether the jobs can be grouped). Written from that caller. This version's UpdateMef hands only the job ids
// (BradavanMef), so reading them throws. Their types are chosen (object): the routines that take them are in no part.
using System;

namespace Jalvavel.Processes.Plm.Nesting
{
    public partial class UpdateMefVerifGrpEventArgs
    {
        public object Mef => throw new NotSupportedException("UpdateMefVerifGrpEventArgs.Mef: this version's UpdateMef does not hand it");
        public object Fab => throw new NotSupportedException("UpdateMefVerifGrpEventArgs.Fab: this version's UpdateMef does not hand it");
        public object Variante => throw new NotSupportedException("UpdateMefVerifGrpEventArgs.Variante: this version's UpdateMef does not hand it");
        public object ErreurMef => throw new NotSupportedException("UpdateMefVerifGrpEventArgs.ErreurMef: this version's UpdateMef does not hand it");
        public object ErreurMefDico => throw new NotSupportedException("UpdateMefVerifGrpEventArgs.ErreurMefDico: this version's UpdateMef does not hand it");
        public object F1 => throw new NotSupportedException("UpdateMefVerifGrpEventArgs.F1: this version's UpdateMef does not hand it");
        public object Groupable => throw new NotSupportedException("UpdateMefVerifGrpEventArgs.Groupable: this version's UpdateMef does not hand it");
    }
}
