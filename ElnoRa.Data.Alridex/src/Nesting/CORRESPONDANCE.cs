/*
 * Inside this namespace these state delegates hide the parent namespace's same-named ones.
 */
namespace ElnoRa.Data.Alridex.Nesting
{
    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs e);

    public delegate void StateChangingEventHandler(object sender, StateChangingEventArgs e);
}
