// Stand-in for Wpm.Schema.Kernel (the CAM engine's schema kernel), which no registry serves: only what the CAM wrapper calls.
namespace Wpm.Schema.Kernel
{
    public enum FieldSortType { Asc = 0, Desc = 1 }
}
