/*
 * Declares a void handler delegate passing an integer matCodId and a double thickness.
 */
namespace ElnoRa.Data.MatCodThk
{
    public delegate void MatCodThkSelectionEventHandler(object sender, int matCodId, double thickness);
}
