namespace Jalvavel.Interfaces.Stock.BranoLia
{
    // The row properties the correspondence screen's columns show (another version's names): each is the Correspo_Row
    // property of its column.
    public partial class Correspo_Table
    {
        public const string ProfilPropertyName = nameof(Correspo_Row.PRF_ID);
        public const string MateriauPropertyName = nameof(Correspo_Row.MAT_ID);
        public const string TraitementPropertyName = nameof(Correspo_Row.TRT_ID);
        public const string ClasseExecPropertyName = nameof(Correspo_Row.EXC_CLS_ID);
        public const string CleProduitsPropertyName = nameof(Correspo_Row.CLEPRODUITS);
    }
}
