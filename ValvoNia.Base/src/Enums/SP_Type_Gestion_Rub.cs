/*
 * Four kinds, 0 to 3, each with Montant, adding Quantite, Poids or both.
 */
namespace ValvoNia.Base.Enums
{
    public enum SP_Type_Gestion_Rub
    {
        Montant = 0,
        Quantite_Montant = 1,
        Poids_Montant = 2,
        Quantite_Poids_Montant = 3
    }
}
