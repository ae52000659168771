/*
 * Handler signature taking a sender and HandlingPiecesEventArgs, returning nothing.
 */
namespace Jalvavel.Processes.Plm.RensarenEvent
{
    public delegate void HandlingPiecesEventHandler(object sender, HandlingPiecesEventArgs e);
}
