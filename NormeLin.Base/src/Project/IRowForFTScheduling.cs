/*
 * Exposes scheduling row columns ID, NAM, END_DAT and ComCalcProd read-only, with a settable
 * Scheduling_ID.
 */
using System;


namespace NormeLin.Base.Project
{
    public interface IRowForFTScheduling
    {
        Object ID { get; }
        Object NAM { get; }
        Object END_DAT { get; }
        Object Scheduling_ID { get; set; }
        Object ComCalcProd { get; }
    }
}
