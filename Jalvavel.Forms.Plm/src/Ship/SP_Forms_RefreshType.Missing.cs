// The kinds of form reload (SP_Forms_RefreshType, in no part) that the main packaging manager asks its form for, written from its caller.
namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>The kind of data a form reloads (FormMainPackaging.RefreshAs); only the member called is written.</summary>
    internal enum SP_Forms_RefreshType
    {
        /// <summary>The PLM elements of the screen (its packages and their components).</summary>
        PlmLoadElements = 0 // chosen
    }
}
