/*
 * Database value holding a string, tagged Text; it shares its value type with the Xml variant.
 */
namespace Jalvavel.DbUtils.Parameters.Reading.Types;

public class DatabaseTextParameter : DatabaseParameter<string>, IDatabaseTextParameter
{
    public override DataBaseParameterType Type
    {
        get { return DataBaseParameterType.Text; }
    }

    public DatabaseTextParameter(string value) : base(value)
    {
    }
}
