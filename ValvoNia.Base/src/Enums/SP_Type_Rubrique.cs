/*
 * Four kinds, 0 to 3: Budget, Budget_Ventilation, Ventilation and Calcul.
 */
namespace ValvoNia.Base.Enums
{
    public enum SP_Type_Rubrique
    {
        Budget = 0,
        Budget_Ventilation = 1,
        Ventilation = 2,
        Calcul = 3
    }
}
