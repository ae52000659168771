/*
 * Declares the handler signature for events that pass a sender and NeedSelectionUpdateEventArgs.
 */
namespace NormeLin.Base.EventClass
{
    public delegate void NeedSelectionUpdateHandler(object sender, NeedSelectionUpdateEventArgs e);
}
