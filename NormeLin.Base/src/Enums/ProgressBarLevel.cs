namespace NormeLin.Base.Enums
{
    /// <summary>
    /// Values 0 to 12 follow the member order; Phase and Job are fixed at 31 and 32.
    /// </summary>
    public enum ProgressBarLevel
    {
        Undefined = -1,
        Contract,
        Project,
        Drawing,
        Assembly,
        Part,
        Project_Fabjob,
        Fabjob,
        Customer,
        Profile,
        Nestdet,
        Fabdet,
        FabjobSubcontracting,
        ProjectSubcontracting, 

        // For FullTimeScheduling
        Phase = 31,
        Job = 32,

        // The default level of another version's Fabjob_Factory.DbCommandUpdateProdProgress (NormeLin.Plm); own value (chosen).
        MMGccuOpera = 33,

        // Levels that NormeLin.Plm's feedback table (another version) reports progress with; own values (chosen).
        InSameTime = 34,
        Finished = 35,
        // Other-version members that NormeLin.Plm's Production and Analysis pieces name; own values (chosen).
        None = 36,
        PartId = 37,
        Company = 38,
        MiseProduction_CALCUL_NEST = 39,
        Board_preparation_CALCUL_CENTER = 40,
        Workshop_Preparation = 41,
        Workshop_Intervention_LEVEL = 42,
        WorkingPlaces = 43,
        MissingParts_Computed_Production_LEVEL = 44,
        MiseProduction_CALCUL_CENTER = 45,
        // Other-version levels that Jalvavel.Processes.Plm's FeedbackProcess (082) updates progress with; own values (chosen).
        Production = 46,
        Handling = 47,
        // Other-version levels: the fabrication (and its detail), project section and fabrication-job levels that 082's CalcProdProgress and ExportToProductionProcess compute progress at; own values (chosen).
        Fabrication = 48,
        FabricationDetail = 49,
        ProjectSection = 50,
        Mef = 51,
        // Other-version level: the short progress computation the affair screen runs after a production change; own value (chosen).
        Succinct = 52
    }
}
