/*
 * Declares the handler signature for viewport key-down and key-up events.
 */
namespace ValvoNia.UI.Cad.Events
{
    public delegate void ViewportKeyEventHandler(object sender, ViewportKeyEventArgs e);
}
