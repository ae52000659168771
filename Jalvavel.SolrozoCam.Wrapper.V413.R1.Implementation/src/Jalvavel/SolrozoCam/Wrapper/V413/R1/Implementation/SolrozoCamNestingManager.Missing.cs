using System;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// The custom-field names of the nesting records that the nesting manager adds (GetCustomFields) and writes. No part names
    /// them: the file writes its other fields as "TABLE:FIELD" ("PART:POSNUM", "BLATT:WERKSTUECK"), so each Field_Table_FIELD is
    /// chosen as "TABLE:FIELD" after its name (a field with no table, its name), and the separator is that colon; the two tables
    /// are chosen in the engine's _UPPER_CASE style.
    /// </summary>
    public partial class SolrozoCamNestingManager
    {
        private const string TABLE_AND_FIELD_NAME_SEPARATOR = ":";
        private const string TableName_MachiningPartPosition = "_MACHINING_PART_POSITION";
        private const string TableName_MachiningPlate = "_MACHINING_PLATE";
        private const string Field_ArchivRestplatte_LASTEN_ID = "ARCHIVRESTPLATTE:LASTEN_ID";
        private const string Field_ArchivRestplatte_RESTPLATTENNUMMERORIGINAL = "ARCHIVRESTPLATTE:RESTPLATTENNUMMERORIGINAL";
        private const string Field_ArchivRestplatte_RESTPLATTEN_ID = "ARCHIVRESTPLATTE:RESTPLATTEN_ID";
        private const string Field_ArchivTeil_BENENNUNG = "ARCHIVTEIL:BENENNUNG";
        private const string Field_ArchivTeil_TEILENUMMER = "ARCHIVTEIL:TEILENUMMER";
        private const string Field_Comment1 = "COMMENT1";
        private const string Field_Comment2 = "COMMENT2";
        private const string Field_Comment3 = "COMMENT3";
        private const string Field_Comment4 = "COMMENT4";
        private const string Field_Inventory_INVENTURZEIT = "INVENTORY:INVENTURZEIT";
        private const string Field_Job_LBEARBDATUM = "JOB:LBEARBDATUM";
        private const string Field_Job_LBEARBZEIT = "JOB:LBEARBZEIT";
        private const string Field_Job_LKUNDEN_ID = "JOB:LKUNDEN_ID";
        private const string Field_Job_LMATERIALSORTE_ID = "JOB:LMATERIALSORTE_ID";
        private const string Field_Job_LMATERIALSTYP_ID = "JOB:LMATERIALSTYP_ID";
        private const string Field_Job_LNENNR = "JOB:LNENNR";
        private const string Field_Job_LREFERENZID = "JOB:LREFERENZID";
        private const string Field_Job_LREVISIONID = "JOB:LREVISIONID";
        private const string Field_Job_LTYP = "JOB:LTYP";
        private const string Field_Layout_INDEX = "LAYOUT:INDEX";
        private const string Field_Layout_LMASZ1 = "LAYOUT:LMASZ1";
        private const string Field_Layout_LMASZ2 = "LAYOUT:LMASZ2";
        private const string Field_Layout_LSTATUS = "LAYOUT:LSTATUS";
        private const string Field_MachiningPlate_BLATTNR = "MACHININGPLATE:BLATTNR";
        private const string Field_NCProgramm_ENDETIEFE = "NCPROGRAMM:ENDETIEFE";
        private const string Field_NCProgramm_NCPROGDATEIDATUM = "NCPROGRAMM:NCPROGDATEIDATUM";
        private const string Field_NCProgramm_NCPROGDATEINAME = "NCPROGRAMM:NCPROGDATEINAME";
        private const string Field_NCProgramm_NCPROGRAMMNAME = "NCPROGRAMM:NCPROGRAMMNAME";
        private const string Field_PartPosition_TEILELAYOUTSTATUS = "PARTPOSITION:TEILELAYOUTSTATUS";
        private const string Field_Part_PARTNR = "PART:PARTNR";
    }

    /// <summary>
    /// The names the nesting manager reads from its hidden string table (each name carries the id of its string, which did not
    /// come with the commit). Declared, not valued: each throws, as the tree's other hidden holders do.
    /// </summary>
    internal static class ConstStr
    {
        internal static string BarIdtFieldName911 => throw new NotSupportedException("ConstStr.BarIdtFieldName911: a hidden string whose id did not come with the commit");
        internal static string EntityName35 => throw new NotSupportedException("ConstStr.EntityName35: a hidden string whose id did not come with the commit");
        internal static string NameFieldName899 => throw new NotSupportedException("ConstStr.NameFieldName899: a hidden string whose id did not come with the commit");
        internal static string NestingDebiteuseEntityName781 => throw new NotSupportedException("ConstStr.NestingDebiteuseEntityName781: a hidden string whose id did not come with the commit");
        internal static string NestingEntityName103 => throw new NotSupportedException("ConstStr.NestingEntityName103: a hidden string whose id did not come with the commit");
        internal static string NestingFieldName901 => throw new NotSupportedException("ConstStr.NestingFieldName901: a hidden string whose id did not come with the commit");
        internal static string NestingList => throw new NotSupportedException("ConstStr.NestingList: a hidden string whose id did not come with the commit");
        internal static string NestingListEntityName687 => throw new NotSupportedException("ConstStr.NestingListEntityName687: a hidden string whose id did not come with the commit");
        internal static string NestingListFieldName902 => throw new NotSupportedException("ConstStr.NestingListFieldName902: a hidden string whose id did not come with the commit");
    }

    /// <summary>
    /// The engine names (entity types and fields) of the nesting lists the nesting manager reads and writes per machine state.
    /// No part names them: each is chosen after its name, in the engine's _UPPER_CASE style.
    /// </summary>
    internal static class AgiNameLib
    {
        public const string DefaultValueAttributeAgiName = "_DEFAULT_VALUE_ATTRIBUTE";
        public const string IpcNestingToolMateri = "_IPC_NESTING_TOOL_MATERI";
        public const string IpcNestingToolStDi = "_IPC_NESTING_TOOL_ST_DI";
        public const string NestingBookEbrFormatsAgiName = "_NESTING_BOOK_EBR_FORMATS";
        public const string SPNestingAtMachineAgiName = "_SPNESTING_AT_MACHINE";
        public const string SPNestingCompletedAgiName = "_SPNESTING_COMPLETED";
        public const string SPNestingGridAtMachineAgiName = "_SPNESTING_GRID_AT_MACHINE";
        public const string SPNestingNotStartedAgiName = "_SPNESTING_NOT_STARTED";
        public const string SPNestingProcessingAgiName = "_SPNESTING_PROCESSING";
        public const string SPStateNestingAtMachineAgiName = "_SPSTATE_NESTING_AT_MACHINE";
    }

    /// <summary>The nesting list that the workshop view reads (CreateNestings' entity type; chosen).</summary>
    internal static class FiledDefinition
    {
        public const string Workshop = "_WORKSHOP";
    }
}
