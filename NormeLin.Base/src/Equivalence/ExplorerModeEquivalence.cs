/*
 * Selects an equivalence explorer mode, numbered from 1: element, company or affaire.
 */
namespace NormeLin.Base.Equivalence
{
    public enum ExplorerModeEquivalence
    {
        Element = 1,
        Company = 2,
        Affaire = 3
    }
}
