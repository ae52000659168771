namespace NormeLin.Base.Treatment_Tooling
{
    /// <summary>
    /// Stored procedures Treatment_Tooling_Factory reads as SP.X.Nom; no part gives them. The two it calls by name are
    /// chosen (each name itself); the select it extends with WHERE/JOIN is SQL text that did not come with the commit.
    /// </summary>
    internal static class SP
    {
        internal static class Treatment_Tooling_SelectAll { internal const string Nom = "Treatment_Tooling_SelectAll"; }
        internal static class Treatment_Tooling_SelectByTrtId { internal const string Nom = "Treatment_Tooling_SelectByTrtId"; }
        internal static class Treatment_Tooling_SelectByTrtIds { internal static string Nom => throw new System.NotSupportedException("SP.Treatment_Tooling_SelectByTrtIds.Nom: its text did not come with the commit"); }
    }

    /// <summary>
    /// Table names Treatment_Tooling_Factory reads as Table.X.Nom: the name Treatment_Tooling_Table declares.
    /// </summary>
    internal static class Table
    {
        internal static class Treatment_Tooling { internal const string Nom = Treatment_Tooling_Table.Description.Name; }
    }
}
