namespace NormeLin.Plm.WSPARAM
{
    public enum DprGenerationMethod
    {
        Standard,

        Custom
    }

}
