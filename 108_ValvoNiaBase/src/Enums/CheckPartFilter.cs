namespace ValvoNia.Base.Enums
{
    public enum CheckPartFilter
    {
        AllParts = 0,
        UncheckedParts = 1
    }
}
