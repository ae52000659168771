/*
 * Exposes two events: one asks for a formatted value, the other sorts formatted values.
 */
namespace ValvoNia.Base.Collections
{
    public interface IFormattedValueSorting
    {
        event FormattedValueRequiredEventHandler FormattedValueRequired;

        event FormattedValuesSortingEventHandler FormattedValueSorting;
    }
}
