// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
using System;

namespace Solrozo.BaseUI.DescriptionEditor
{
    /// <summary>A field of an entity type, as the description editor adds it: key, name, kind and rights.</summary>
    public class FieldDescription : IFieldDescription
    {
        public FieldDescription(object unitSystem, bool isCustom) { }
        public string Key { get; set; }
        public string Name { get; set; }
        public Enum Editable { get; set; }
        public Enum Visible { get; set; }
        public bool Mandatory { get; set; }
        public Enum FieldDescriptionType { get; set; }
    }
}
