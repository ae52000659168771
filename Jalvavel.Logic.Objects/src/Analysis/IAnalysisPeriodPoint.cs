/*
 * One point of an analysis series, holding an index, a numeric value and a label.
 */
namespace Jalvavel.Logic.Objects.Analysis;

public interface IAnalysisPeriodPoint : ILogicObject
{
    int Index { get; set; }
    double Value { get; set; }
    string Label { get; set; }
}
