/*
 * Classifies editor actions: every value except ShowCutMachine and None counts as a 3D machine
 * action.
 */
namespace Jalvavel.Solrozo.Base.Enums
{
    public static class RscEditorTypeActionHelper
    {
        public static bool Is3DMachine(RscEditorTypeAction typeAction)
        {
            return typeAction != RscEditorTypeAction.ShowCutMachine && typeAction != RscEditorTypeAction.None;
        }
    }
}
