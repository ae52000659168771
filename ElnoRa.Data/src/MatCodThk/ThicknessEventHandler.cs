/*
 * Declares a void handler delegate passing a sender and a double thickness.
 */
namespace ElnoRa.Data.MatCodThk
{
    public delegate void ThicknessEventHandler(object sender, double thickness);
}
