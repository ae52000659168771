/*
 * Database value holding a double, tagged Numeric; because double is not nullable, it cannot
 * represent a missing number.
 */
namespace Jalvavel.DbUtils.Parameters.Reading.Types;

public class DatabaseNumericParameter : DatabaseParameter<double>, IDatabaseNumericParameter
{
    public override DataBaseParameterType Type
    {
        get { return DataBaseParameterType.Numeric; }
    }

    public DatabaseNumericParameter(double value) : base(value)
    {
    }
}
