// Classes that FormMillingManager names and that no part holds (their namespaces are in no part), written from its calls only.
using System;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    /// <summary>
    /// The column names of the milling-tool grid that the manager reads by name: the category and name columns of
    /// 137's tool table (and of the milling macros' table, which it finds by the same pair), and the rank and tool-code
    /// columns whose empty cells show the company's default grooving tool diameter and code. Only the names are used;
    /// the values are chosen.
    /// </summary>
    internal enum ToolMill_Enum
    {
        TOM_CAT,
        TOM_NAM,
        RANK,
        TSP
    }

    /// <summary>
    /// The texts (lock name, column headers, questions, file filter) the milling screen reads from a text table that
    /// did not come with the commit; each read throws: no text is written in their place.
    /// </summary>
    internal static class TraductionData
    {
        public static string WSM_Lock => throw Missing(nameof(WSM_Lock));
        public static string ToolMill_Category => throw Missing(nameof(ToolMill_Category));
        public static string ToolMill_Name => throw Missing(nameof(ToolMill_Name));
        public static string GenerateMacro_TolMill_Tab_Condition => throw Missing(nameof(GenerateMacro_TolMill_Tab_Condition));
        public static string ToolmillTable_TAB_DATA => throw Missing(nameof(ToolmillTable_TAB_DATA));
        public static string Nest2Sp_Specific_Tab_InitMachine_Question => throw Missing(nameof(Nest2Sp_Specific_Tab_InitMachine_Question));
        public static string Nest2Sp_Specific_Tab_InitMachine_ErrorFileEmpty => throw Missing(nameof(Nest2Sp_Specific_Tab_InitMachine_ErrorFileEmpty));
        public static string nestSp_MessageBoxCaption => throw Missing(nameof(nestSp_MessageBoxCaption));
        public static string nestSp_MessageBoxCaption_OnlyForFileImport => throw Missing(nameof(nestSp_MessageBoxCaption_OnlyForFileImport));
        public static string nestSp_FilterSpIni => throw Missing(nameof(nestSp_FilterSpIni));

        internal static NotSupportedException Missing(string name) =>
            new NotSupportedException("TraductionData." + name + ": its text table did not come with the commit");
    }

    /// <summary>
    /// The message texts the milling screen reads (the header of its two presence columns); their table did not come
    /// with the commit, so the read throws.
    /// </summary>
    internal static class UtilityMessage
    {
        public static string Msg_ExistenceClose => throw new NotSupportedException("UtilityMessage.Msg_ExistenceClose: its text table did not come with the commit");
    }

    /// <summary>
    /// The name prefixes of the condition and data columns the milling screen adds per tool field (the NC-to-program
    /// conversion's names); no piece shows their text, so each read throws.
    /// </summary>
    internal static class UtilityNc2Sp
    {
        public static string Toolmill_IS_PREFIX => throw new NotSupportedException("UtilityNc2Sp.Toolmill_IS_PREFIX: no piece shows its text");
        public static string ToolmillFieldValue_PREFIX => throw new NotSupportedException("UtilityNc2Sp.ToolmillFieldValue_PREFIX: no piece shows its text");
    }
}
