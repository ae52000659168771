// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Schema.Kernel;

namespace Wpm.Implement.Manager
{
    public interface ISort
    {
        void AddSort(IExtendedField field, FieldSortType sortType);
    }
}
