namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Macro names that a modeler compares against macro.Name to pick its trace.
    /// </summary>
    internal static class ManagerTypes
    {
        internal const string J6A_S5R_SX = "J6A_S5R_SX";
        internal const string J6A_S6L_SX = "J6A_S6L_SX";
    }
}
