/*
 * Declares a handler delegate carrying a source and a target matCodId, each with a thickness.
 */
namespace ElnoRa.Data.MatCodThk
{
    public delegate void MatCodThkCopyEventHandler(object sender, int sourceMatCodId, double sourceThickness, int targetMatCodId, double targetThickness);
}
