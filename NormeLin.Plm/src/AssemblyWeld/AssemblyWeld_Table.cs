/*
 * Describes ASSEMBLY_WELD for the row and table framework: its name, id field, data columns, key
 * and four standard columns, plus constant names for fields and foreign keys under Description.
 * Saving delegates to AssemblyWeld_Factory.Save, so it uses the adapter from that factory's most
 * recent fetch. When UpdateAssemblyBlockToolingTable is set, each generated insert and delete
 * command carries extra SQL on dbo.BRADAVAN_ASSEMBLY_BLOCK_TOOLING. Inserts first retype
 * ASSEMBLY_WELD_A tooling rows to ASSEMBLY_WELD, and deletes remove tooling rows whose weld no
 * longer exists.
 */
namespace NormeLin.Plm.AssemblyWeld
{
    using System.Data.Common;
    using ValvoNia.Cad;
    using NormeLin.Plm.Assembly;
    using NormeLin.Plm.Part;
    using ZalneBex.Enums;

    /// <summary>
    /// Only the insert and delete commands are overridden, so the flag below never changes update
    /// commands.
    /// </summary>
    public class AssemblyWeld_Table : Table<AssemblyWeld_Row>
    {
        /// <summary>
        /// False by default, so commands stay exactly as the base class builds them until a caller
        /// sets the flag.
        /// </summary>
        private bool updateAssemblyBlockToolingTable;

        /// <summary>
        /// The flag is read each time an insert or delete command is built, so it must be set
        /// before the save that should carry the tooling SQL.
        /// </summary>
        public bool UpdateAssemblyBlockToolingTable
        {
            get
            {
                return this.updateAssemblyBlockToolingTable;
            }
            set
            {
                this.updateAssemblyBlockToolingTable = value;
            }
        }

        /// <summary>
        /// Wraps a table that AssemblyWeld_Factory has already loaded, for example through GetAll,
        /// GetById or GetEmptyTable.
        /// </summary>
        public AssemblyWeld_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public AssemblyWeld_Table()
        {
        }

        /// <summary>
        /// Sets the table name and ASW_ID as the id field, then declares the data columns, the key
        /// and the standard columns. ASW_ID is kept out of CreateColumn and given to CreateKey
        /// instead.
        /// </summary>
        protected override void SetDescription()
        {
            this.nomTable = Keys_of_tables.ASSEMBLY_WELD;
            this.sChampId = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ID;
            // PCE_ID1 with KEYRI_ID1 and PCE_ID2 with KEYRI_ID2 are the two weld ends that the
            // factory's reference query matches against PART, KEYASS_ITEM and KEYREI_ITEM.
            this.CreateColumn(
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASS_ID,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ABT_ORD,
                Keys_of_tables.ASSEMBLY_WELD_Fields.PCE_ID1,
                Keys_of_tables.ASSEMBLY_WELD_Fields.KEYRI_ID1,
                Keys_of_tables.ASSEMBLY_WELD_Fields.PCE_ID2,
                Keys_of_tables.ASSEMBLY_WELD_Fields.KEYRI_ID2,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_LENGTH,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_AROUND,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_SHOP,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_PREFIX,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_TYPE,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_SIZE,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_ANGLE,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_CONTOUR,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_FINISH,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_ROOT,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_EFFTHROAT,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_OPENING,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_PREFIX,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_TYPE,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_SIZE,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_ANGLE,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_CONTOUR,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_FINISH,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_ROOT,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_EFFTHROAT,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_OPENING,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_SHAPE,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_NBINCR,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_LENGTH,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_PITCH,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_NBINCR,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_LENGTH,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_PITCH,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_NDT_INSPECT,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_PROCESS,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_REF_TEXT,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_GEO,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_GEO,
                Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_STATUS);

            this.CreateKey(Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ID);
            // The four remaining fields go to CreateStandardColumn rather than CreateColumn; the
            // Fields constants at the end mirror them.
            this.CreateStandardColumn(Keys_of_tables.ASSEMBLY_WELD_Fields.DATC,
                                      Keys_of_tables.ASSEMBLY_WELD_Fields.USR_IDC,
                                      Keys_of_tables.ASSEMBLY_WELD_Fields.DATM,
                                      Keys_of_tables.ASSEMBLY_WELD_Fields.USR_IDM);

        }

        /// <summary>
        /// Writes through whichever adapter AssemblyWeld_Factory stored last, so the table should
        /// be saved before the factory fetches again.
        /// </summary>
        protected override void GoFactorySave()
        {
            AssemblyWeld_Factory.Save(this);
        }

