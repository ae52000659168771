// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutModelManager
{
    public static class CommonHelper
    {
        /// <summary>The extension of the previews the engine stores (SVG).</summary>
        public const string SvgExt = ".svg";
    }
}
