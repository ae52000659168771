/*
 * Groups one workstation's alarm and message series over an analysis period as two lists of period
 * points; the lists are not created here and stay null until assigned.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Analysis
{
    public class GroupedAlarmAndMessageSeries : IGroupedAlarmAndMessageSeries, ILogicObject
    {
        private int id;
        private IAnalysisPeriod period;
        private List<IAnalysisPeriodPoint> alarmSerie;
        private List<IAnalysisPeriodPoint> messageSerie;

        /// <summary>
        /// WorkstationId is stored in the field named id.
        /// </summary>
        public int WorkstationId { get => id; set => id = value; }
        public IAnalysisPeriod Period { get => period; set => period = value; }
        public List<IAnalysisPeriodPoint> AlarmSerie { get => alarmSerie; set => alarmSerie = value; }
        public List<IAnalysisPeriodPoint> MessageSerie { get => messageSerie; set => messageSerie = value; }
    }
}
