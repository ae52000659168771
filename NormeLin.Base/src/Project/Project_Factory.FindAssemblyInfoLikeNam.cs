/*
 * Builds and runs SQL Server searches over ADR_INFOS rows whose ADR_DATA XML marks them as
 * assemblies or as parts, and returns each result as a DataTable. Each public method checks
 * criteria and lets BuildQueryOptions fill three SQL fragments. It then concatenates one batch: a
 * @JOB_NOMENCL table variable that is filled from the job tables only for FabricationJob searches,
 * a CTE named INFOS that turns the XML into columns, and a union all of an 'ADR' branch and a
 * 'NOMENCL' branch, told apart by OBJ_TYPE. The fragments go in fixed places: columns inside the
 * CTE filter, cond in the first branch and opts in the second. The finished text goes to
 * GetTableFromSQLText together with cpyId and criteria, and its table is returned as is.
 */
using NormeLin.Base.Enums;
using NormeLin.Base.Tools;
using ZalneBex.Enums;
using System;
using System.Data;
using System.Linq;

namespace NormeLin.Base.Project
{
    public static partial class Project_Factory
    {
        #region FindAssemblyInfoLikeNam...
        
        /// <summary>
        /// Recherche les éléments d'assemblage dont le nom est proche du nom donné dans un chantier (ou l'ensemble de l'entité courante si pas de chantier défini).
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static DataTable FindAssemblyInfoLikeNam(int cpyId, ComponentSearchCriteria criteria)
        {
            // criteria is checked first because BuildQueryOptions and every TargetModule test
            // below read it, so a null value stops the method before any SQL is built.
            if (criteria == null) throw new ArgumentNullException("criteria");
            string columns = null;
            string cond = null;
            string opts = null;
            // BuildQueryOptions may leave any of the three fragments null or blank. Each one is
            // appended only when it holds non-whitespace text, and it is pasted verbatim, so a
            // non-empty fragment must be a valid continuation of the where clause it lands in.
            BuildQueryOptions(criteria, ref columns, ref cond, ref opts);

            String sql = "";
            // The table variable is declared in every mode, but it is filled and read only when
            // TargetModule is FabricationJob; otherwise it stays empty and no job filter applies.
            // The statement ends with a semicolon because the with clause that follows must come
            // after a terminated statement.
            sql += "declare @JOB_NOMENCL table (NOMENCL_ID int primary key);" + Environment.NewLine;
            if (criteria.TargetModule == ComponentSearchTargetModule.FabricationJob)
            {
                // Example: CA_JOB_NOMENCL gives 5 and 7 for the job and CA_JOB_NOMENCL_GROUPS
                // gives 7 and 9. The union yields 5, 7 and 9, whereas union all would insert 7
                // twice and break the primary key. @JOBS_ID appears only in this mode, so it must
                // be bound when the batch runs for a job.
                sql += "insert into @JOB_NOMENCL (NOMENCL_ID)" + Environment.NewLine;
                sql += "	select NOMENCL_ID from CA_JOB_NOMENCL where JOBS_ID = @JOBS_ID" + Environment.NewLine;
                sql += "	union select NOMENCL_ID from CA_JOB_NOMENCL_GROUPS where JOBS_ID = @JOBS_ID;" + Environment.NewLine;
            }
            // INFOS reads each flag and text field from the first matching node of the ADR_DATA
            // XML, and an absent node yields NULL. The where clause repeats the XML expressions
            // because a select alias cannot be used in the where clause of the same select.
            sql += "with INFOS as (" + Environment.NewLine;
            sql += "	select" + Environment.NewLine;
            sql += "		 info.ADRNO" + Environment.NewLine;
            sql += "		,info.NOMENCL_ID" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/IS_ASM)[1]', 'BIT') as IS_ASM" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/IS_PART)[1]', 'BIT') as IS_PART" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/NAME)[1]', 'NVARCHAR(50)') as NAME" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/CLASS)[1]', 'NVARCHAR(50)') as CLASS" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/UError)[1]', 'INT') as UError" + Environment.NewLine;
            sql += "	from ADR_INFOS as info" + Environment.NewLine;
            // Only rows flagged as an assembly and not as a part enter INFOS; a row whose IS_ASM
            // or IS_PART node is missing gives NULL and fails both equality tests.
            sql += "	where (info.ADR_DATA.value('(ADR/IS_ASM)[1]', 'BIT') = CAST(1 as BIT))" + Environment.NewLine;
            sql += "	  and (info.ADR_DATA.value('(ADR/IS_PART)[1]', 'BIT') = CAST(0 as BIT))" + Environment.NewLine;
            // columns is appended after the CTE conditions, so it acts as an extra filter on INFOS
            // and narrows both branches.
            if (!string.IsNullOrWhiteSpace(columns))
                sql += columns;
            sql += ")" + Environment.NewLine;
            // The first branch tags its rows 'ADR' and is the only one that gets the job filter
            // and cond.
            sql += "select" + Environment.NewLine;
            sql += "	 info.*" + Environment.NewLine;
            sql += "	,'ADR' as [OBJ_TYPE]" + Environment.NewLine;
            sql += "from INFOS as info" + Environment.NewLine;
            // (1 = 1) lets every later condition, fixed or appended, begin with and.
            sql += "where (1 = 1)" + Environment.NewLine;
            if (criteria.TargetModule == ComponentSearchTargetModule.FabricationJob)
            {
                sql += "  and info.NOMENCL_ID in (" + Environment.NewLine;
                // Every NOMENCL_ID value of the job is used to filter.
                sql += "	select NOMENCL_ID from @JOB_NOMENCL)" + Environment.NewLine;
            }
            if (!string.IsNullOrWhiteSpace(cond))
                sql += cond;
            // union all keeps duplicates: a first-branch row with a NOMENCL_ID also meets the
            // second branch's fixed tests, so unless opts removes it, it comes back twice, once
            // with each OBJ_TYPE.
            sql += "union all" + Environment.NewLine;
            // The second branch gets neither the job filter nor cond, so in job mode it still
            // returns rows whose NOMENCL_ID is outside the job.
            sql += "select" + Environment.NewLine;
            sql += "	 info.*" + Environment.NewLine;
            sql += "	,'NOMENCL' as [OBJ_TYPE]" + Environment.NewLine;
            sql += "from INFOS as info" + Environment.NewLine;
            sql += "where (info.NOMENCL_ID is not null)" + Environment.NewLine;
            // INFOS already holds only rows with IS_ASM = 1 and IS_PART = 0, so these two tests
            // remove nothing more; to widen the search, the CTE filter must change too.
            sql += "  and (info.IS_ASM = CAST(1 as BIT))" + Environment.NewLine;
            sql += "  and (info.IS_PART = CAST(0 as BIT))" + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(opts))
                sql += opts;
            // The order by applies to the whole union. Every row has the same flags, so the order
            // in effect is CLASS, then NAME: (B, a) comes before (B, c), which comes before (C,
            // a). NULL values sort first.
            sql += "order by IS_ASM desc, IS_PART desc, CLASS asc, NAME asc" + Environment.NewLine;

            // The DataTable holds the INFOS columns followed by OBJ_TYPE.
            return GetTableFromSQLText(cpyId, sql, criteria);
        }
        
        #endregion
        
        #region FindPartInfoLikeNam...

        /// <summary>
        /// Recherche les pièces dont le nom est proche du nom donné dans un chantier (ou l'ensemble de l'entité courante si pas de chantier défini).
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static DataTable FindPartInfoLikeNam(int cpyId, ComponentSearchCriteria criteria)
        {
            if (criteria == null) throw new ArgumentNullException("criteria");
            string columns = null;
            string cond = null;
            string opts = null;
            BuildQueryOptions(criteria, ref columns, ref cond, ref opts);

            // The batch has the same shape as the assembly search, with the flag tests turned
            // round for parts and two more XML fields read.
            String sql = "";
            sql += "declare @JOB_NOMENCL table (NOMENCL_ID int primary key);" + Environment.NewLine;
            if (criteria.TargetModule == ComponentSearchTargetModule.FabricationJob)
            {
                // As in the assembly search, the union removes NOMENCL_ID values present in both
                // job tables before the single insert, so the primary key of @JOB_NOMENCL holds.
                sql += "insert into @JOB_NOMENCL (NOMENCL_ID) select NOMENCL_ID from CA_JOB_NOMENCL where JOBS_ID = @JOBS_ID" + Environment.NewLine;
                sql += "	union select NOMENCL_ID from CA_JOB_NOMENCL_GROUPS where JOBS_ID = @JOBS_ID;" + Environment.NewLine;
            }
            sql += "with INFOS as (" + Environment.NewLine;
            sql += "	select" + Environment.NewLine;
            sql += "		 info.ADRNO" + Environment.NewLine;
            sql += "		,info.NOMENCL_ID" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/IS_ASM)[1]', 'BIT') as IS_ASM" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/IS_PART)[1]', 'BIT') as IS_PART" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/NAME)[1]', 'NVARCHAR(50)') as NAME" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/CLASS)[1]', 'NVARCHAR(50)') as CLASS" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/UError)[1]', 'INT') as UError" + Environment.NewLine;
            // NOM_PROFIL and MACRO come from the first matching COMPONENT under
            // BRADAVAN_COMPONENTS, so a part with several components shows only the first one's
            // values.
            sql += "		,info.ADR_DATA.value('(ADR/BRADAVAN_COMPONENTS/COMPONENT/NOM_PROFIL)[1]', 'NVARCHAR(25)') as NOM_PROFIL" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/BRADAVAN_COMPONENTS/COMPONENT/NOMENCL/FAMILY/DES)[1]', 'NVARCHAR(50)') as MACRO" + Environment.NewLine;
            sql += "	from ADR_INFOS as info" + Environment.NewLine;
            // The flags are the reverse of the assembly search: the part flag is set and the
            // assembly flag is cleared.
            sql += "	where (info.ADR_DATA.value('(ADR/IS_ASM)[1]', 'BIT') = CAST(0 as BIT))" + Environment.NewLine;
            sql += "	  and (info.ADR_DATA.value('(ADR/IS_PART)[1]', 'BIT') = CAST(1 as BIT))" + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(columns))
                sql += columns;
            sql += ")" + Environment.NewLine;
            sql += "select" + Environment.NewLine;
            sql += "	 info.*" + Environment.NewLine;
            sql += "	,'ADR' as [OBJ_TYPE]" + Environment.NewLine;
            sql += "from INFOS as info" + Environment.NewLine;
            sql += "where (1 = 1)" + Environment.NewLine;
            sql += "  and (info.IS_ASM = CAST(0 as BIT))" + Environment.NewLine;
            sql += "  and (info.IS_PART = CAST(1 as BIT))" + Environment.NewLine;
            if (criteria.TargetModule == ComponentSearchTargetModule.FabricationJob)
            {
                sql += "  and info.NOMENCL_ID in (" + Environment.NewLine;
                sql += "	select NOMENCL_ID from @JOB_NOMENCL)" + Environment.NewLine;
            }
            if (!string.IsNullOrWhiteSpace(cond))
                sql += cond;
            // Unlike the assembly search, this branch also drops rows with no NAME. Such rows can
            // still appear in the 'ADR' branch.
            sql += "union all" + Environment.NewLine;
            sql += "select" + Environment.NewLine;
            sql += "	 info.*" + Environment.NewLine;
            sql += "	,'NOMENCL' as [OBJ_TYPE]" + Environment.NewLine;
            sql += "from INFOS as info" + Environment.NewLine;
            sql += "where (1 = 1)" + Environment.NewLine;
            sql += "  and (info.NOMENCL_ID is not null)" + Environment.NewLine;
            sql += "  and (info.IS_ASM = CAST(0 as BIT))" + Environment.NewLine;
            sql += "  and (info.IS_PART = CAST(1 as BIT))" + Environment.NewLine;
            sql += "  and (info.NAME is not null)" + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(opts))
                sql += opts;
            // Here too the flags are the same for every row, so rows sort by CLASS, then NAME.
            sql += "order by IS_ASM desc, IS_PART desc, CLASS asc, NAME asc" + Environment.NewLine;

            return GetTableFromSQLText(cpyId, sql, criteria);
        }

        /// <summary>
        /// Recherche les pièces dont le nom du Profil est proche du nom donné dans un chantier (ou l'ensemble de l'entité courante si pas de chantier défini).
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static DataTable FindPartInfoLikeProfileNam(int cpyId, ComponentSearchCriteria criteria)
        {
            if (criteria == null) throw new ArgumentNullException("criteria");
            string columns = null;
            string cond = null;
            string opts = null;
            BuildQueryOptions(criteria, ref columns, ref cond, ref opts);

            String sql = "";
            sql += "declare @JOB_NOMENCL table (NOMENCL_ID int primary key);" + Environment.NewLine;
            if (criteria.TargetModule == ComponentSearchTargetModule.FabricationJob)
            {
                sql += "insert into @JOB_NOMENCL (NOMENCL_ID) select NOMENCL_ID from CA_JOB_NOMENCL where JOBS_ID = @JOBS_ID" + Environment.NewLine;
                sql += "	union select NOMENCL_ID from CA_JOB_NOMENCL_GROUPS where JOBS_ID = @JOBS_ID;" + Environment.NewLine;
            }
            sql += "with INFOS as (" + Environment.NewLine;
            sql += "	select" + Environment.NewLine;
            sql += "		 info.ADRNO" + Environment.NewLine;
            sql += "		,info.NOMENCL_ID" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/IS_ASM)[1]', 'BIT') as IS_ASM" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/IS_PART)[1]', 'BIT') as IS_PART" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/NAME)[1]', 'NVARCHAR(50)') as NAME" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/CLASS)[1]', 'NVARCHAR(50)') as CLASS" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/UError)[1]', 'INT') as UError" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/BRADAVAN_COMPONENTS/COMPONENT/NOM_PROFIL)[1]', 'NVARCHAR(25)') as NOM_PROFIL" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/BRADAVAN_COMPONENTS/COMPONENT/NOMENCL/FAMILY/DES)[1]', 'NVARCHAR(50)') as MACRO" + Environment.NewLine;
            sql += "	from ADR_INFOS as info" + Environment.NewLine;
            sql += "	where (info.ADR_DATA.value('(ADR/IS_ASM)[1]', 'BIT') = CAST(0 as BIT))" + Environment.NewLine;
            sql += "	  and (info.ADR_DATA.value('(ADR/IS_PART)[1]', 'BIT') = CAST(1 as BIT))" + Environment.NewLine;
            // Parts with no profile name are dropped inside INFOS, so the NOM_PROFIL is not null
            // tests in both branches below remove nothing more.
            sql += "	  and (info.ADR_DATA.value('(ADR/BRADAVAN_COMPONENTS/COMPONENT/NOM_PROFIL)[1]', 'NVARCHAR(25)') is not null)" + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(columns))
                sql += columns;
            sql += ")" + Environment.NewLine;
            sql += "select" + Environment.NewLine;
            sql += "	 info.*" + Environment.NewLine;
            sql += "	,'ADR' as [OBJ_TYPE]" + Environment.NewLine;
            sql += "from INFOS as info" + Environment.NewLine;
            sql += "where (1 = 1)" + Environment.NewLine;
            sql += "  and (info.IS_ASM = CAST(0 as BIT))" + Environment.NewLine;
            sql += "  and (info.IS_PART = CAST(1 as BIT))" + Environment.NewLine;
            sql += "  and (info.NOM_PROFIL is not null)" + Environment.NewLine;
            if (criteria.TargetModule == ComponentSearchTargetModule.FabricationJob)
            {
                sql += "  and info.NOMENCL_ID in (" + Environment.NewLine;
                sql += "	select NOMENCL_ID from @JOB_NOMENCL)" + Environment.NewLine;
            }
            if (!string.IsNullOrWhiteSpace(cond))
                sql += cond;
            // The 'NOMENCL' branch requires a NOMENCL_ID and a NAME, and opts is the only fragment
            // from BuildQueryOptions that reaches it.
            sql += "union all" + Environment.NewLine;
            sql += "select" + Environment.NewLine;
            sql += "	 info.*" + Environment.NewLine;
            sql += "	,'NOMENCL' as [OBJ_TYPE]" + Environment.NewLine;
            sql += "from INFOS as info" + Environment.NewLine;
            sql += "where (1 = 1)" + Environment.NewLine;
            sql += "  and (info.NOMENCL_ID is not null)" + Environment.NewLine;
            sql += "  and (info.IS_ASM = CAST(0 as BIT))" + Environment.NewLine;
            sql += "  and (info.IS_PART = CAST(1 as BIT))" + Environment.NewLine;
            sql += "  and (info.NAME is not null)" + Environment.NewLine;
            sql += "  and (info.NOM_PROFIL is not null)" + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(opts))
                sql += opts;
            // Within the same CLASS and NAME, rows follow NOM_PROFIL: two parts named P1 in class
            // C with profiles B and A come back with A first.
            sql += "order by" + Environment.NewLine;
            sql += "	 IS_ASM desc, IS_PART desc" + Environment.NewLine;
            sql += "	,CLASS asc" + Environment.NewLine;
            sql += "	,NAME asc" + Environment.NewLine;
            sql += "	,NOM_PROFIL asc" + Environment.NewLine;

            return GetTableFromSQLText(cpyId, sql, criteria);
        }

        /// <summary>
        /// Recherche les pièces dont le nom de la macro est proche du nom donné dans un chantier (ou l'ensemble de l'entité courante si pas de chantier défini).
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static DataTable FindPartInfoLikeMacroNam(int cpyId, ComponentSearchCriteria criteria)
        {
            if (criteria == null) throw new ArgumentNullException("criteria");
            string columns = null;
            string cond = null;
            string opts = null;
            BuildQueryOptions(criteria, ref columns, ref cond, ref opts);

            String sql = "";
            // Only this search turns off row-count messages, so in job mode the insert reports no
            // affected-row count ahead of the result set.
            sql += "set nocount on;" + Environment.NewLine;
            sql += "declare @JOB_NOMENCL table (NOMENCL_ID int primary key);" + Environment.NewLine;
            if (criteria.TargetModule == ComponentSearchTargetModule.FabricationJob)
            {
                sql += "insert into @JOB_NOMENCL (NOMENCL_ID) select NOMENCL_ID from CA_JOB_NOMENCL where JOBS_ID = @JOBS_ID" + Environment.NewLine;
                sql += "	union select NOMENCL_ID from CA_JOB_NOMENCL_GROUPS where JOBS_ID = @JOBS_ID;" + Environment.NewLine;
            }
            sql += "with INFOS as (" + Environment.NewLine;
            sql += "	select" + Environment.NewLine;
            sql += "		 info.ADRNO" + Environment.NewLine;
            sql += "		,info.NOMENCL_ID" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/IS_ASM)[1]', 'BIT') as IS_ASM" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/IS_PART)[1]', 'BIT') as IS_PART" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/NAME)[1]', 'NVARCHAR(50)') as NAME" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/CLASS)[1]', 'NVARCHAR(50)') as CLASS" + Environment.NewLine;
            // MACRO comes from the DES node of the first component's nomenclature family. Here it
            // sits before UError and NOM_PROFIL, and info.* carries that order into the result, so
            // code that reads columns by position sees a different layout than in the other part
            // searches.
            sql += "		,info.ADR_DATA.value('(ADR/BRADAVAN_COMPONENTS/COMPONENT/NOMENCL/FAMILY/DES)[1]', 'NVARCHAR(50)') as MACRO" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/UError)[1]', 'INT') as UError" + Environment.NewLine;
            sql += "		,info.ADR_DATA.value('(ADR/BRADAVAN_COMPONENTS/COMPONENT/NOM_PROFIL)[1]', 'NVARCHAR(25)') as NOM_PROFIL" + Environment.NewLine;
            sql += "	from ADR_INFOS as info" + Environment.NewLine;
            sql += "	where (info.ADR_DATA.value('(ADR/IS_ASM)[1]', 'BIT') = CAST(0 as BIT))" + Environment.NewLine;
            sql += "	  and (info.ADR_DATA.value('(ADR/IS_PART)[1]', 'BIT') = CAST(1 as BIT))" + Environment.NewLine;
            // Parts with no family description never enter INFOS, so the MACRO is not null tests
            // in both branches remove nothing more.
            sql += "	  and (info.ADR_DATA.value('(ADR/BRADAVAN_COMPONENTS/COMPONENT/NOMENCL/FAMILY/DES)[1]', 'NVARCHAR(50)') is not null)" + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(columns))
                sql += columns;
            sql += ")" + Environment.NewLine;
            sql += "select" + Environment.NewLine;
            sql += "	 info.*" + Environment.NewLine;
            sql += "	,'ADR' as [OBJ_TYPE]" + Environment.NewLine;
            sql += "from INFOS as info" + Environment.NewLine;
            sql += "where (1 = 1)" + Environment.NewLine;
            sql += "  and (info.IS_ASM = CAST(0 as BIT))" + Environment.NewLine;
            sql += "  and (info.IS_PART = CAST(1 as BIT))" + Environment.NewLine;
            sql += "  and (info.MACRO is not null)" + Environment.NewLine;
            if (criteria.TargetModule == ComponentSearchTargetModule.FabricationJob)
            {
                sql += "  and info.NOMENCL_ID in (" + Environment.NewLine;
                sql += "	select NOMENCL_ID from @JOB_NOMENCL)" + Environment.NewLine;
            }
            if (!string.IsNullOrWhiteSpace(cond))
                sql += cond;
            // As in the other searches, a first-branch row that has a NOMENCL_ID and a NAME also
            // comes back from this branch unless opts drops it.
            sql += "union all" + Environment.NewLine;
            sql += "select" + Environment.NewLine;
            sql += "	 info.*" + Environment.NewLine;
            sql += "	,'NOMENCL' as [OBJ_TYPE]" + Environment.NewLine;
            sql += "from INFOS as info" + Environment.NewLine;
            sql += "where (info.NOMENCL_ID is not null)" + Environment.NewLine;
            sql += "  and (info.IS_ASM = CAST(0 as BIT))" + Environment.NewLine;
            sql += "  and (info.IS_PART = CAST(1 as BIT))" + Environment.NewLine;
            sql += "  and (info.NAME is not null)" + Environment.NewLine;
            sql += "  and (info.MACRO is not null)" + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(opts))
                sql += opts;
            // After CLASS, rows sort by MACRO rather than NAME. Rows that share CLASS and MACRO
            // have no further sort key, so their order among themselves is not fixed.
            sql += "order by IS_ASM desc, IS_PART desc, CLASS asc, MACRO asc" + Environment.NewLine;

            return GetTableFromSQLText(cpyId, sql, criteria);
        }
     
        #endregion
    }
}
