/*
 * Database value holding XML as a plain string, told apart from the text variant by its Xml tag.
 */
namespace Jalvavel.DbUtils.Parameters.Reading.Types;

public class DatabaseXmlParameter : DatabaseParameter<string>, IDatabaseXmlParameter
{
    public override DataBaseParameterType Type
    {
        get { return DataBaseParameterType.Xml; }
    }

    public DatabaseXmlParameter(string value) : base(value)
    {
    }
}
