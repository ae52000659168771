namespace NormeLin
{
    /// <summary>
    /// The fields of the stock system's product table that the BranoLia product search (015's FormFindProduitManager)
    /// filters and returns (another version's class, in no part). The product key, the grade and the treatment are pinned to
    /// the columns the correspondence screen reads from the same table (FormCorrespoManager's product proposal: NOM PRODUIT,
    /// MAT_NAM, TRT_NOM), the type code to its profile designation (PRF_DSG); the three codes are named after themselves
    /// (chosen).
    /// </summary>
    public static class TblProduitFields
    {
        public const string CLEPRODUITS = "NOM PRODUIT";
        public static readonly Field CODE = new Field("PRF_DSG");
        public static readonly Field CODE1 = new Field("CODE1");
        public static readonly Field CODE2 = new Field("CODE2");
        public static readonly Field CODE3 = new Field("CODE3");
        public static readonly Field NUANCE = new Field("MAT_NAM");
        public static readonly Field TRAITEMENT = new Field("TRT_NOM");

        /// <summary>One field of the product table, by its column name.</summary>
        public sealed class Field
        {
            internal Field(string fieldName)
            {
                FieldName = fieldName;
            }

            public string FieldName { get; }
        }
    }
}
