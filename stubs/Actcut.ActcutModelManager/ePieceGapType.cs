// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutModelManager
{
    /// <summary>The shape of the gap kept around a part when nesting.</summary>
    public enum ePieceGapType
    {
        Default = 0,
        Rectangle = 1
    }
}
