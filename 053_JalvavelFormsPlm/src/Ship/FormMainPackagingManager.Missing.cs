// Members of the main packaging screen's manager (FormMainPackagingManager) that no piece holds, written from their
// callers in the pieces.
namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainPackagingManager
    {
        /// <summary>The screen's interface state the main piece keeps (_uiState); no piece reads it or shows a member.</summary>
        private sealed class uq
        {
        }

        /// <summary>The 2D representation options the main piece keeps (_representation2DOptions, left null); no piece reads it.</summary>
        private sealed class Representation2DOptions
        {
        }
    }
}
