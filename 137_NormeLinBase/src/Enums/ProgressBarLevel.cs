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
        MMGccuOpera = 33
    }
}
