namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    /// <summary>
    /// The order field an imported stock comment (Options.Commentaire1..3, cast by Import) is read from: Import's
    /// InitRowValues names these five and maps each to its reader column. No part gives the values.
    /// </summary>
    public enum Comment
    {
        NoCommande = 1, // chosen
        NomFournisseur = 2, // chosen
        Certificat = 3, // chosen
        Fournisseur_Commande = 4, // chosen
        Reference_Ext = 5 // chosen
    }
}
