namespace ValvoNia.Base.Enums
{
    public enum CheckPartFilter
    {
        AllParts = 0,
        UncheckedParts = 1,
        // Other-version members that NormeLin.Plm's part queries test for their extra clause; own values (chosen).
        Selection = 2,
        WithArea = 3,
        Link_Profile = 4,
        FilterOutContractual = 5,
        OnlyPartUsed = 6,
        // Other-version member that 141's copy dialogs (FrmContractCopie, FrmPartCopie) read parts with; own value (chosen).
        None = 7,
        // Other-version member that Jalvavel.Processes.Plm's check-part wrapper (082 AutoProcessing) checks a part action's parts under; own value (chosen).
        Caleconnage = 8,
        // Other-version filters 053's affair screen checks parts with (its schematic check buttons and its title-block synchronisation); own values (chosen).
        eSchematic = 9,
        SyncTitreBloc = 10,
        // Other-version filter 053's bar nesting screen checks its selected jobs' parts under; own value (chosen).
        RemoveAll = 11
    }
}
