// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
namespace Solrozo.BaseUI.DescriptionEditor
{
    public class TypeFactory
    {
        public enum ModificationEnum { create = 0, modify = 1 }
    }
}
