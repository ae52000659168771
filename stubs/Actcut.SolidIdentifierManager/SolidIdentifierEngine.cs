// Stand-in for Actcut.SolidIdentifierManager (the CAM engine's solid identifier), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.SolidIdentifierManager
{
    /// <summary>Recognises tube sections in CAD solids; the stand-in recognises none, it keeps its setting.</summary>
    public class SolidIdentifierEngine : ISolidIdentifierEngine
    {
        public bool AllowGenerateNewSection { get; set; }
    }
}
