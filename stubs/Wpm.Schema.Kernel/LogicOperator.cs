// Stand-in for Wpm.Schema.Kernel (the CAM engine's schema kernel), which no registry serves: only what the CAM wrapper calls.
namespace Wpm.Schema.Kernel
{
    public enum LogicOperator { None = 0, And = 1, Or = 2, /* the 4.1.2 R1 (178) and 4.1.0 (067) wrappers' names of And */ lopAnd = And, AND = And }
}
