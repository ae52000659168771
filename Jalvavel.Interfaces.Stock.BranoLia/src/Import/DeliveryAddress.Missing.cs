namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    /// <summary>
    /// A delivery address the data-import screen reads for an order (another version's class, in no part; written from
    /// FormDataImportManager, which builds it from one row of its delivery-address query and reads these six values).
    /// </summary>
    internal class DeliveryAddress
    {
        public DeliveryAddress(string cleCommandes, string pays, string codeAffaire, string codePostal, string ville, string adresse)
        {
            CleCommandes = cleCommandes;
            Pays = pays;
            CodeAffaire = codeAffaire;
            CodePostal = codePostal;
            Ville = ville;
            Adresse = adresse;
        }

        public string CleCommandes { get; }
        public string Pays { get; }
        public string CodeAffaire { get; }
        public string CodePostal { get; }
        public string Ville { get; }
        public string Adresse { get; }
    }
}
