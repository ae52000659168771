/*
 * Lists the choices drawings can be mapped with; default(DrawingsMappedWith) is Undef, value 0.
 */
namespace Jalvavel.Interfaces.SollaVio.API.FabJob.Import {
    public enum DrawingsMappedWith
    {
        Undef =0,
        PowerFabSequence =1,
        PowerFabDrawing =2,
        PowerFabLotNumber = 3,
    }
}
