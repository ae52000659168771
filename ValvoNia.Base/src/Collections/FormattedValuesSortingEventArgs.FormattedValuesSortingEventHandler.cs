/*
 * Handler shape for the FormattedValueSorting event: it takes the sender and a
 * FormattedValuesSortingEventArgs.
 */
namespace ValvoNia.Base.Collections
{
    public delegate void FormattedValuesSortingEventHandler(object sender, FormattedValuesSortingEventArgs e);
}
