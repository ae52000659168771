/*
 * A column that says whether it sorts by formatted value and formats a given value.
 */
namespace ValvoNia.Base.Collections
{
    public interface IFormattedValueSortingColumn
    {
        bool UseFormattedValue { get; }

        string GetFormattedValue(object value);
    }
}
