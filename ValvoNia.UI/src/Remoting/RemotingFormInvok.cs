/*
 * Delegate shapes for calls without parameters that return nothing, a generic result, or an int.
 */
namespace ValvoNia.UI.Remoting
{
    public delegate void RemotingFormInvok();
    public delegate T RemotingFormInvok<T>();
    public delegate int RemotingFormProcessStarted();
}
