/*
 * Names three lock message texts, implicitly numbered 0 to 2.
 */
namespace NormeLin.Base.Lock
{
    public enum LockMessageBoxText
    {
        EnregistrementVerrouille,
        EnregistrementEnSuppression,
        PasDeSuppressionPossible
    }
}
