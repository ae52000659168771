// NestingHelper: the delegate type of the nesting manager's preview-refresh field (FormNestingManager.cs declares
// nestingHelper with it; piece .BuildPreviewControl sets it to PreviewPanelUpdating and hands it to the preview's Invoke). In no part;
// written from its callers: a parameterless routine.
namespace Jalvavel.Forms.Plm.Nesting
{
    public delegate void NestingHelper();
}
