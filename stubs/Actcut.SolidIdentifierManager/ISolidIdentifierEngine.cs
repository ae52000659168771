// Stand-in for Actcut.SolidIdentifierManager (the CAM engine's solid identifier), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.SolidIdentifierManager
{
    public interface ISolidIdentifierEngine
    {
        bool AllowGenerateNewSection { get; set; }
    }
}
