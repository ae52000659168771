// Stand-in for Wpm.Schema.Kernel (the CAM engine's schema kernel), which no registry serves: only what the CAM wrapper calls.
namespace Wpm.Schema.Kernel
{
    public enum ConditionOperator { Equal = 0, NotEqual = 1, Greater = 2, GreaterOrEqual = 3, Less = 4, LessOrEqual = 5, Like = 6, IsEqual = 7, Equals = 8, /* the 4.1.1 wrapper's (040) name of Equal */ EqualTo = Equal, /* the 4.1.2 R1 (178) and 4.1.0 (067) wrappers' names of Equal */ copEqual = Equal, EQUAL = Equal, /* the 4.1.3 wrapper's (042) nesting lookup: the field holds the value */ Contains = 9, /* the 4.1.1 wrapper's (040) prefix lookup (its caller ends the name with "*") */ StartWith = 10, /* the 4.1.1 tube manager's (040) name of Equal */ opEqual = Equal, /* the 4.1.0 wrapper's (067) list lookup: the field holds one of the values of a list separated by ";" */ IN = 11, /* the 4.1.3 tube manager's (042) name of Equal */ Egal = Equal, /* the 4.1.2 R2 tube manager's (102) name of Like */ LIKE = Like }
}
