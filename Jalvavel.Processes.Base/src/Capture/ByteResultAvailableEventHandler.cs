/*
 * Declares the handler signature that passes a sender together with a
 * ByteResultAvailableEventArgs.
 */
namespace Jalvavel.Processes.Base.Capture
{
    public delegate void ByteResultAvailableEventHandler(object sender, ByteResultAvailableEventArgs e);
}
