/*
 * Plain holder for one weekday's processing quantity and duration, each as a total and a remaining
 * value, plus a partial-quantity flag.
 */
using System;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public class WorkloadSchedulingDayValues
    {
        public DayOfWeek DayOfWeek { get; set; }
        public double ProcessingQty { get; set; }
        public double ProcessingRemainingQty { get; set; }
        public double ProcessingDuration { get; set; }
        public double ProcessingRemainingDuration { get; set; }
        public bool AnyPartialQty { get; set; }
    }
}
