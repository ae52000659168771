/*
 * Two material scopes; zero means not usable in production.
 */
namespace NormeLin.Lib.Enums
{
    public enum MaterialScope
    {
        NotUsableInProduction = 0,
        UsableInProduction
    }
}
