/*
 * Holds a name and a value that cannot change after construction.
 */
namespace Jalvavel.DbUtils.Services.DataBase.Parameters;

public class UpdateParameter
{
    public string Name { get; }
    public object Value { get; }

    public UpdateParameter(string name, object value)
    {
        Name = name;
        Value = value;
    }

}