        protected override DbCommand BuildInsertCommand(SP_DataRow row)
        {
            // The base insert and its parameters stay as they are; only text is prepended.
            DbCommand cmd = base.BuildInsertCommand(row);

            if (this.UpdateAssemblyBlockToolingTable == true)
            {
                // The enum values are formatted into the text as integers. The UPDATE filters on
                // ITEM_TYPE alone, so every tooling row typed ASSEMBLY_WELD_A becomes
                // ASSEMBLY_WELD, in every assembly. Since it is prepended to each insert, it
                // reruns for every inserted row and finds nothing left to change after the first,
                // unless new ones have appeared.
                string before = string.Format("UPDATE dbo.BRADAVAN_ASSEMBLY_BLOCK_TOOLING SET ITEM_TYPE={0} WHERE ITEM_TYPE={1}; ", (int)CamItemType.ASSEMBLY_WELD, (int)CamItemType.ASSEMBLY_WELD_A);



                // Placed before the base insert, so the retyping runs in the same command, ahead
                // of the insert.
                cmd.CommandText = before + cmd.CommandText;
            }


            return cmd;
        }

        protected override DbCommand BuildDeleteCommand(SP_DataRow row)
        {
            // Same pattern as the insert: the base delete is kept and wrapped with helper SQL.
            DbCommand cmd = base.BuildDeleteCommand(row);

            // #delw is dropped first if it still exists, because a # temp table lasts as long as
            // its session. SET NOCOUNT ON stops the helper statements from reporting row counts,
            // and it is switched off before the base delete so that the delete's own count is
            // still reported.
            if (this.UpdateAssemblyBlockToolingTable == true)
            {
                // Selects tooling rows whose first item is the weld's assembly and whose first
                // value is the weld id, limited to the ASSEMBLY_WELD item type, and keeps those welds.
                string before = @"SET NOCOUNT ON; IF OBJECT_ID('tempdb..#delw') IS NOT NULL DROP TABLE #delw; SELECT DISTINCT a.ASS_ID, a.ASW_ID INTO #delw FROM dbo.BRADAVAN_ASSEMBLY_BLOCK_TOOLING b JOIN dbo.ASSEMBLY_WELD a ON a.ASS_ID=b.ABT_ITEM1 AND a.ASW_ID=b.ABT_VALUE1 AND b.ITEM_TYPE="+((int)CamItemType.ASSEMBLY_WELD);

                // This fragment continues the SELECT INTO begun in before, so the two strings form
                // one statement and must be joined directly. The extra join keeps only assemblies
                // whose ASS_TYPE equals the Tab_ID that TABLES_CONTENT lists with CON_VALUE
                // 'ASSEMBLY_WELD'. That subquery must return at most one value, or SQL Server
                // raises an error for the = comparison.
                string after = " JOIN dbo.ASSEMBLY s ON s.ASS_ID=b.ABT_ITEM1  AND s.ASS_TYPE= (SELECT c.Tab_ID FROM dbo.TABLES_CONTENT c where c.Tbl_ID=67 AND c.CON_VALUE='ASSEMBLY_WELD' ); SET NOCOUNT OFF; ";

                // The base delete runs as its own statement after the two fragments; afterwards only
                // tooling rows of the kept welds that no longer exist are removed.
                cmd.CommandText = before + after + cmd.CommandText + "; SET NOCOUNT ON; DELETE b FROM dbo.BRADAVAN_ASSEMBLY_BLOCK_TOOLING b JOIN #delw w ON w.ASS_ID=b.ABT_ITEM1 AND w.ASW_ID=b.ABT_VALUE1 AND b.ITEM_TYPE=" + ((int)CamItemType.ASSEMBLY_WELD) + " WHERE NOT EXISTS (SELECT 1 FROM dbo.ASSEMBLY_WELD x WHERE x.ASW_ID=w.ASW_ID); DROP TABLE #delw; SET NOCOUNT OFF;";
            }
            


            // Worked case: if #delw holds welds 10 and 11 and the base delete removes weld 10,
            // only the tooling row pointing at 10 is removed, because 11 still exists. The NOT
            // EXISTS test compares ASW_ID alone.
            return cmd;
        }

        #region Nested type: Description

        /// <summary>
        /// Constant names for the table, its fields and its foreign keys, so callers can refer to
        /// them through AssemblyWeld_Table.Description.
        /// </summary>
        public static class Description
        {
            #region Constants

            /// <summary>
            /// Same value that SetDescription assigns to nomTable.
            /// </summary>
            public const string Name = Keys_of_tables.ASSEMBLY_WELD;

            #endregion Constants

            #region Nested type: Fields

            /// <summary>
            /// Each constant takes its value from Keys_of_tables.ASSEMBLY_WELD_Fields, so a column
            /// name changed there flows through here.
            /// </summary>
            public static class Fields
            {
                #region Constants

                /// <summary>
                /// ASW_ID is the id field and the key set in SetDescription; it is not among the
                /// CreateColumn columns.
                /// </summary>
                public const string ASW_ID = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ID;

                public const string ASS_ID = Keys_of_tables.ASSEMBLY_WELD_Fields.ASS_ID;

                public const string ABT_ORD = Keys_of_tables.ASSEMBLY_WELD_Fields.ABT_ORD;

                public const string PCE_ID1 = Keys_of_tables.ASSEMBLY_WELD_Fields.PCE_ID1;

