/*
 * Known versions; Sortware110 is valued 110, and its Description carries the version text.
 */
using System.ComponentModel;

namespace ValvoNia.Base.Enums
{
    public enum SortwareVersion
    {
        SortwareUnknown = 0,
        [Description("Sortware-1.1.0")]
        Sortware110 = 110,
    }
}
