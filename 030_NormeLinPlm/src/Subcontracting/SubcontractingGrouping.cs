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
        Tooling
    }
}
