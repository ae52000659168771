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
        Projects = 102
    }
}
