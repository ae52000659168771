/*
 * Declares a void event-handler delegate taking a sender and AddingNewRowEventArgs.
 */
using NormeLin;

namespace ElnoRa.Data
{
    public delegate void AddingNewRowEventHandler(object sender, AddingNewRowEventArgs e);
}
