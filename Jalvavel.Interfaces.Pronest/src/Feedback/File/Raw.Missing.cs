namespace Jalvavel.Interfaces.Pronest.Feedback.File
{
    // Written from its caller (Import names the backup copy of the feedback file after the nest with it); no piece holds it.
    public partial class Raw
    {
        /// <summary>The extension of a raw ProNest worksheet, the file the import reads ("Raw Pronest Worksheet|*.sdi" in its file filter).</summary>
        public const string Extension = ".sdi";
    }
}
