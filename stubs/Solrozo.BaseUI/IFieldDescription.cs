// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
using System;

namespace Solrozo.BaseUI.DescriptionEditor
{
    /// <summary>A field of an entity type as the 4.0.2 wrapper (135) reads and adds it.</summary>
    public interface IFieldDescription
    {
        string Key { get; set; }
        string Name { get; set; }
        Enum Editable { get; set; }
        Enum Visible { get; set; }
        bool Mandatory { get; set; }
        Enum FieldDescriptionType { get; set; }
    }
}
