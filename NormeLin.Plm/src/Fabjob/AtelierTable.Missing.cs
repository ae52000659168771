namespace NormeLin.Plm.Fabjob
{
    /// <summary>
    /// Which workshop table a job monitor reads (another version's enum, in no part). Written from its one caller, 053's bar
    /// nesting screen (FormImbricationManager.Events), which hands AtelierTable.Current to Fabjob_Factory.GetFabjobMonitor.
    /// No piece shows its value or other members (chosen).
    /// </summary>
    public enum AtelierTable
    {
        Current = 0,
    }
}
