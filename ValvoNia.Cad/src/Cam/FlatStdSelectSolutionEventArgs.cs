/*
 * Delegate for events raised with FlatStdSelectSolutionEventArgs, in the standard
 * sender-and-arguments signature.
 */
namespace ValvoNia.Cad.Cam {

    public delegate void FlatStdSelectSolutionEventHandler(object sender, FlatStdSelectSolutionEventArgs e);

}
