// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Solrozo.BaseUI.DescriptionEditor
{
    /// <summary>The entity-type field editor as the 4.1.1 wrapper (040) holds it: the fields and the save.</summary>
    public interface IEntityTypeFactory
    {
        List<IFieldDescription> EntityTypeAttributList { get; }

        void UpdateModel();
    }
}
