namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// The numbers do not follow declaration order: WeightTonne is 6, added after Percent.
    /// </summary>
    public enum ChartMeasure
    {
        Quantity = 0,
        WeightKilo = 1,
        WeightTonne = 6,
        TimeSeconds = 2,
        TimeMinutes = 3,
        TimeHours = 4,
        Percent = 5,
        // Other-version measures that Jalvavel.WorkshopDisplay's balance charts (081) switch on; own values (chosen).
        Occupation = 7,
        Workload = 8,
        Count = 9,
        WorkloadAndCount = 10,
        // The name Jalvavel.Processes.Plm's GadgetLoader (082) gives a time it has turned into hours, as TimeHours.
        HeureDecimal = TimeHours,
        // Other-version members that GadgetLoader (082) sets; own values (chosen).
        None = 11,
        Time = 12,
        Money = 13,
        // The name 038's XyChart gives a percentage axis (fixed to 0-100), as Percent.
        Prct = Percent,
        // Other-version member that 053's alarms/messages control (AlarmsAndMessagesControl) labels energy points with; own value (chosen).
        Energie = 14,
        // Other-version members that 053's job screen (FormFabJobManager) offers in its chart picker: each item's value is
        // also the workstation summary column it charts (qty, weight, time), its upper-case name the measure; own values (chosen).
        QTY = 15,
        WEIGHT = 16,
        TIME = 17
    }
}
