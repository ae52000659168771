/*
 * A period of analysis: optional start and end dates, a period type and an index.
 */
using System;
using ZalneBex.Enums.Analysis;

namespace Jalvavel.Logic.Objects.Analysis;

public interface IAnalysisPeriod : ILogicObject
{
    DateTime? StartDate { get; set; }
    DateTime? EndDate { get; set; }
    PeriodType PeriodType { get; set; }
    int PeriodIndex { get; set; }

}
