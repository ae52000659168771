/*
 * Declares a void handler delegate passing a sender and an integer matCodId.
 */
namespace ElnoRa.Data.MatCodThk
{
    public delegate void MatCodEventHandler(object sender, int matCodId);
}
