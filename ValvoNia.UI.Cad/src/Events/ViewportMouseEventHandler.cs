/*
 * Declares the handler signature shared by every viewport mouse event, the wheel included.
 */
namespace ValvoNia.UI.Cad.Events
{
    public delegate void ViewportMouseEventHandler(object sender, ViewportMouseEventArgs e);
}
