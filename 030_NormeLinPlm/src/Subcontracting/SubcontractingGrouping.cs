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
        Subcontractor
    }
}
