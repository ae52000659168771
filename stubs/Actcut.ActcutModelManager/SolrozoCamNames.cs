// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutModelManager
{
    /// <summary>The size fields the engine writes on a reference and its machinable parts from their default geometry.</summary>
    public static class SolrozoCamNames
    {
        public const string _FLD_REFERENCE_LENGTH = "_LENGTH";
        public const string _FLD_REFERENCE_WIDTH = "_WIDTH";
    }
}
