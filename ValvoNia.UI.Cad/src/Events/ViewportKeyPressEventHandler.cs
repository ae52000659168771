/*
 * Declares the handler signature for viewport key-press events, separate from key down and up.
 */
namespace ValvoNia.UI.Cad.Events
{
    public delegate void ViewportKeyPressEventHandler(object sender, ViewportKeyPressEventArgs e);
}
