/*
 * Delegate for events carrying ProfileFlatStdPlatRequiredEventArgs, in the standard
 * sender-and-arguments signature.
 */
namespace ValvoNia.Cad.Cam {

    public delegate void ProfileFlatStdPlatRequiredEventHandler(object sender, ProfileFlatStdPlatRequiredEventArgs e);

}
