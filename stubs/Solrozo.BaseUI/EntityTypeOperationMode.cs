// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
namespace Solrozo.BaseUI.DescriptionEditor
{
    /// <summary>How the 4.0.2 wrapper (135) opens an entity type's fields for editing (the 4.0.1 one says TypeFactory.ModificationEnum).</summary>
    public enum EntityTypeOperationMode { AddNewField = 0 }
}
