namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// What a calendar plans: production or maintenance. The values are the keys that
    /// CalendarTypeCollection stores.
    /// </summary>
    public enum CalendarType
    {
        Production = 0,
        Maintance = 1
    }
}
