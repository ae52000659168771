/*
 * Feedback entity contract with a read-only id, type, identifier level, end date and lock state;
 * only Duration is writable.
 */
using System;
using NormeLin.Plm.Enums;

namespace NormeLin.Plm.Feedback
{
    public interface IFeedbackTypeObjectEntity
    {
        int ID { get; }
        double Duration { get; set; }
        FeedbackType FeedbackType { get; }
        FeedbackDataIdentifier FeedbackDataIdentifier { get; }
        object FDB_TYP_ID { get; }
        DateTime ProductionEndDate { get; }
        bool IsLocked { get; }
    }
}
