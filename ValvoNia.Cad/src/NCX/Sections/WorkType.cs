namespace ValvoNia.Cad.NCX.Sections
{
    /// <summary>
    /// TOOL_NAME values of an NCX work (NcxWork.Type) that give no machining: no tool name, table
    /// screwing (U), marking text (T) and dry run (M). R, L, C, D and V are the hole works.
    /// </summary>
    public static class WorkType
    {
        public const string Unknown = "";
        public const string Misc = "U";
        public const string Text = "T";
        public const string Mark = "M";
    }
}
