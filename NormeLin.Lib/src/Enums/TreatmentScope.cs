/*
 * Two treatment scopes; zero means not usable in production.
 */
namespace NormeLin.Lib.Enums
{
    public enum TreatmentScope
    {
        NotUsableInProduction = 0,
        UsableInProduction
    }
}
