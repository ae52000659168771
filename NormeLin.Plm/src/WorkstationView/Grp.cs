namespace NormeLin.Plm
{
    /// <summary>
    /// Column names of the workstation parameter list (WSPARAM_LIST) that WorkstationView keys on. The list's name
    /// column is WPL_NAM (WSPARAM_Factory reads the parameter name as WPL_NAM beside WPL_ID).
    /// </summary>
    internal static class Grp
    {
        public const string Name_Col = "WPL_NAM";
    }
}
