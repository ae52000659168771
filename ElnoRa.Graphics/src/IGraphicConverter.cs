using System.IO;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// A viewport that writes what it shows to a STEP or WebGL stream.
    /// </summary>
    public interface IGraphicConverter
    {
        void ConvertToStepFile(MemoryStream ms);

        void ConvertToWebGL(MemoryStream ms, bool useTemplate = false);
    }
}
