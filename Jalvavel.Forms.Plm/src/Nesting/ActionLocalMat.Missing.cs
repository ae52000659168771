// ActionLocalMat: the action names the plate nesting run logs (FormPlateNestingManager.PlateNestingRun logs
// nameof(ActionLocalMat.RunForUpdateMat)). Written from that caller: only the name is read.
namespace Jalvavel.Forms.Plm.Nesting
{
    internal enum ActionLocalMat
    {
        RunForUpdateMat,
    }
}
