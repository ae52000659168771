// Stand-in for Wpm.Schema.Kernel (the CAM engine's schema kernel), which no registry serves: only what the CAM wrapper calls.
namespace Wpm.Schema.Kernel
{
    public enum ConditionOperator { Equal = 0, NotEqual = 1, Greater = 2, GreaterOrEqual = 3, Less = 4, LessOrEqual = 5, Like = 6, IsEqual = 7, Equals = 8 }
}
