// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
namespace Solrozo.BaseUI.DescriptionEditor
{
    /// <summary>How the 4.0.3 wrapper (080) opens an entity type's fields for editing.</summary>
    public enum EntityTypeValidationMode { Safe = 0 }
}
