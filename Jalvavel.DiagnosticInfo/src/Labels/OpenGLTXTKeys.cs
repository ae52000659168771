namespace Jalvavel.DiagnosticInfo
{
    /// <summary>
    /// Labels (and keys) of the OpenGL tab; texts chosen here, in the French of the form.
    /// </summary>
    public static class OpenGLTXTKeys
    {
        public const string HEADER = "Informations sur OPENGL";
        public const string VENDOR = "Fabricant";
        public const string RENDERER = "Moteur de rendu";
        public const string VERSION = "Version";
        public const string EXTENSIONS = "Extensions";
    }
}
