namespace ValvoNia.Base.Enums
{
    public enum CheckProductionMode
    {
        None = 0,
        Check = 1,
        CheckWithTimeCalc = 2
    }
}
