/*
 * Looks up rows of the Assemblies table and returns them as an Assembly_Table, or as a single
 * DataRow in one case. Each method builds a SQL string, gets a command from a ConnexionManager
 * connection, binds named parameters, and fills an SP_DataTable. Assemblies are matched to
 * companies through CompanyProjectLinks on the FK_D2Id..FK_D5Id columns and then
 * CompanyGroupLinks, or to drawings, MEF quantity groups or stock import tasks. The Param flags
 * GestionRevision, GestionGuid and GestionProduit change the SQL that is built. Most methods store
 * their adapter in the shared static dataAdapter member, so after any call it holds the adapter of
 * the most recent query.
 */
using ValvoNia.Base;
using ZalneBex.Enums;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.Assembly
{
    public static partial class Assembly_Factory
    {
        /// <summary>
        /// Returns the assemblies reachable from company comId through a group link. A rev of zero
        /// or more keeps only rows with that exact Revision and matches all four D columns. A
        /// negative rev returns every revision. For example, rev = 2 returns only revision-2 rows,
        /// while rev = -1 returns all revisions.
        /// </summary>
        public static Assembly_Table GetByProjectId(int comId, int rev)
        {
            Assembly_Table att = null;
            SP_DataTable spt = null;
            string sCmd = "";
            // The same test on rev decides both the SQL shape and whether @paramRev is bound, so
            // the two branches below must stay in step.
            if (rev >= 0)
            {
                sCmd += "select Assemblies.* from Assemblies" + Environment.NewLine;
                sCmd += " inner join CompanyProjectLinks on "
                    + " (CompanyProjectLinks.FK_D2Id = Assemblies.FK_D2Id) and"
                    + " (CompanyProjectLinks.FK_D3Id = Assemblies.FK_D3Id) and"
                    + " (CompanyProjectLinks.FK_D4Id = Assemblies.FK_D4Id) and"
                    + " (CompanyProjectLinks.FK_D5Id = Assemblies.FK_D5Id)" + Environment.NewLine;
                sCmd += " inner join CompanyGroupLinks on "
                    + "(CompanyGroupLinks.FK_CompanyProjectsId = CompanyProjectLinks.ID)" + Environment.NewLine;
                // The company filter is on the group link, not on CompanyProjectLinks, so a
                // company reaches an assembly only through a CompanyGroupLinks row pointing at the
                // matching project link.
                sCmd += " where CompanyGroupLinks.FK_CompanyId = @paramComId" + Environment.NewLine;
                sCmd += " and Assemblies.Revision=@paramRev" + Environment.NewLine;
            }
            else
            {
                sCmd += "select distinct Assemblies.* from Assemblies" + Environment.NewLine;
                // Without a revision filter, D5 is left out of the join, so one assembly can match
                // several links that differ only in D5; DISTINCT keeps it to a single row.
                sCmd += " inner join CompanyProjectLinks on "
                    + " (CompanyProjectLinks.FK_D2Id = Assemblies.FK_D2Id) and"
                    + " (CompanyProjectLinks.FK_D3Id = Assemblies.FK_D3Id) and"
                    + " (CompanyProjectLinks.FK_D4Id = Assemblies.FK_D4Id)" + Environment.NewLine;
                sCmd += " inner join CompanyGroupLinks on"
                    + " (CompanyGroupLinks.FK_CompanyProjectsId = CompanyProjectLinks.ID)" + Environment.NewLine;
                sCmd += " where CompanyGroupLinks.FK_CompanyId = @paramComId" + Environment.NewLine;
            }

            DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(sCmd);
            // @paramRev is bound only when the query text contains it. The negative-rev SQL has no
            // such placeholder.
            if (rev >= 0)
            {
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@paramRev", DbType.Int32, rev);
            }

            ConnexionManager.PlmMain.AddParameter(dbCommand, "@paramComId", DbType.Int32, comId);

            // Fills spt with the result rows. The returned adapter replaces whatever the shared
            // dataAdapter held before.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, out spt);
            att = new Assembly_Table(spt);
            // ID is made the primary key so callers can use Rows.Find; the DISTINCT above keeps
            // the IDs from the D5-free join unique.
            att.SetPrimaryKey(new string[] { "ID" });
            return att;
        }

        /// <summary>
        /// Finds assemblies named ASS_NAM whose project link itself carries FK_CompanyId = COM_ID.
        /// The result adds that FK_CompanyId column after the Assemblies columns. Unlike
        /// GetByProjectId, no primary key is set on the returned table.
        /// </summary>
        public static Assembly_Table GetByAssNamAndComId(string ASS_NAM, int COM_ID)
        {
            SP_DataTable spt = null;
            string sCmd;
            sCmd = "Select assemblies.*, CompanyProjectLinks.FK_CompanyId from Assemblies" + Environment.NewLine;
            sCmd += " inner join CompanyProjectLinks on"
                + " (CompanyProjectLinks.FK_D2Id = Assemblies.FK_D2Id) AND"
                + " (CompanyProjectLinks.FK_D3Id = Assemblies.FK_D3Id) AND"
                + " (CompanyProjectLinks.FK_D4Id = Assemblies.FK_D4Id) AND"
                + " (CompanyProjectLinks.FK_D5Id = Assemblies.FK_D5Id)" + Environment.NewLine;
            sCmd += " inner join CompanyGroupLinks on"
                + " (CompanyGroupLinks.FK_CompanyProjectsId = CompanyProjectLinks.ID)" + Environment.NewLine;
            sCmd += " where CompanyProjectLinks.FK_CompanyId = @paramComId" + Environment.NewLine;
            // This keeps only rows whose joined group link has no company. A project link whose
            // group links all name a company yields nothing here.
            sCmd += " and CompanyGroupLinks.FK_CompanyId is null" + Environment.NewLine;
            sCmd += " and Assemblies.ASS_NAM = @paramAssNam" + Environment.NewLine;

            DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(sCmd);
            ConnexionManager.PlmMain.AddParameter(dbCommand, "@paramAssNam", DbType.String, ASS_NAM);
            ConnexionManager.PlmMain.AddParameter(dbCommand, "@paramComId", DbType.Int32, COM_ID);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, out spt);
            return new Assembly_Table(spt);
        }

        /// <summary>
        /// Returns the rows at the highest revision of the assembly group that iIdAssembly belongs
        /// to. A group is defined by the same ASS_NAM and D2..D5 IDs. With revision management off,
        /// it simply delegates to GetById with the same arguments. Example: if IDs 7, 8 and 9 share
        /// a name and D tuple at revisions 0, 1 and 2, passing 7 returns the row with ID 9.
        /// </summary>
        public static Assembly_Table GetByIdWithRevision(int iIdAssembly, bool fromArchive = false)
        {
            if (!Param.GestionRevision)
            {
                return GetById(iIdAssembly, fromArchive);
            }
            SP_DataTable spt = null;
            string sCmd;
            sCmd = "select Assemblies.* from Assemblies" + Environment.NewLine;
            // Subquery keeps, per ASS_NAM and the FK_D2ID..FK_D5ID tuple, the highest REVISION;
            // joining back on these five columns and REVISION keeps the rows at that revision.
            sCmd += " inner join" + Environment.NewLine;
            sCmd += " (select Assemblies.ASS_NAM," + Environment.NewLine;
            sCmd += " Assemblies.FK_D2ID," + Environment.NewLine;
            sCmd += " Assemblies.FK_D3ID," + Environment.NewLine;
            sCmd += " Assemblies.FK_D4ID," + Environment.NewLine;
            sCmd += " Assemblies.FK_D5ID," + Environment.NewLine;
            sCmd += " MAX(Assemblies.REVISION) AS REVISION" + Environment.NewLine;
            sCmd += " from Assemblies" + Environment.NewLine;
            sCmd += " group by ASS_NAM, FK_D2ID, FK_D3ID, FK_D4ID, FK_D5ID) AS QUERYMAXREV" + Environment.NewLine;
            sCmd += " ON Assemblies.ASS_NAM = QUERYMAXREV.ASS_NAM" + Environment.NewLine;
            sCmd += " and ASSEMBLIES.FK_D2ID = QUERYMAXREV.FK_D2ID" + Environment.NewLine;
            sCmd += " and ASSEMBLIES.FK_D3ID = QUERYMAXREV.FK_D3ID" + Environment.NewLine;
            sCmd += " and ASSEMBLIES.FK_D4ID = QUERYMAXREV.FK_D4ID" + Environment.NewLine;
            sCmd += " and ASSEMBLIES.FK_D5ID = QUERYMAXREV.FK_D5ID" + Environment.NewLine;
            sCmd += " and ASSEMBLIES.REVISION = QUERYMAXREV.REVISION" + Environment.NewLine;
            // ASSID is a second copy of Assemblies used only to locate the group of the given ID.
            // Its own revision is ignored, so passing an older revision's ID still leads to the
            // newest row.
            sCmd += " inner join Assemblies AS ASSID ON ASSID.ASS_NAM = QUERYMAXREV.ASS_NAM" + Environment.NewLine;
            sCmd += " and ASSID.FK_D2ID = QUERYMAXREV.FK_D2ID" + Environment.NewLine;
            sCmd += " and ASSID.FK_D3ID = QUERYMAXREV.FK_D3ID" + Environment.NewLine;
            sCmd += " and ASSID.FK_D4ID = QUERYMAXREV.FK_D4ID" + Environment.NewLine;
            sCmd += " and ASSID.FK_D5ID = QUERYMAXREV.FK_D5ID" + Environment.NewLine;
            sCmd += " where ASSID.ID = @paramId" + Environment.NewLine;
            // @paramId narrows the result to the assembly group that iIdAssembly belongs to.
            DbCommand dbCommand = ConnexionManager.Plm(fromArchive).GetCommand(sCmd);
            ConnexionManager.Plm(fromArchive).AddParameter(dbCommand, "@paramId", DbType.Int32, iIdAssembly);
            dataAdapter = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(dbCommand, out spt);
            return new Assembly_Table(spt);
        }

        /// <summary>
        /// Returns the first matching row for name ASS_NAM and company COM_ID, or null. Null covers
        /// both the no-match case and any exception, which is logged and not rethrown, so callers
        /// cannot tell the two apart.
        /// </summary>
        public static DataRow GetByAssNamAndComId2(string ASS_NAM, int COM_ID)
        {
            SP_DataTable spt = null;
            string sCmd;
            DbCommand dbCommand;

            try
            {
                sCmd = "";
                // The outer select renames spid_ASSEMBLIES to ID. It takes ARCHIVEID, LIFESTATEID
                // and GUID from the joined Assm row, because the inner select does not project
                // those columns.
                sCmd += "select c.spid, c.[spid_ASSEMBLIES] as ID," + Environment.NewLine;
                sCmd += " Assm.ARCHIVEID," + Environment.NewLine;
                sCmd += " Assm.LIFESTATEID," + Environment.NewLine;

                sCmd += " c.ASS_NAM, c.ASS_COD, c.ASS_DESIGNATION, c.FK_MAT_QUA_ID, c.FK_MAT_THI_ID, c.FK_MAT_FAM_ID, c.FK_MAT_GRA_ID, c.FK_FIS_ID, c.COD_MAT_MAI, c.FK_U_ID_ASS, c.FK_PRO_ID, c.FK_CLI_ID, c.FK_D2_ID, c.FK_D3_ID, c.FK_D4_ID, c.FK_D5_ID," + Environment.NewLine;
                sCmd += " c.RAL_ASS, c.FK_ASS_QUOTE_PART_ID, c.FK_ARS_ID, c.FK_INVENTOR_ID, c.PLM_DAT_CRE, c.PLM_DAT_LAS_PRO, c.FK_WOR_ID," + Environment.NewLine;
                sCmd += " c.ASS_PRI, c.ASS_COEF, c.STA_STO_PIE, c.IDT_LEC, c.NOM_CLI, c.REP_CLI, c.POS_PIE, c.REP_GEN_MAT, c.VAL_UNI, c.FAC_ETU, c.VOL_MAT, c.DAT_REC_INF, c.DAT_MEL, c.QTE_ASS, c.FAC_ASS, c.TYP_QTE, c.ASS_GRO, c.ASS_LON,"
                        + " c.ASS_LAR, c.ASS_EPA, c.ASS_POI, c.ASS_LON_OUT, c.ASS_LAR_OUT, c.ASS_EPA_OUT, c.QTE_TUY, c.CLA_TUY, c.NUM_FOU, c.TYP_PRO_METH, c.STA_BLA," + Environment.NewLine;
                // GUID comes out under the name ASS_GUID, and Revision is re-aliased as REVISION.
                sCmd += " Assm.GUID as ASS_GUID, c.Revision as REVISION," + Environment.NewLine;
                sCmd += " c.PRI_ACH, c.QTE_ACH, c.UNI_ACH, c.NUM_FOU_ACH, c.DAT_ACH" + Environment.NewLine;

                sCmd += " from" + Environment.NewLine;
                sCmd += " ("                + Environment.NewLine;
                sCmd += "  SELECT" + Environment.NewLine;

                // spid and spid_ASSEMBLIES both carry ASSEMBLIES.ID. spid_ASSEMBLIES is the one
                // used for the Assm join and the ID column.
                sCmd += "    ASSEMBLIES.ID as [spid]," + Environment.NewLine;
                sCmd += "    ASSEMBLIES.ID as [spid_ASSEMBLIES]," + Environment.NewLine;
                sCmd += "    ASSEMBLIES.ASS_NAM, ASSEMBLIES.ASS_COD, ASSEMBLIES.ASS_DESIGNATION, ASSEMBLIES.FK_MAT_QUA_ID, ASSEMBLIES.FK_MAT_THI_ID, ASSEMBLIES.FK_MAT_FAM_ID, ASSEMBLIES.FK_MAT_GRA_ID, ASSEMBLIES.FK_FIS_ID, ASSEMBLIES.COD_MAT_MAI, ASSEMBLIES.FK_U_ID_ASS, ASSEMBLIES.FK_PRO_ID, ASSEMBLIES.FK_CLI_ID, ASSEMBLIES.FK_D2_ID, ASSEMBLIES.FK_D3_ID, ASSEMBLIES.FK_D4_ID, ASSEMBLIES.FK_D5_ID," + Environment.NewLine;
                // FK_INVENTOR_ID is emitted as the constant 0.0 rather than read from ASSEMBLIES,
                // so every returned row has 0.0 there.
                sCmd += "    ASSEMBLIES.RAL_ASS, ASSEMBLIES.FK_ASS_QUOTE_PART_ID, ASSEMBLIES.FK_ARS_ID, 0.0 as [FK_INVENTOR_ID], ASSEMBLIES.PLM_DAT_CRE, ASSEMBLIES.PLM_DAT_LAS_PRO, ASSEMBLIES.FK_WOR_ID," + Environment.NewLine;
                sCmd += "    ASSEMBLIES.ASS_PRI, ASSEMBLIES.ASS_COEF, ASSEMBLIES.STA_STO_PIE, ASSEMBLIES.IDT_LEC, ASSEMBLIES.NOM_CLI, ASSEMBLIES.REP_CLI, ASSEMBLIES.POS_PIE, ASSEMBLIES.REP_GEN_MAT, ASSEMBLIES.VAL_UNI, ASSEMBLIES.FAC_ETU, ASSEMBLIES.VOL_MAT, ASSEMBLIES.DAT_REC_INF, ASSEMBLIES.DAT_MEL," + Environment.NewLine;
                sCmd += "    ASSEMBLIES.QTE_ASS, ASSEMBLIES.FAC_ASS, ASSEMBLIES.TYP_QTE, ASSEMBLIES.ASS_GRO, ASSEMBLIES.ASS_LON, ASSEMBLIES.ASS_LAR, ASSEMBLIES.ASS_EPA, ASSEMBLIES.ASS_POI, ASSEMBLIES.ASS_LON_OUT, ASSEMBLIES.ASS_LAR_OUT, ASSEMBLIES.ASS_EPA_OUT, ASSEMBLIES.QTE_TUY, ASSEMBLIES.CLA_TUY, ASSEMBLIES.NUM_FOU, ASSEMBLIES.TYP_PRO_METH, ASSEMBLIES.STA_BLA," + Environment.NewLine;
                sCmd += "    ASSEMBLIES.PRI_ACH, ASSEMBLIES.QTE_ACH, ASSEMBLIES.UNI_ACH, ASSEMBLIES.NUM_FOU_ACH, ASSEMBLIES.DAT_ACH, ASSEMBLIES.REVISION" + Environment.NewLine;
                sCmd += "   FROM ASSEMBLIES" + Environment.NewLine;
                sCmd += " ) as c" + Environment.NewLine;

                // Assm is always joined, since the outer select reads Assm.ARCHIVEID,
                // Assm.LIFESTATEID and Assm.GUID.
                sCmd += " inner join Assemblies as Assm on (c.spid_ASSEMBLIES = Assm.ID)" + Environment.NewLine;

                sCmd += " WHERE fk_company_id = @paramComId" + Environment.NewLine;
                sCmd += " AND ass_nam = @paramAssNam" + Environment.NewLine;

                // The ordering is only added when GestionGuid is off, so which row comes first
                // is unspecified when GestionGuid is on.
                if (!Param.GestionGuid)
                {
                    sCmd += " Order By c.ass_nam asc" + Environment.NewLine;
                }


                dbCommand = ConnexionManager.PlmMain.GetCommand(sCmd);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@paramAssNam", DbType.String, ASS_NAM);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@paramComId", DbType.Int32, COM_ID);
                // The adapter returned here is discarded, so this method leaves the shared
                // dataAdapter unchanged.
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, out spt);
                
                // Only row 0 is handed back. Any further matches are dropped, and without the
                // Order By that row is whatever the database returns first.
                if (spt.Rows.Count == 0)
                {
                    return null;
                }
                else
                {
                    return spt.Rows[0];
                }

            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Error in GetByAssNamAndComId2", "", false);
                return null;
            }
        }

        /// <summary>
        /// Returns the assemblies linked to drawing DWG_ID through AssembliesLinks. The join has no
        /// DISTINCT, so an assembly with two link rows to the same drawing appears twice.
        /// </summary>
        public static Assembly_Table GetByDrawingId(int DWG_ID)
        {
            SP_DataTable spt = null;
            string sCmd;
            sCmd = "Select Assemblies.* from Assemblies" + Environment.NewLine;
            sCmd += " inner join AssembliesLinks on" + Environment.NewLine;
            sCmd += " ( AssembliesLinks.FK_AssemblyId = Assemblies.ID )" + Environment.NewLine;
            sCmd += "  where AssembliesLinks.FK_DrawingId = @paramDrawingId" + Environment.NewLine;
            DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(sCmd);
            ConnexionManager.PlmMain.AddParameter(dbCommand, "@paramDrawingId", DbType.Int32, DWG_ID);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, out spt);
            return new Assembly_Table(spt);
        }

        /// <summary>
        /// Returns the assemblies referenced by quantity-detail rows that belong, through group
        /// details, to a group with FK_MEF_ID = mefId.
        /// </summary>
        public static Assembly_Table GetAssembliesFromMefWithCategory(int mefId)
        {
            string sCmd;
            sCmd = @"SELECT ASSEMBLIES.* FROM ASSEMBLIES" + Environment.NewLine;
            sCmd += @" INNER JOIN      " + Environment.NewLine;
            // DISTINCT on FK_ASSEMBLY_ID lets the outer join produce each assembly once, even when
            // many detail rows point to it.
            sCmd += @"(SELECT DISTINCT (QUANTITATIF_DETAIL_2.[FK_ASSEMBLY_ID])      " + Environment.NewLine;
            // The subquery names the PLM_MAIN database and dbo schema explicitly, so it reads
            // those tables whatever database the connection defaults to.
            sCmd += @"FROM   [PLM_MAIN].DBO.QUANTITATIF_DETAIL_2               " + Environment.NewLine;
            sCmd += @"INNER JOIN [PLM_MAIN].DBO.QUANTITATIF_GROUP_DETAIL_2     " + Environment.NewLine;
            sCmd += @"ON QUANTITATIF_DETAIL_2.ID = QUANTITATIF_GROUP_DETAIL_2.  FK_QUANTITATIF_DETAIL_2_ID   " + Environment.NewLine;
            sCmd += @"INNER JOIN [PLM_MAIN].DBO.QUANTITATIF_GROUP_MEF     " + Environment.NewLine;
            sCmd += @"ON QUANTITATIF_GROUP_DETAIL_2.FK_QUANTITATIF_GROUP_MEF_ID = QUANTITATIF_GROUP_MEF.ID  "  + Environment.NewLine;
            sCmd += @"WHERE [FK_MEF_ID] = @paramMefID  ) AS QUANTITATIF_DETAIL_2" + Environment.NewLine;
            sCmd += @"ON ASSEMBLIES.ID = QUANTITATIF_DETAIL_2.FK_ASSEMBLY_ID";

            // GetSP binds mefId to @paramMefID itself; dataAdapter receives the call status.
            return new Assembly_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, sCmd, "@paramMefID", mefId));

        }

        /// <summary>
        /// Returns the assemblies whose ASS_NAM equals COD_INT on the stock-task rows of import
        /// number iNoImport for the current company. The project-link join uses only D2..D4, so an
        /// assembly can appear once for each matching link that differs in D5.
        /// </summary>
        public static Assembly_Table GetForImport(int iNoImport)
        {
            Assembly_Table att;
            SP_DataTable spt = null;

            // The catch only rethrows, so any exception reaches the caller unchanged. This differs
            // from GetByAssNamAndComId2, which swallows exceptions.
            try
            {
                string sCmd = "select Assemblies.* from Assemblies" + Environment.NewLine;
                sCmd += " inner join stock_task_lises on" + Environment.NewLine;
                sCmd += " (STOCK_TASK_LISES.COD_INT = Assemblies.ASS_NAM)" + Environment.NewLine;

                sCmd += " inner join CompanyProjectLinks on" + Environment.NewLine;
                sCmd += " (CompanyProjectLinks.FK_D2Id = Assemblies.FK_D2Id) and" + Environment.NewLine;
                sCmd += " (CompanyProjectLinks.FK_D3Id = Assemblies.FK_D3Id) and" + Environment.NewLine;
                sCmd += " (CompanyProjectLinks.FK_D4Id = Assemblies.FK_D4Id)" + Environment.NewLine;

                sCmd += " inner join CompanyGroupLinks on" + Environment.NewLine;

                // With GestionProduit on, this condition is placed directly before the next one
                // with "and" between them, so the two form one ON clause.
                if (Param.GestionProduit)
                {
                    // With GestionProduit on, a group link must also name the assembly's FK_CLI_ID
                    // as its company, which narrows the matches.
                    sCmd += " (CompanyGroupLinks.FK_CompanyId = Assemblies.FK_CLI_ID) and" + Environment.NewLine;
                }

                sCmd += " (CompanyGroupLinks.FK_CompanyProjectsId = CompanyProjectLinks.ID)" + Environment.NewLine;

                sCmd += " where STOCK_TASK_LISES.FK_COMPANYID = @paramCompanyID" + Environment.NewLine;
                sCmd += " and STOCK_TASK_LISES.NO_IMPORT = @paramNoImport" + Environment.NewLine;

                DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(sCmd);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@paramNoImport", DbType.Int32, iNoImport);
                // The company is taken from CurrentCompany.ID, not from an argument. The same
                // iNoImport can return different rows depending on that state.
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@paramCompanyID", DbType.Int32, CurrentCompany.ID);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, out spt, false, false);
                att = new Assembly_Table(spt);

            }
            catch
            {
                throw;
            }

            return att;
        }
    }
}
