/*
 * Declares the general viewport handler signature shared by the focus, visibility and modeler
 * events.
 */
namespace ValvoNia.UI.Cad.Events
{
    public delegate void ViewportEventHandler(object sender, ViewportEventArgs e);
}
