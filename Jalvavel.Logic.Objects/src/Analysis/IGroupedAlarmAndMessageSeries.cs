/*
 * The alarm series and the message series of one workstation over one analysis period, each a list
 * of period points.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Analysis;

public interface IGroupedAlarmAndMessageSeries : ILogicObject
{
    int WorkstationId { get; set; }
    IAnalysisPeriod Period { get; set; }

    List<IAnalysisPeriodPoint> AlarmSerie { get; set; }
    List<IAnalysisPeriodPoint> MessageSerie { get; set; }
}
