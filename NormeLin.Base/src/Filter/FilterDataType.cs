namespace NormeLin.Base.Filter
{
    /// <summary>
    /// Values 5 and 6 are not used; NULL, at -1, means no filter type.
    /// </summary>
    public enum FilterDataType
    {
        NULL = -1,
        Mef = 0,
        Project = 1,
        Phase = 2,
        Job = 3,
        Drawing = 4,
        GrpFab = 7,
        Profile = 8,
        Workstation = 9,
        Material = 10,
        Period = 11,
        Carriage = 12,
        Shipment = 13,
        Assembly = 14,
        Part = 15,
        Contract = 16,
        Treatment = 17,
        Painting = 18,
        Employee = 19,
        Customer = 20,
        FeedbackProject = 21,
        FeedbackPart = 22,
        FeedbackProfile = 23,
        DrawingStatus = 24,
        Transmittal = 25,
        Package = 26,
        StockOrder = 27,
        Supplier = 28,
        StockPurchaseRequest = 29, 
        ProcessingMonitorMan = 30,
        // Other-version names that NormeLin.Plm (030: PartFilter.cs) reads; no part gives their values: chosen.
        Category = 31,
        Grade = 32,
        Group = 33,
        PlmStatus = 34,
        Section = 35,
        Steel = 36,
        WorkPhase = 37,
        // Other-version names that Jalvavel.Edition (196: report filters, loader, manager) reads; no part gives their values: chosen.
        Undetermined = 38,
        Undefined = 39,
        Inconnu = 40,
        All = 41,
        Delivery = 42,
        BluPackage = 43,
        SubProfile = 44,
        Broach = 45,
        WorkOrder = 46,
        CompanyOrderWithUnallocatedPurchaseOrderComponent = 47,
        // Other-version name that the Minonix carriage export (060) builds its report filter with; own value (chosen).
        None = 48,
        // Other-version name that Jalvavel.Edition's report filter control (196: ReportFilterControl.cs) shows its PGC node for; own value (chosen).
        PGC = 49,
        // Other-version type the affair screen's phase-tab filter gives its task level; own value (chosen).
        Task = 50
    }
}
