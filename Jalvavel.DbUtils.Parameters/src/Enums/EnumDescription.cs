/*
 * Indexes a numbered set of EnumValue items by their Key, for lookup by string and for
 * enumeration.
 */
namespace Jalvavel.DbUtils.Enums;

public class EnumDescription
{
    #region Public Properties

    public int Id { get; private set; }

    /// <summary>
    /// An unknown key throws KeyNotFoundException, so call Contains first when the key may be
    /// absent.
    /// </summary>
    public EnumValue this[string key] => EnumDictionary[key];

    public IEnumerable<EnumValue> Values => EnumDictionary.Values;

    #endregion

    #region Private Fields

    private readonly Dictionary<string, EnumValue> EnumDictionary = new();

    #endregion

    #region Constructors

    public EnumDescription(int id, IEnumerable<EnumValue> collection)
    {
        Id = id;
        // Keys must be unique: Dictionary.Add throws ArgumentException on a repeat, and keys are
        // compared case-sensitively.
        foreach (var enumValue in collection)
            EnumDictionary.Add(enumValue.Key, enumValue);
    }

    #endregion

    #region Public Methods

    public bool Contains(string key)
    {
        return EnumDictionary.ContainsKey(key);
    }

    #endregion
}
