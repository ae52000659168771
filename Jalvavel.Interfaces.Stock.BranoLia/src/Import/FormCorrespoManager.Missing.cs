namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    // Missing pieces of the correspondence screen (another version's names, in no part).

    // The screen's message: its own name in words (chosen).
    internal static class InterfaceBranoLiaMessage
    {
        public const string NotSame = "Not same";
    }

    // The screen's columns: each binds the row property of its name (Correspo_Table's property names).
    internal static class CorrespoColumns
    {
        public const string Profil = Correspo_Table.ProfilPropertyName;
        public const string Materiau = Correspo_Table.MateriauPropertyName;
        public const string Traitement = Correspo_Table.TraitementPropertyName;
        public const string ClasseExec = Correspo_Table.ClasseExecPropertyName;
        public const string CleProduits = Correspo_Table.CleProduitsPropertyName;
    }

    // The look-up tables' searched name column and returned id column (pinned: their rows' name and id columns).
    internal static class ProfileTable
    {
        public const string SearchColName = "PRF_NAM";
        public const string ReturnColName = "PRF_ID";
    }

    internal static class MaterialTable
    {
        public const string SearchColName = "MAT_NAM";
        public const string ReturnColName = "MAT_ID";
    }

    internal static class TreatmentTable
    {
        public const string SearchColName = "TRT_NOM";
        public const string ReturnColName = "TRT_ID";
    }

    internal static class ExecutionClassTable
    {
        public const string SearchColName = "EXC_CLS_NAM";
        public const string ReturnColName = "EXC_CLS_ID";
    }
}
