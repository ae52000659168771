/*
 * Exposes four settable untyped columns of a feedback-type row: ID, FDB_TYP_ID, DAT and TIM.
 */
using System;

namespace NormeLin.Base.Project_Fbk_Typ
{
   public interface IRowForFeedbackType
    {
        Object ID { get; set; }
        Object FDB_TYP_ID { get; set; }
        Object DAT { get; set; }
        Object TIM { get; set; }
    }
}
