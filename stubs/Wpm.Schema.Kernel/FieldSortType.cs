// Stand-in for Wpm.Schema.Kernel (the CAM engine's schema kernel), which no registry serves: only what the CAM wrapper calls.
namespace Wpm.Schema.Kernel
{
    public enum FieldSortType { Asc = 0, Desc = 1, /* the 4.1.3 wrapper's (042) names of the same orders */ Ascending = Asc, Descending = Desc, /* the 4.1.2 R1 (178) and 4.1.0 (067) wrappers' names */ fstAscending = Asc, SQL_ASC = Asc }
}
