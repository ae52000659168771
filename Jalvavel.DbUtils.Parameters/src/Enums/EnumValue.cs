namespace Jalvavel.DbUtils.Enums;

public class EnumValue
{
    /// <summary>
    /// Setters are private, so Key, Value and Order cannot be changed from outside this class.
    /// </summary>
    public string Key { get; private set; }
    public string Value { get; private set; }
    public int Order { get; private set; }

    // Written for the build: the constructor its callers use, which no part held.
    public EnumValue(string key, string value, int order)
    {
        Key = key;
        Value = value;
        Order = order;
    }
} 
