namespace Jalvavel.Interfaces.ZalleDex.File
{
    public partial class Drilling
    {
        /// <summary>
        /// Tout ce qui suit ce caractère sur une ligne de poinçonnage est du commentaire.
        /// </summary>
        private const char commentStartChar = ';';
    }
}