                public const string KEYRI_ID1 = Keys_of_tables.ASSEMBLY_WELD_Fields.KEYRI_ID1;

                public const string PCE_ID2 = Keys_of_tables.ASSEMBLY_WELD_Fields.PCE_ID2;

                public const string KEYRI_ID2 = Keys_of_tables.ASSEMBLY_WELD_Fields.KEYRI_ID2;
                
                
                
                public const string ASW_LENGTH = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_LENGTH        ;      
                public const string ASW_AROUND = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_AROUND        ;      
                public const string ASW_SHOP = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_SHOP           ;   
                public const string ASW_ABV_PREFIX = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_PREFIX      ;   
                public const string ASW_ABV_TYPE = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_TYPE        ;      
                public const string ASW_ABV_SIZE = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_SIZE        ;      
                public const string ASW_ABV_ANGLE = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_ANGLE       ;      
                public const string ASW_ABV_CONTOUR = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_CONTOUR     ;      
                public const string ASW_ABV_FINISH = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_FINISH      ;      
                public const string ASW_ABV_ROOT = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_ROOT        ;      
                public const string ASW_ABV_EFFTHROAT = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_EFFTHROAT    ;      
                public const string ASW_ABV_OPENING = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_OPENING     ;      
                public const string ASW_BLW_PREFIX = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_PREFIX      ;      
                public const string ASW_BLW_TYPE = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_TYPE        ;      
                public const string ASW_BLW_SIZE = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_SIZE        ;      
                public const string ASW_BLW_ANGLE = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_ANGLE       ;      
                public const string ASW_BLW_CONTOUR = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_CONTOUR     ;      
                public const string ASW_BLW_FINISH = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_FINISH      ;      
                public const string ASW_BLW_ROOT = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_ROOT        ;      
                public const string ASW_BLW_EFFTHROAT = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_EFFTHROAT    ;      
                public const string ASW_BLW_OPENING = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_OPENING     ;      
                public const string ASW_SHAPE = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_SHAPE            ;    
                
                
                public const string ASW_ABV_NBINCR = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_NBINCR    ;           
                public const string ASW_ABV_LENGTH = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_LENGTH    ;           
                public const string ASW_ABV_PITCH = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_PITCH     ;           
                public const string ASW_BLW_NBINCR = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_NBINCR    ;           
                public const string ASW_BLW_LENGTH = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_LENGTH    ;           
                public const string ASW_BLW_PITCH = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_PITCH     ;           
                public const string ASW_NDT_INSPECT = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_NDT_INSPECT   ;           
                public const string ASW_PROCESS = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_PROCESS      ;     
                public const string ASW_REF_TEXT = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_REF_TEXT       ;     
                public const string ASW_ABV_GEO = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_ABV_GEO        ;     
                public const string ASW_BLW_GEO = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_BLW_GEO        ;     
                public const string ASW_STATUS = Keys_of_tables.ASSEMBLY_WELD_Fields.ASW_STATUS           ;  
                
                
                /// <summary>
                /// DATC, USR_IDC, DATM and USR_IDM are the four fields given to
                /// CreateStandardColumn.
                /// </summary>
                public const string DATC = Keys_of_tables.ASSEMBLY_WELD_Fields.DATC;

                public const string USR_IDC = Keys_of_tables.ASSEMBLY_WELD_Fields.USR_IDC;

                public const string DATM = Keys_of_tables.ASSEMBLY_WELD_Fields.DATM;

                public const string USR_IDM = Keys_of_tables.ASSEMBLY_WELD_Fields.USR_IDM;

                #endregion Constants
            }

            #endregion Nested type: Fields

            #region Nested type: Keys

            /// <summary>
            /// Foreign-key constraint names written as literals rather than taken from
            /// Keys_of_tables: one for the assembly, and one part key and one KEYASS item key for
            /// each of the two weld ends.
            /// </summary>
            public static class Keys
            {
                #region Constants

                // ReSharper disable once InconsistentNaming
                public const string FkAssemblyWeldItAssembly = "FK_ASSEMBLY_WELD_IT_ASSEMBLY";

                // ReSharper disable once InconsistentNaming
                public const string FkAssemblyWeldItPart1 = "FK_ASSEMBLY_WELD_IT_PART1";

                // ReSharper disable once InconsistentNaming
                public const string FkAssemblyWeldItPart2 = "FK_ASSEMBLY_WELD_IT_PART2";

                // ReSharper disable once InconsistentNaming
                public const string FkAssemblyWeldItKeyassItem1 = "FK_ASSEMBLY_WELD_IT_KEYASS_ITEM1";

                // ReSharper disable once InconsistentNaming
                public const string FkAssemblyWeldItKeyassItem2 = "FK_ASSEMBLY_WELD_IT_KEYASS_ITEM2";

                #endregion Constants
            }

            

            #endregion Nested type: Keys

            #endregion Nested type: Description
        }
    }
}
