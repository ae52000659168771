/*
 * Describes a unit by name, symbol and a string category, with base, metric and system flags and a
 * double coefficient.
 */
namespace Jalvavel.Logic.Objects.Base
{
    public interface IUnit : ILogicObject
    {
        int Id { get; set; }

        string Name { get; set; }

        string Symbol { get; set; }

        string Category { get; set; }

        bool IsBaseUnit { get; set; }

        bool IsMetricUnit { get; set; }

        double Coefficient { get; set; }

        bool IsSystemUnit { get; set; }
    }
}
