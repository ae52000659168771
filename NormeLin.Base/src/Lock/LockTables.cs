namespace NormeLin.Base.Lock
{
    // The five managed tables of the contract tree, as Lock_Factory names them (CNT.strName ...). Their names are
    // the LCK_TBL values that Lock_Factory's own SQL tests ('Contract', 'Committal', 'Document', 'Assembly', 'Piece').

    /// <summary>Contract table.</summary>
    internal static class CNT { public const string strName = "Contract"; }

    /// <summary>Commitment table.</summary>
    internal static class COM { public const string strName = "Committal"; }

    /// <summary>Document (drawing) table.</summary>
    internal static class DWG { public const string strName = "Document"; }

    /// <summary>Assembly table.</summary>
    internal static class ASS { public const string strName = "Assembly"; }

    /// <summary>Piece table.</summary>
    internal static class PCE { public const string strName = "Piece"; }
}
