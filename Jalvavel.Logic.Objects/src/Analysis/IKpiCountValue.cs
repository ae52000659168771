/*
 * Holds a single read-only integer count value of a KPI.
 */
namespace Jalvavel.Logic.Objects.Analysis;

public interface IKpiCountValue
{
    int Value { get; }
}
