// A member of the main packaging form that its manager calls and no piece holds, written from its caller.
namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainPackaging
    {
        /// <summary>
        /// Reloads the form's data of the given kind (the manager's last refresh step, after the quantity and grid
        /// steps; its result tells whether the steps go on). No piece shows the reload, so it throws.
        /// </summary>
        internal bool RefreshAs(SP_Forms_RefreshType refreshType, bool force)
        {
            throw new System.NotImplementedException("FormMainPackaging.RefreshAs: no piece holds its body");
        }
    }
}
