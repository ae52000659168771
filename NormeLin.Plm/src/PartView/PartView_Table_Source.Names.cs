namespace NormeLin.Plm.PartView
{
    // Column and relation names by which another version's PartView_Table pieces read the source tables
    // (aiw.Alias.Part.PCE_ID, aiw.Relation.KeyAss_KeyAssItem). Each column alias is the column of the same name; the
    // relation names are shown by nothing and are named after themselves (chosen).
    internal partial class PartView_Table_Source
    {
        public SourceAliases Alias { get; } = new SourceAliases();
        public SourceRelations Relation { get; } = new SourceRelations();

        internal sealed class SourceAliases
        {
            public readonly CommonColumns Common = new CommonColumns();
            public readonly PartColumns Part = new PartColumns();
            public readonly PartColumns SubAssembly = new PartColumns();
            public readonly KeyAssColumns KeyAss = new KeyAssColumns();
            public readonly KeyAssItemColumns KeyAssItem = new KeyAssItemColumns();
        }

        internal sealed class CommonColumns { public readonly string ASS_ID = "ASS_ID"; public readonly string PCE_ID = "PCE_ID"; }
        internal sealed class PartColumns { public readonly string PCE_ID = "PCE_ID"; public readonly string COM_STD = "COM_STD"; }
        internal sealed class KeyAssColumns { public readonly string KEYR_BOO_MASTER = "KEYR_BOO_MASTER"; }
        internal sealed class KeyAssItemColumns { public readonly string KAI_QUANTITY = "KAI_QUANTITY"; }

        internal sealed class SourceRelations
        {
            public readonly string KeyAss_KeyAssItem = "KeyAss_KeyAssItem"; // chosen
            public readonly string KeyAssItem_KeyAssGuid = "KeyAssItem_KeyAssGuid"; // chosen
        }
    }
}
