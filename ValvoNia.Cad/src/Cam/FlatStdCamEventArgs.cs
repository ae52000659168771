/*
 * Delegate for events raised with FlatStdCamEventArgs, in the standard sender-and-arguments
 * signature.
 */
namespace ValvoNia.Cad.Cam {

    public delegate void FlatStdCamEventHandler(object sender, FlatStdCamEventArgs e);

}
