// Written from its caller (Import.GetFileFilter); no piece holds it.
namespace Jalvavel.Interfaces.BeltaDex.ImportProject
{
    internal static class Constants
    {
        /// <summary>
        /// The file dialog's filter for BeltaDex files. No piece names their extension: every file is offered (chosen).
        /// </summary>
        public const string BeltaDexFilter = "BeltaDex (*.*)|*.*";
    }
}
