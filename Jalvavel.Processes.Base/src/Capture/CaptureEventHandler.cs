/*
 * Declares the handler signature that passes a sender together with a CaptureEventArgs.
 */
namespace Jalvavel.Processes.Base.Capture
{
    public delegate void CaptureEventHandler(object sender, CaptureEventArgs e);
}
