namespace ElnoRa.Data.Alridex
{
    // Column and key-word names of another version that SP_DataGridViewPartTool builds its columns with and that no part holds,
    // written from that caller.

    /// <summary>The translation table under which the part tool grid's template columns look up their headers.</summary>
    internal static class SP_Text_Column
    {
        // chosen: the table name the headers are looked up under
        public const string cTEMPLATE = "TEMPLATE";
    }

    /// <summary>The tool search column's field: the grid reads that column back as the tool id (it casts the cell to an int and
    /// finds the column by PartTool_Row.cFLD_TOL_ID), so it is the part-tool row's tool id.</summary>
    internal static class Work_Tooling_Row
    {
        public const string cFLD_TOL_NOM = NormeLin.Plm.PartTool.PartTool_Row.cFLD_TOL_ID;
    }

    /// <summary>The machine table's columns (COM_MACHINE.MAC_ID and MAC_NAME, which 030's part tool queries read) that the
    /// machine column is bound and shown by.</summary>
    internal static class Machine_Row
    {
        public const string cFLD_MAC_ID = "MAC_ID";
        public const string cFLD_MAC_NOM = "MAC_NAME";
    }

    /// <summary>Key words of the part percentage column's value and header.</summary>
    internal static class Base_Column
    {
        // chosen: the key word of the bar's value tooltip
        public const string cTEMPLATE_PERCENT_PCE = "TEMPLATE_PERCENT_PCE";
    }

    internal static class Plan_Projet
    {
        // chosen: the key word of the part percentage column's header
        public const string cTradPctPce = "PCT_PCE";
    }
}
