/*
 * Handler shape for the FormattedValueRequired event: it takes the sender and a
 * FormattedValueRequiredEventArgs.
 */
namespace ValvoNia.Base.Collections
{
    public delegate void FormattedValueRequiredEventHandler(object sender, FormattedValueRequiredEventArgs e);
}
