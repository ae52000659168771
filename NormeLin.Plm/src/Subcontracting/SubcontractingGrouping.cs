using System.ComponentModel;

namespace NormeLin.Plm.Subcontracting
{
    public enum SubcontractingGrouping
    {
        [Description( "Profil" )]
        Profile,

        [Description( "Piece" )]
        Part,

        [Description( "Expedition" )]
        Shipping,

        [Description( "Usinage" )]
        Tooling,

        // Grouping by subcontractor of another version that SubcontractingPart_Item tests.
        Subcontractor,

        // Members of another version that 141's SubcontractingGroupingSelector names: Subcontractors is the
        // grouping by subcontractor above; None, Jobs and Projects have values of their own (chosen).
        Subcontractors = Subcontractor,
        None = 100,
        Jobs = 101,
        Projects = 102,

        // Members of another version that 053's subcontracting column builder (BuildSubcontractingColumns) orders its
        // columns by: grouping by the physical file and by the file; values of their own (chosen).
        PhysicalFile = 103,
        File = 104,

        // Groupings another version of the subcontracting screen names; chosen values
        Cpy = 105,
        Note = 106,
        CodeArticle = 107,
        Employees = 108,
        NatureOperation = 109
    }
}
