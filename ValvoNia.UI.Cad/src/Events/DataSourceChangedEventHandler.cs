/*
 * Declares the handler signature for data-source changes: a sender and typed arguments.
 */
namespace ValvoNia.UI.Cad.Events
{
    public delegate void DataSourceChangedEventHandler(object sender, DataSourceChangedEventArgs e);
}
