/*
 * Six management kinds, numbered 0 to 5 in declared order.
 */
namespace ValvoNia.Base.Enums
{
    public enum SP_Type_Gestion
    {
        Unitaire = 0,
        Composé = 1,
        Longueur = 2,
        Longueur_Largeur = 3,
        Longueur_Largeur_Hauteur = 4,
        Géométrie_variable = 5
    }
}
