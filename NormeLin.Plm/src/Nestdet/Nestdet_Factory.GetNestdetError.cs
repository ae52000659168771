/*
 * Reads records from the main PLM database connection by building multi-statement SQL batches,
 * binding the named parameters those batches use, and executing them. Every method follows the
 * same order: it concatenates SQL fragments into one string, asks ConnexionManager.PlmMain for a
 * command over that text, adds typed parameters, and then runs the command. GetNestdetError turns
 * one scalar into a NestdetError value. The other methods fill an SP_DataTable by reference, and
 * several of them set a primary key so that callers can look up rows by class or workshop id. The
 * methods share no state apart from the static connection manager.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;


namespace NormeLin.Plm.Nestdet
{
    public static partial class Nestdet_Factory
    {
        /// <summary>
        /// Sends the whole batch, but ExecuteScalar reads only the first column of the first row of
        /// the first result set, so only the isClassNameNotOk value decides the outcome.
        /// </summary>
        public static NestdetError GetNestdetError(int pceId, int wsId)
        {
            DbCommand command;
            object objValid;
            // The outer derived table SELECT 1 AS found always yields one row, and the LEFT JOIN
            // ON 1 = 1 to the TOP 1 subquery adds at most one more match. The first result set
            // therefore holds exactly one row whether or not the piece's class appears among the
            // workshop's classes.
            string sql = @"SELECT TOP 1 IIF(found = 0, 0, 1) AS isClassNameNotOk
FROM (SELECT 1 AS found) AS A LEFT JOIN (SELECT TOP 1 1
	FROM
		(SELECT classId FROM pce WHERE pceId = @pceId) AS A
		INNER JOIN
		(SELECT pro_essai.npcId AS classId
		FROM pro_essai INNER JOIN workshop ON pro_essai.usiId = workshop.usiId
		WHERE workshopId = @wsId
		UNION
		SELECT competence.npcId AS classId FROM item_classe INNER JOIN competence ON make_where = competence.wsId
		WHERE class_id = @wsId) AS B ON A.classId = B.classId
	) AS b ON 1 = 1";

            {
                // OBJECT_ID on tempdb tests whether #usi exists, so the DROP runs only when a
                // table of that name is left in the session and cannot fail on a missing table.
                sql += @" 
IF OBJECT_ID('tempdb..#usi') IS NOT NULL
            DROP TABLE #usi";
                // This SELECT and the ones appended after it form later result sets, which
                // ExecuteScalar does not read, so they do not change the returned error.
                sql += @" 
SELECT TOP 1 1 FROM usi_xml INNER JOIN workshop ON usi_xml.usiId = workshop.usiId WHERE workshopId = @wsId";
                // The tolerance is a percentage applied above 1. With PEP_C_TOLERANCE = 5 the
                // limit is 1 + 5/100.0 = 1.05. The .0 keeps the division in floating point, so an
                // integer tolerance is not truncated to 0.
                sql += @" 
select TOP 1 1 from pcext inner join pep_cy on pcext.ref_modele_proprio = pep_cy.PEP_C_MODELE_PROPRE where pcext.pceId = @pceId and pcext.le <= 1 + pep_cy.PEP_C_TOLERANCE/100.0";
                sql += @"
SELECT TOP 1 1 FROM phase INNER JOIN workshop ON phase.wsId  =workshop.workshopId WHERE phaseId = @wsId";
                // Matches a material definition whose code is missing or is one of the three
                // listed codes.
                sql += @"
SELECT TOP 1 1 FROM defMat WHERE pceId = @pceId AND (dm_mat_code IS NULL OR dm_mat_code IN(0, 16, 99))";

                command = ConnexionManager.PlmMain.GetCommand(sql);
                // DbCommand.CommandTimeout is in seconds, so the batch may run for up to 500
                // seconds before it is cancelled.
                command.CommandTimeout = 500;
                ConnexionManager.PlmMain.AddParameter(command, "@pceId", DbType.Int32, pceId);
                ConnexionManager.PlmMain.AddParameter(command, "@wsId", DbType.Int32, wsId);
                ConnexionManager.PlmMain.AddParameter(command, "@thicknessTolerance", DbType.Double, Param.ProfileThicknessTolerance);

                // Returns null when the first result set has no rows. The leading SELECT is built
                // to return one row, so a value is expected here.
                objValid = command.ExecuteScalar();

                // A null scalar and a value that ToBoolean converts to false both map to None, and
                // any other value maps to NoMaterialCode.
                if (objValid == null || objValid.ToBoolean(false) == false)
                    return Nestdet.NestdetError.None;
                else
                    return Nestdet.NestdetError.NoMaterialCode;

            }
        }

        /// <summary>
        /// Permet de récupérer la liste des modules d'wsOrigineId à déclarer pour l'export à JalneviaCam
        /// </summary>
        public static System.Data.DataTable GetForJalneviaCamExport(int mefId)
        {
            string sql = "";
            DbCommand command;
            SP_DataTable module = null;
            {
                // The temp tables are dropped first because SELECT ... INTO fails when the target
                // table already exists. #mac holds one row per distinct non-null
                // MACHINE.externalId, tagged with @mefId. #usi holds the usiIds of workshops that
                // share those externalIds and have a PRORES_MOD entry. #usi_phase pairs each of
                // those usiIds with its FE_MOD wsIds.
                sql = sql + @"IF OBJECT_ID('tempdb..#MAC') IS NOT NULL DROP TABLE #MAC;
			 IF OBJECT_ID('tempdb..#usi') IS NOT NULL DROP TABLE #usi;
			 IF OBJECT_ID('tempdb..#usi_phase') IS NOT NULL DROP TABLE #usi_phase;

			 SELECT mefId = @mefId, externalId FROM MACHINE WHERE externalId IS NOT NULL GROUP BY externalId INTO #mac;

			 select workshop.usiId INTO #usi from workshop inner join #mac m on 
             m.externalId = workshop.externalId inner join PRORES_MOD on workshop.usiId = PRORES_MOD.usiId and workshop.workshopId = PRORES_MOD.sousId group by workshop.usiId;

			 select #usi.usiId, feM.wsId INTO #usi_phase from #usi inner join FE_MOD feM on #usi.usiId = feM.usiId
             inner join workshop on feM.wsId = workshop.workshopId  group by #usi.usiId, feM.wsId;

			 "; sql = sql + @"
Select INFO.usiId AS wsId, INFO_MOD.dim_x AS length, INFO_MOD.dim_y AS width, FLOOR((PROMOD.MOD_NUMERATEUR*INFO_MOD.dim_x)/PROMOD.MOD_DENOMINATEUR) AS longDe,
		   FLOOR((PROMOD.MOD_NUMERATEUR*INFO_MOD.dim_y)/PROMOD.MOD_DENOMINATEUR) AS largeDe, INFO[key] AS 'key'
           FROM #MAC INNER JOIN #usi_phase ON 1=1 INNER JOIN INFO ON #usi_phase.usiId = INFO.usiId
		   INNER JOIN INFO_MOD ON #usi_phase.usiId = INFO_MOD.usiId AND INFO['key'] = INFO_MOD.CODMOD
		   INNER JOIN PROMOD ON #usi_phase.usiId = PROMOD.usiId AND INFO['key'] = PROMOD.CODMOD 
		   inner join #mac m on m.externalId = INFO.mac
		   ORDER BY wsId";
				// The statement before this one scales each dimension by
				// MOD_NUMERATEUR/MOD_DENOMINATEUR and then floors the result. For example, with a
				// numerator of 3, a denominator of 4 and dim_x = 1001, FLOOR(3003/4) gives a
				// longDe of 750. This statement adds the #MAC rows as a further result set,
				// ordered by externalId.
				sql = sql + @"
SELECT * FROM #MAC ORDER BY externalId";
				// Joins #MAC to every #usi_phase row with ON 1=1, then the WHERE clause keeps only
				// the workshops whose externalId equals a #MAC externalId.
				sql = sql + @"
SELECT #usi_phase.usiId, #usi_phase.wsId, workshop.externalId FROM #MAC
						INNER JOIN #usi_phase ON 1=1 INNER JOIN workshop ON #usi_phase.wsId = workshop.workshopId INNER JOIN #usi ON #usi_phase.usiId = #usi.usiId
						WHERE #MAC.externalId = workshop.externalId ORDER BY #usi.usiId, workshop.externalId
						";
				// Drops #usi and #usi_phase after their last use, so a later batch on the same
				// session can create them again.
				sql = sql + @"
IF OBJECT_ID('tempdb..#usi') IS NOT NULL DROP TABLE #usi;
			 IF OBJECT_ID('tempdb..#usi_phase') IS NOT NULL DROP TABLE #usi_phase;";
				// Clears #USI and #EXE before the following statements fill them.
				sql = sql + @"
IF OBJECT_ID('tempdb..#USI') IS NOT NULL DROP TABLE #USI;
			 IF OBJECT_ID('tempdb..#EXE') IS NOT NULL DROP TABLE #EXE;
			 IMPORT EXTERNALDATASOURCE fntJalneviaCam AS #USI;";
				// Creates one #EXE row per #MAC row, carrying @mefId as wsDeId and cutType 0.
				// These are the three key columns that the next import matches on.
				sql = sql + @"
SELECT @mefId AS wsDeId, 0 AS cutType, externalid AS wsDeExternalId INTO #EXE FROM #MAC;";
				// Rows are matched on wsDeId, cutType and wsDeExternalId together, so a row from
				// #EXE pairs only with #USI rows that agree on all three.
				sql = sql + @"
IMPORT EXTERNALDATASOURCE fntJalneviaCam AS #EXE INTO #USI ON #EXE.wsDeId = #USI.wsDeId AND #EXE.cutType = #USI.cutType AND #EXE.wsDeExternalId = #USI.wsDeExternalId;";
				// The last result set renames wsDeId to usiId and orders the rows by destination
				// and then origin.
				sql = sql + @"
SELECT usiId = wsDeId, wsOrigineId, externalId FROM #USI ORDER BY wsDeId, wsOrigineId;";
				// PlmMain is cast with as, so if the connection is not a ConnectionFlavorBase the
				// cast yields null and the call throws a NullReferenceException. module starts as
				// null and is filled through the ref argument.
				command = (ConnexionManager.PlmMain as ConnectionFlavorBase).GetCommand(sql);
				(ConnexionManager.PlmMain as ConnectionFlavorBase).AddParameter(command, "@mefId", DbType.Int32, mefId);
				(ConnexionManager.PlmMain as ConnectionFlavorBase).GetSPTableEtDataAdapter(command, ref module);
				return module;
			}
		}

        /// <summary>
        /// Permet de récupérer les classes où se trouvent les modules pour récupérer les imbrications
        /// </summary>
        public static System.Data.DataTable GetOtherNesting(int[] pceIdList, int nesId)
        {
            // The guard runs before any SQL is built, so a null list never reaches the database.
            if (pceIdList == null)
                throw new ArgumentNullException("pceIdList");

            string sql = "";
            DbCommand command;
            SP_DataTable result;
            {
                // Collects the distinct classes of the listed pieces that appear in nestings other
                // than @nesId. Rows with a group_detail value are left out.
                sql = sql + @" IF OBJECT_ID('tempdb..#Classe') IS NOT NULL DROP TABLE #Classe; 
	                             SELECT DISTINCT classId FROM enteteNesDet E 
                                 INNER JOIN nestdet ON E.nesId = nestdet.nesId INNER JOIN nestbar ON nestdet.nesbarId = nestbar.nesbarId
                                 INNER JOIN repet ON nestbar.repetId = repet.repetId INNER JOIN pce AS BB on repet.pceId = BB.pceId WHERE BB.pceId IN @pceIdList AND group_detail is null AND E.nesId <> @nesId;";
                // UNION merges the flat types and the machining types of those classes and removes
                // duplicate (classId, type) pairs across the two sources.
                sql = sql + @" 
                                 SELECT classId, flat_type AS type FROM flat INNER JOIN #Classe ON flat.ref_fbt = #Classe.classID
                                 UNION
                                 SELECT classId, usinage AS type FROM L_ST_USINAGE INNER JOIN #Classe ON L_ST_USINAGE.cl_id = #Classe.classID";
                // The list parameter is added through a ConnectionMsSqlBase cast and the scalar
                // parameter through a ConnectionFlavorBase cast, so PlmMain must satisfy both
                // casts.
                command = (ConnexionManager.PlmMain as ConnectionFlavorBase).GetCommand(sql);

                (ConnexionManager.PlmMain as ConnectionMsSqlBase).AddIntListParameter(command, "@pceIdList", pceIdList);
                (ConnexionManager.PlmMain as ConnectionFlavorBase).AddParameter(command, "@nesId", DbType.Int32, nesId);

                // result must start as null because it is passed by reference and assigned by the
                // fill call.
                result = null;
                (ConnexionManager.PlmMain as ConnectionFlavorBase).GetSPTableEtDataAdapter(command, ref result, true, false);

                // Setting the key enables Rows.Find(classId). DataTable rejects the key if the
                // loaded rows contain the same classId more than once.
                result.PrimaryKey = new DataColumn[] { result.Columns["classId"] };

                return result;

            }
        }

        /// <summary>
        /// Permet de récupérer les usinages / imbrications d'un nombre
        /// </summary>
        public static System.Data.DataTable GetExeClassForNesting(int nesId)
        {
            // The LEFT JOIN to P_USINAGE_SPECIFIQUE combined with cpeId IS NULL keeps only the
            // machining levels that have no specific-machining entry. The query is further limited
            // to pieces of this nesting with repetPrint = 0 and no group_detail.
            string sql = @"SELECT DISTINCT classId, usinage AS type FROM enteteNesDet E
                                 INNER JOIN nestdet ON E.nesId = nestdet.nesId INNER JOIN nestbar ON nestdet.nesbarId = nestbar.nesbarId
                                 INNER JOIN repet ON nestbar.repetId = repet.repetId INNER JOIN pce AS BB on repet.pceId = BB.pceId INNER JOIN L_ST_USINAGE ON BB.classId = L_ST_USINAGE.cl_id  
                                 LEFT JOIN P_USINAGE_SPECIFIQUE  ON L_ST_USINAGE.NIVEAU = P_USINAGE_SPECIFIQUE.USINAGE_NIVEAU 
                                 WHERE P_USINAGE_SPECIFIQUE.cpeId is null AND group_detail is null and E.nesId = @nesId AND repetPrint = 0;";
            DbCommand command;
            SP_DataTable result;

            {
                // Environment.NewLine separates the appended statement from the previous one. This
                // statement lists the classes of the same nesting that have a flat definition.
                sql += Environment.NewLine + @" SELECT DISTINCT classId FROM enteteNesDet E
                                 INNER JOIN nestdet ON E.nesId = nestdet.nesId INNER JOIN nestbar ON nestdet.nesbarId = nestbar.nesbarId
                                 INNER JOIN repet ON nestbar.repetId = repet.repetId INNER JOIN pce AS BB on repet.pceId = BB.pceId
                                 INNER JOIN flat ON BB.classId = flat.ref_fbt  AND repetPrint = 0 where group_detail is null and E.nesId = @nesId;";
                sql += Environment.NewLine + @" IF OBJECT_ID('tempdb..#class') IS NOT NULL DROP TABLE IF OBJECT_ID('#class');
                             SELECT INTERFACE, flat_type, CLASSE, DESCRIPTION, ref_fbt FROM flat INNER JOIN #Class ON flat.ref_fbt = #Class.classId;";

                command = (ConnexionManager.PlmMain as ConnectionFlavorBase).GetCommand(sql);
                (ConnexionManager.PlmMain as ConnectionFlavorBase).AddParameter(command, "@nesId", DbType.Int32, nesId);
                result = null;
                (ConnexionManager.PlmMain as ConnectionFlavorBase).GetSPTableEtDataAdapter(command, ref result, true, false);
                // Keys the table on classId so callers can look up each class directly. Duplicate
                // classIds in the loaded rows would make the key assignment fail.
                result.PrimaryKey = new DataColumn[] { result.Columns["classId"] };

                return result;

            }
        }

        /// <summary>
        /// Permet de récupérer les usinages / imbrications d'un nombre
        /// </summary>
        public static System.Data.DataTable GetExeClassForMef(int mefId)
        {
            // Uses the same machining-type filter as GetExeClassForNesting, but selects pieces by
            // @mefId instead of by nesting.
            string sql = @"SELECT DISTINCT classId, usinage AS type FROM pce INNER JOIN L_ST_USINAGE ON pce.classId = L_ST_USINAGE.cl_id  
                                 LEFT JOIN P_USINAGE_SPECIFIQUE  ON L_ST_USINAGE.NIVEAU = P_USINAGE_SPECIFIQUE.USINAGE_NIVEAU 
                                 WHERE P_USINAGE_SPECIFIQUE.cpeId is null AND mefId = @mefId;";

            DbCommand command;
            SP_DataTable result;

            {
                // Second statement: classes of the mefId's pieces that have a flat row.
                sql += Environment.NewLine + @" SELECT DISTINCT classId FROM pce INNER JOIN flat ON pce.classId = flat.ref_fbt  where mefId = @mefId;";
                // Third statement: the descriptive flat columns for those pieces, joined on
                // ref_fbt = classId.
                sql += Environment.NewLine + @" SELECT INTERFACE, flat_type, CLASSE, DESCRIPTION, ref_fbt FROM flat INNER JOIN pce ON flat.ref_fbt = pce.classId WHERE mefId = @mefId;";

                command = (ConnexionManager.PlmMain as ConnectionFlavorBase).GetCommand(sql);
                (ConnexionManager.PlmMain as ConnectionFlavorBase).AddParameter(command, "@mefId", DbType.Int32, mefId);
                result = null;
                (ConnexionManager.PlmMain as ConnectionFlavorBase).GetSPTableEtDataAdapter(command, ref result, true, false);
                // Keys the table on classId. As in the other methods, the loaded rows must not
                // repeat a classId.
                result.PrimaryKey = new DataColumn[] { result.Columns["classId"] };

                return result;

            }
        }

        /// <summary>
        /// Permet de récupérer les pièces rattachés aux définitions de ferrage et de compo/strcuture ne correspondant pas à la pièce actuelle
        /// </summary>
        public static System.Data.DataTable GetPceWithUsiCorrespoNotCut(int mefId)
        {
            string sql = "";
            DbCommand command;
            SP_DataTable result;

            {
                // #Batch is dropped first so that the SELECT INTO below can create it.
                sql = sql + @"IF OBJECT_ID('tempdb..#Batch') IS NOT NULL DROP TABLE #Batch;";
                // Returns the mefId as its own result set only when msup references it.
                sql = sql + @"SELECT mefId FROM mef INNER JOIN msup ON mef.mefId = msup.mefref WHERE mef.mefId = @mefId;";
                // Snapshots every W_STR_USI USIID into #Batch, which the final NOT IN filter
                // reads.
                sql = sql + @"SELECT USIID AS wsId INTO #Batch FROM W_STR_USI;";
                sql = sql + @"SELECT DISTINCT WSDEID AS wspId = pce.pceId, WSORIGINEID AS wsId FROM W_STR_USI INNER JOIN WSPF ON W_STR_USI.USIID = WSPF.WSDEID";
                // A defmat row can join a piece through either pceId or pceIdFille, so one row may
                // match two pieces. The DISTINCT keyword collapses the resulting repeats.
                sql = sql + @" INNER JOIN defmat ON WSPF.WSORIGINEID = defmat.pceOriginId INNER JOIN pce ON defmat.pceOriginId = pce.pceId OR defmat.pceOriginId = pce.pceIdFille ";
                sql = sql + @" LEFT JOIN (SELECT DISTINCT usiId, wsId FROM fe_mod INNER JOIN prores_mod ON fe_mod.usiid = prores_mod.usiid ";
                // The SP subquery gathers (usiId, wsId) pairs from fe_mod and prores_mod whose
                // PROTYPE is one of the four listed values.
                sql = sql + @" INNER JOIN WORKSHOP ON prores_mod.usiId = workshop.usiId AND prores_mod.sousId = workshop.workshopId WHERE PROTYPE IN(1, 131073, 65537, 262145)) ";
                sql = sql + @" AS SP ON WSPF.WSDEID = SP.usiId AND WSPF.WSORIGINEID = SP.wsId LEFT JOIN W_STR_USI_MOD ON WSPF.WSDEID = W_STR_USI_MOD.usiId";
                // The usiId IS NULL condition keeps only the pairs that SP did not match, which
                // makes the LEFT JOIN act as an anti-join.
                sql = sql + @" WHERE EXMOD IS NULL AND defmat.mefId = @mefId AND usiId IS NULL AND WSDEID NOT IN (SELECT wsId FROM #Batch)";

                command = (ConnexionManager.PlmMain as ConnectionFlavorBase).GetCommand(sql);
                (ConnexionManager.PlmMain as ConnectionFlavorBase).AddParameter(command, "@mefId", DbType.Int32, mefId);

                result = null;
                (ConnexionManager.PlmMain as ConnectionFlavorBase).GetSPTableEtDataAdapter(command, ref result, true, false);
                // Keys the result on wsId, so each origin workshop can appear only once in the
                // loaded rows.
                result.PrimaryKey = new DataColumn[] { result.Columns["wsId"] };
                return result;

            }
        }

        /// <summary>
        /// Permet de récupérer les modules d'un débit
        /// </summary>
        /// <param name="mefId"></param> le débit
        public static SP_DataTable GetNestdetProblemFabdet(int mefId)
        {
            // The first statement keeps rows only when all of the following hold: no pmx_phase row
            // exists, TYPE = 1, EXMOD is null, the mefId matches, and there is no specific
            // machining, no NLSTEP module and no film module. In addition, a row with an older
            // nesting bar passes only when its wsGenre is not 4 or its spfStsType is 1.
            string sql = "";
            DbCommand command;
            // result starts as null and is assigned by GetSPTableEtDataAdapter through the ref
            // argument.
            SP_DataTable result = null;

            {
                // wspfOrder is 1000 for wsGenre 4, 100 for genre 2 or 16, and 10 otherwise.
                // repWsId numbers the rows from 1 within each (usiId, wsOriginePceId, dm_side)
                // group, in wsOrigineId order. nesBarValue falls back to 0 when no nesting bar has
                // a value of at least 1. STRING_AGG joins the slave compo codes with '|', and a
                // null phaseSup becomes '-1'. The size join matches a class either with no size
                // limits at all, or with limits that cover both of the piece's dimensions:
                // 2000×500 covers 1800×400 but not 1800×600.
                sql = sql + @"SELECT W_STR_USI.usiId AS wspfId,isnull(NES_OLD.nesBarValue,0) AS nesBarValue, origine.pceId AS wspfOriginePceId, origine.classId AS wspfOrigineClassId, 
                origine.designation AS wspfOrigineDesignation, origine.pceIdFille AS wspfOrigineLineFilePceId, pce.pceId AS wspfDestinationPceId, 
                pce.classId AS wspfDestinationClassId, pce.designation AS wspfDestinationDesignation, pce.pceIdFille AS wspfDestinationLineFilePceId, wsOrigineId, dm_side, '' AS wspfLabel,
                dm_src_pce_co AS wspfCompoCode, dm_src_pce_str AS wspfStructure, dm_src_pce_proc AS wspfProcess, dm_src_pce_poly AS wspfPoly, --isnull(workshop.isSplitting,0) AS isSplitting,
                nlstep_mod_id AS mafmId, PH_NIVEAU AS phNiveau, ~NormeLin.Plm.WorkshopDisplay.PrimaryInfo.Common.fnRegex(""#D4"") AS regexStr, row_number() over(partition by W_STR_USI.usiId, wsOriginePceId,
                dm_side order by wsOrigineId) AS repWsId, 0 AS repCon, 0 AS repPce,
                IIF(W_STR_USI.wsGenre = 4,1000,IIF(W_STR_USI.wsGenre = 2 OR W_STR_USI.wsGenre = 16,100,10)) AS wspfOrder, dm_spec_mod1 AS dmSpecMod1, dm_spec_mod2 AS dmSpecMod2,
                STRING_AGG(W_FUSION_ASSEMBLAGE_OPE.ope_src_pce_co,'|') as wspfCompoCodeSlaves,
                CASE WHEN [phaseSup] is null THEN '-1' ELSE [phaseSup] END AS phaseSup
                FROM defMat INNER JOIN pce AS origine ON defMat.pceOriginId = origine.pceId INNER JOIN pce ON defMat.pceId = pce.pceId 
                INNER JOIN workshop ON defMat.wsOriginId = workshop.workshopId INNER JOIN W_STR_USI ON defMat.usiId = W_STR_USI.usiId
                LEFT JOIN(SELECT   nestdet.wsOriginId, nesbarValue FROM enteteNesDet E INNER JOIN nestDet ON E.nesId = nestDet.nesId INNER JOIN nestbar
                ON nestDet.nesbarId = nestbar.nesbarId INNER JOIN airTest ON nestbar.airId = airTest.airId  WHERE nestbarValue >= 1) AS NES_OLD ON workshop.workshopId = NES_OLD.wsOriginId
                LEFT JOIN P_SPF_STR_USI ON pce.classId = P_SPF_STR_USI.classId AND ((pce.classId IS NOT NULL AND P_SPF_STR_USI.longueur IS NULL 
                AND P_SPF_STR_USI.largeur IS NULL) OR (P_SPF_STR_USI.longueur >= pce.dim_x AND P_SPF_STR_USI.largeur >= dim_y))
                LEFT JOIN W_NLSTEP_MOD ON W_STR_USI.codmod = W_NLSTEP_MOD.codmod
                LEFT JOIN CADMODULE_PELLICULE ON workshop.projet = CADMODULE_PELLICULE.TDI AND workshop.module = CADMODULE_PELLICULE.module_cad
                LEFT JOIN PROD_MODULE_XML ON CADMODULE_PELLICULE.ID = PROD_MODULE_XML.ID AND PROD_MODULE_XML.FAC = 0
                LEFT JOIN MACHINE ON (PROD_MODULE_XML.mac = MACHINE.NumMac OR machine.machine_cad_export = 1) AND defMat.mefId = MACHINE.mefId
                LEFT JOIN W_FUSION_ASSEMBLAGE_OPE ON WSDEID = WSORIGINEID AND WSDEID = W_FUSION_ASSEMBLAGE_OPE.usiId AND IIF(cutDirectMachine <> 0, cutDirectMachine, machine.externalId) = W_FUSION_ASSEMBLAGE_OPE.mac
                LEFT JOIN P_USINAGE_SPECIFIQUE ON P_USINAGE_SPECIFIQUE.cpeId = defMat.pceOriginId
                LEFT JOIN MAC_MOD_PELLICULE ON PROD_MODULE_XML.type = MAC_MOD_PELLICULE.type
                LEFT JOIN pmx_phase ON W_STR_USI.usiId = pmx_phase.usiId AND PROD_MODULE_XML.FAC = 0
                WHERE pmx_phase.usiId IS NULL AND (W_STR_USI.TYPE = 1) AND(W_STR_USI.EXMOD IS NULL) AND ((NES_OLD.nesBarValue IS NULL) OR((W_STR_USI.wsGenre = 4 AND P_SPF_STR_USI.spfStsType = 1) OR W_STR_USI.wsGenre <> 4))
                AND(W_STR_USI.mefid = @mefId) AND(AutoHoldCount > = 2 or(P_SPF_STR_USI.spfStsType = 3))
                AND ISCHEMICAL = 0 AND P_USINAGE_SPECIFIQUE.cpeId IS NULL AND pce.estvide = 0 AND W_NLSTEP_MOD.nlstep_mod_id IS NULL AND MAC_MOD_PELLICULE.type IS NULL AND IIF(W_STR_USI.wsGenre = 2 OR W_STR_USI.wsGenre = 16,1,0) <> phJoinRemplissage
                GROUP BY W_FUSION_ASSEMBLAGE_OPE.ope_src_pce_co,W_STR_USI.usiId,origine.pceId,origine.classId,
                origine.designation,origine.pceIdFille,pce.pceId,
                pce.classId,pce.designation,pce.pceIdFille,wsOrigineId,dm_side,
                dm_src_pce_co,dm_src_pce_str,dm_src_pce_proc,dm_src_pce_poly,--isnull(workshop.isSplitting,0),
                nlstep_mod_id,PH_NIVEAU,
                IIF(W_STR_USI.wsGenre = 4,1000,IIF(W_STR_USI.wsGenre = 2 OR W_STR_USI.wsGenre = 16,100,10)),dm_spec_mod1,dm_spec_mod2,wsOriginId,nesBarValue,
                CASE WHEN [phaseSup] is null THEN '-1' ELSE [phaseSup] END
                ORDER BY wspfOrigineClassId,wspfOrderStructure,wspfDestinationClassId,wsOriginId;";
                // Builds #PROSP from the fe_mod and prores_mod rows with the four PROTYPE values.
                // CROSS APPLY adds the workshop id that trans_phproc2 derives for each row, and
                // wspId 0 marks these base rows.
                sql = sql + @"SELECT 0 as wspId,t.wsId as wsOrigineId,t.wsId as wspwsOrigineId,NormeLin.Win.Plm.plmEntities.STRUCTURE_TYPES(20,65537,131073,262145) as structure into #PROSP
                FROM fe_mod INNER JOIN prores_mod ON fe_mod.usiid = prores_mod.usiid
                INNER JOIN WORKSHOP ON prores_mod.usiId = workshop.usiId AND prores_mod.sousId = workshop.workshopId cross apply NormeLin.Win.Plm.plmEntities.trans_phproc2(PROTYPE,0) as t
                WHERE PROTYPE IN(20, 65537, 131073, 262145);";
                // Because the MERGE condition ON 1 = 0 never holds, every source row falls into
                // the NOT MATCHED branch. Rows are only ever inserted, never updated.
                sql = sql + @"MERGE INTO #PROSP AS t USING(SELECT DISTINCT WSORIGINEID AS wsOrigineId, WSDEID AS wspId FROM W_FUSION_ASSEMBLAGE_OPE
                WHERE ifNull(code_macro, '') LIKE 'ASSEMBLAGE') AS m ON 1 = 0
                WHEN NOT MATCHED AND m.wspId = t.wsOrigineId THEN INSERT(wspId, wsOrigineId, wspwsOrigineId, structure) VALUES(m.wspId, m.wsOrigineId, t.wsOrigineId, structure);";
                // UNION combines the base rows with the rows whose wspId is non-zero and removes
                // identical rows. Workshop ids beginning with '-' are excluded.
                sql = sql + @"""SELECT wspId, wspwsOrigineId, structure FROM (SELECT wspId,wsOrigineId as wspwsOrigineId,structure FROM #PROSP UNION SELECT wspId,wspwsOrigineId,structure FROM #PROSP WHERE wspId<>0)t WHERE wsOrigineId NOT LIKE '-%';";
                command = (ConnexionManager.PlmMain as ConnectionFlavorBase).GetCommand(sql);
                (ConnexionManager.PlmMain as ConnectionFlavorBase).AddParameter(command, "@mefId", DbType.Int32, mefId);
                (ConnexionManager.PlmMain as ConnectionFlavorBase).GetSPTableEtDataAdapter(command, ref result);
                // The columns loaded from the query may be read-only after the fill. Clearing the
                // flag lets callers assign nesBarValue later.
                result.Columns["nesBarValue"].ReadOnly = false;
                // wspfLabel arrives as an empty placeholder string, and making it writable lets
                // callers fill in the label on each row.
                result.Columns["wspfLabel"].ReadOnly = false;
                return result;
            }
        }
    }
}
