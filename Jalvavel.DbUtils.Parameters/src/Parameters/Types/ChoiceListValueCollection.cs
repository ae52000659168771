/*
 * Choices keyed by their integer Key.
 */
namespace Jalvavel.DbUtils.Parameters.Types;

using System.Collections.ObjectModel;

public class ChoiceListValueCollection : KeyedCollection <int, ChoiceListValue>
{
    #region Public Constructors
    public ChoiceListValueCollection () { }

    /// <summary>
    /// Items are added in order; a repeated Key throws ArgumentException partway through, leaving
    /// the earlier items added.
    /// </summary>
    public ChoiceListValueCollection (IEnumerable <ChoiceListValue> list)
    {
        foreach (var value in list)
            Add (value);
    }

    #endregion

    #region Protected Methods
    protected override int GetKeyForItem (ChoiceListValue item) =>
        item.Key;

    #endregion
}
