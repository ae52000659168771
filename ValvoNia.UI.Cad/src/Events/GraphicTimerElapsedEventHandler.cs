/*
 * Declares the handler signature for graphic timer elapses: a sender and typed arguments.
 */
namespace ValvoNia.UI.Cad.Events
{
    public delegate void GraphicTimerElapsedEventHandler(object sender, GraphicTimerElapsedEventArgs e);
}
