namespace NormeLin.Base.Link
{
    /// <summary>
    /// Assembler ids of a link's file (ECC_lnk_file_Assembler); named by Link_Factory (another version), which
    /// came without it. Chosen values (12, the id HaveProjectExportSpecCurrentCompany writes as a number, is kept clear).
    /// </summary>
    public enum ProcessusAssembler
    {
        AssemblerTelsazoV4 = 100,
        AssemblerMef = 101
    }
}
