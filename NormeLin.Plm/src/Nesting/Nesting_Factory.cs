/*
 * Builds SQL text for nesting records (t_eng_nest_nst and its detail, need and revision tables)
 * and runs it through ConnexionManager connections, mostly ConnexionManager.PlmMain. Some members
 * only return query fragments or prepared DbCommand objects for the caller to execute. Others run
 * the statement and return a Nesting_Table wrapped around the filled SP_DataTable, a plain
 * DataTable, or an open DbDataReader. Most readers store the adapter they get back in the static
 * _NestingDataAdapter, and Save pushes changes through that stored adapter, so Save uses whichever
 * reader ran last. Extension helpers at the end read and write tags in the XML held in a
 * Nesting_Row's nesXidMef column.
 */
namespace NormeLin.Plm.Nesting
{
    #region Class Nesting_Factory : gestion SGBD des Nestings
    using Microsoft.SqlServer.Server;
    using ValvoNia.Base;
    using ValvoNia.Base.Controls;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Cn;
    using ZalneBex.Enums;
    using ZalneBex.Enums.ProjectManager;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Text;
    using NormeLin.Base;
    using NormeLin.Base.Enums;
    using NormeLin.Plm;
    using ZalneBex.Enums.Nesting;
    using System.Xml.Linq;

    /// <summary>
    /// Methodes statiques de reclassement des données.
    /// </summary>
    public static partial class Nesting_Factory
    {
        #region membre
        /// <summary>
        /// Every caller of this static class shares this field. Each reader that keeps its adapter
        /// overwrites it, and Save uses its current value. Saving a table after another reader here
        /// has run therefore goes through the adapter of that later query.
        /// </summary>
        static DbDataAdapter _NestingDataAdapter;
        #endregion 

        /// <summary>
        /// Returns a filter fragment with no leading WHERE or AND, so the caller places it after
        /// its own keyword. The enum is written as its integer value. For example, a type whose
        /// value is 2 with cpyId 5 gives "nesTyp = 2", a line break, "AND nesMefCpyID = 5" and a
        /// line break.
        /// </summary>
        public static string RequeteNestingType(NestingType type, int cpyId = -1)
        {
            string query = "";
            query += "nesTyp = " + (int)type + Environment.NewLine;

            // Any cpyId of zero or below, including the default -1, leaves out the company
            // condition, so the fragment then filters on type only.
            if (cpyId > 0)
            {
                query += "AND nesMefCpyID = " + cpyId + Environment.NewLine;

            }

            return query;
        }

        /// <summary>
        /// Returns join and filter text meant to follow a FROM on a need table. Its first join
        /// matches ncy_IdNst, then links the nesting to its mef and the mef to its workshop. The
        /// text ends inside the EXISTS subquery with its parenthesis still open, so anything
        /// appended continues that subquery's WHERE clause. The EXISTS keeps rows whose nesting's
        /// mef belongs to the workshop whose wkp_ID equals iIdCompany.
        /// </summary>
        public static string sRequeteNestingForCompany(int iIdCompany, bool includeMefNamInNesBon = false)
        {
            string query = "";
            query += "INNER JOIN t_eng_nest_nst WITH (READUNCOMMITTED) ON ncy_IdNst=nst_ID" + Environment.NewLine;
            query += "    INNER JOIN t_eng_mef_mef WITH (READUNCOMMITTED) on mef_id = nst_IdMef" + Environment.NewLine;

            // With includeMefNamInNesBon, the workshop join also requires mef_Nam to be set.
            // Nestings whose mef has no name then drop out of the result instead of coming back
            // with an empty name.
            if (includeMefNamInNesBon)
            {
                query += "	                INNER JOIN T_MES_wkp_workshop WITH (READUNCOMMITTED) ON (mef_wkpID=wkp_ID AND mef_Nam IS NOT NULL) " + Environment.NewLine;
            }
            else
            {
                query += "	                INNER JOIN T_MES_wkp_workshop WITH (READUNCOMMITTED) ON (mef_wkpID=wkp_ID) " + Environment.NewLine;
            }

            query += @" WHERE EXISTS (SELECT mef_id FROM t_eng_mef_mef WITH (READUNCOMMITTED)
                    INNER JOIN T_MES_wkp_workshop a WITH (READUNCOMMITTED) ON (mef_wkpID=a.wkp_ID)" + Environment.NewLine;
            query += "    WHERE mef_id= nst_IdMef " + Environment.NewLine;
            // The id is concatenated as a number and, unlike the earlier lines, no line break
            // follows it, so appended text starts on the same line.
            query += "      AND wkp_ID =" + iIdCompany;
            return query;
        }

        /// <summary>
        /// Lists each project once, with DISTINCT on id and name, among the need rows of the given
        /// nesting that still ask for a quantity above zero. Need rows at zero or below do not
        /// bring their project in. Only the text is returned.
        /// </summary>
        public static string QueryGetAllProjectForNesting(int nesId)
        {
            string query = string.Empty;
            query += "SELECT DISTINCT pgm_ID,pgm_Nam" + Environment.NewLine;
            query += "FROM [dbo].[t_eng_nest_nst] WITH (READUNCOMMITTED)" + Environment.NewLine;
            query += "INNER JOIN [dbo].t_eng_nest_ncy WITH (READUNCOMMITTED) on nst_ID = ncy_IdNst" + Environment.NewLine;
            query += "INNER JOIN [dbo].T_PGM_pgm_programme WITH (READUNCOMMITTED) on ncy_PgmID = pgm_id" + Environment.NewLine;
            query += "WHERE ncy_QtyNeededInNesting > 0 AND nst_ID = " + nesId + Environment.NewLine;
            return query;
        }

        /// <summary>
        /// Clause where by CpyID if not -1
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        /// 
        public static string QueryGetByCpyIdForDbSearchTextBox(int cpyId, bool prefixNesBonByMefNam = false)
        {
            string query = string.Empty;
            query = query + "SELECT nd.*, nst_ID,nst_Nam,nst_Bon,nst_IdEdpLnk,m.mef_wkpID, m.mef_comID" + Environment.NewLine;

            // Chooses between two display names. With the prefix flag, mef_Nam "A12" and detail
            // nesBon 7 give "A12.7"; otherwise nst_Bon 7 gives "7 - A12". In the prefix form, a
            // missing detail row makes nesBon null and, under SQL Server's default null
            // concatenation, the whole name null.
            if (prefixNesBonByMefNam)
            {
                query = query + ",m.mef_Nam+ '.'+nd.[nesBon]  as nestingname"  + Environment.NewLine;
            }
            else
            {
                query = query + ",CONVERT(VARCHAR(20),nst_Bon ) + ' - '+ m.mef_Nam as nestingname" + Environment.NewLine;
            }

            query = query + "FROM [dbo].t_eng_nest_nst nst" + Environment.NewLine;
            query = query + "left JOIN [dbo].[t_eng_nstdet_nestdet] nd WITH (READUNCOMMITTED) ON nst.nst_ID = nd.nesID" + Environment.NewLine;
            query = query + "INNER JOIN [dbo].[t_eng_mef_mef] m WITH (READUNCOMMITTED) ON nst.nst_IdMef = m.mef_id" + Environment.NewLine;
            // A row passes when Max_Qty_Needed is above zero, or when its detail status is neither
            // 40 nor 100 and nst_CleTri is non-empty. In both cases the nesting must have been
            // created fewer than 100 days ago. DATEDIFF counts day boundaries, so a nesting made
            // late yesterday counts as one day old.
            query = query + @"
            WHERE (Max_Qty_Needed > 0 OR(nd.nesStatut not in (40, 100) AND nst_CleTri IS  NOT NULL AND LEN(nst_CleTri) > 0)) 
            AND datediff(day, nst_DteCreation,getdate())<100" + Environment.NewLine;

            // The company filter and the descending nesId order are added together. With no
            // company, the rows come back in no set order.
            if (cpyId > 0)
            {
                query = query + @"AND m.mef_comID = @cpyId" + Environment.NewLine;
                query = query + "ORDER BY nd.nesId DESC" + Environment.NewLine;
            }

            return query;
        }

        /// <summary>
        /// Returns an INSERT that adds a placeholder need row for a profile: no nesting, program 0,
        /// both quantities 0 and one per program. The SELECT yields a row only if the profile
        /// exists and no need row yet holds this id in ncy_IdPrf, so running it twice in sequence
        /// adds at most one row. The existence check reads uncommitted data.
        /// </summary>
        public static string GetLockRequestForItemWithPrfId(int prfId)
        {
            string query = string.Empty;
            query = query + "INSERT INTO t_eng_nest_ncy(ncy_IdNst,ncy_PgmID,ncy_IdPrf,ncy_QtyPerNesting,ncy_QtyNeededInNesting,ncy_QtyPerPgm)" + Environment.NewLine;
            query = query + "SELECT NULL,0,prf_Id,0,0,1" + Environment.NewLine;
            query = query + "FROM t_eng_prf_prof" + Environment.NewLine;
            query = query + "WHERE prf_Id =" + prfId + Environment.NewLine;
            query = query + "AND NOT EXISTS (SELECT ncy_Id FROM t_eng_nest_ncy WITH (READUNCOMMITTED) WHERE ncy_IdPrf = prf_Id)" + Environment.NewLine;
            return query;
        }

        /// <summary>
        /// Uses the same placeholder insert for a material id. The id also lands in ncy_IdPrf, and
        /// the NOT EXISTS compares only that column. Any need row holding the same number there,
        /// from any of these three methods, therefore stops the insert.
        /// </summary>
        public static string GetLockRequestForItemWithMatId(int matId)
        {
            string query = string.Empty;
            query = query + "INSERT INTO t_eng_nest_ncy(ncy_IdNst,ncy_PgmID,ncy_IdPrf,ncy_QtyPerNesting,ncy_QtyNeededInNesting,ncy_QtyPerPgm)" + Environment.NewLine;
            query = query + "SELECT NULL,0,mat_Id,0,0,1" + Environment.NewLine;
            query = query + "FROM T_MAT_mat_materiel" + Environment.NewLine;
            query = query + "WHERE mat_Id =" + matId + Environment.NewLine;
            query = query + "AND NOT EXISTS (SELECT ncy_Id FROM t_eng_nest_ncy WITH (READUNCOMMITTED) WHERE ncy_IdPrf = mat_Id)" + Environment.NewLine;
            return query;
        }

        /// <summary>
        /// Applies the same pattern to a treatment id from T_MAT_TRT_TRAITEMENT. It shares
        /// ncy_IdPrf and its duplicate check with the profile and material variants.
        /// </summary>
        public static string GetLockRequestForItemWithTrtId(int trtId)
        {
            string query = string.Empty;
            query = query + "INSERT INTO t_eng_nest_ncy(ncy_IdNst,ncy_PgmID,ncy_IdPrf,ncy_QtyPerNesting,ncy_QtyNeededInNesting,ncy_QtyPerPgm)" + Environment.NewLine;
            query = query + "SELECT NULL,0,trt_Id,0,0,1" + Environment.NewLine;
            query = query + "FROM T_MAT_TRT_TRAITEMENT" + Environment.NewLine;
            query = query + "WHERE trt_Id =" + trtId + Environment.NewLine;
            query = query + "AND NOT EXISTS (SELECT ncy_Id FROM t_eng_nest_ncy WITH (READUNCOMMITTED) WHERE ncy_IdPrf = trt_Id)" + Environment.NewLine;
            return query;
        }

        /// <summary>
        /// selectionne tt les objets dans la table
        /// </summary>
        /// <returns></returns>
        public static Nesting_Table GetAll()
        {
            // Runs SP.Nesting_GetAll with no filter and keeps the returned adapter for Save.
            return new Nesting_Table(ConnexionManager.PlmMain.GetSPAll(SP.Nesting_GetAll, ref _NestingDataAdapter));
        }

        /// <summary>
        /// selectionne un objet par son Id
        /// </summary>
        /// <param name="iIdNesting">l'id de l'objet recherché</param>
        /// <returns></returns>
        public static Nesting_Table GetById(Int32 iIdNesting)
        {
            // Fetches through SP.Nesting_GetById, with the single parameter
            // SP.Param_Nesting_GetById set to iIdNesting, and keeps the adapter for Save.
            return new Nesting_Table(ConnexionManager.PlmMain.GetSPById(SP.Nesting_GetById, SP.Param_Nesting_GetById, iIdNesting, ref _NestingDataAdapter));
        }

        /// <summary>
        /// Selectionne des Nesting par ID.
        /// </summary>
        /// <param name="nesIds"></param>
        /// <returns></returns>
        public static Nesting_Table GetByIds(HashSet<int> nesIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // The as operator yields null for any connection that is not a ConnectionMsSqlBase,
            // which leads to the ArgumentOutOfRangeException below.
            ConnectionMsSqlBase cnx = cnxObject as ConnectionMsSqlBase;
            if (cnx != null)
            {
                return new Nesting_Table(cnx.GetSPByIds(SP.Nesting_GetByIds, SP.Param_Engin_GetByIds, nesIds, ref _NestingDataAdapter));
            }
            throw new ArgumentOutOfRangeException(nameof(cnxObject));
        }


        /// <summary>
        /// Recupere la liste des nesting dont l'id est dans la liste en parametre.
        /// Il peut en avoir une collection.
        /// </summary>
        /// <param name="nestIds"></param>
        /// <returns></returns>
        public static Nesting_Table GetAllNesting(IEnumerable<int> nestIds, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand command = null;
            Nesting_Table ret;

            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable table = null;
            try
            {
                string query = SP.Nesting_GetAll + Environment.NewLine;

                query = query + "where nst_id in (SELECT * FROM @tbl)";

                command = cnxObject.GetCommand(query);

                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@tbl", nestIds);

                _NestingDataAdapter= cnxObject.GetSPTableEtDataAdapter(command, ref table);

                // on retourne le resultat
                ret = new Nesting_Table(table);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, nameof(GetAllNesting));
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Builds the query the same way as GetAllNesting, keyed on the mef ids and always run on
        /// ConnexionManager.PlmMain. Failures are logged and return null rather than throwing.
        /// </summary>
        public static Nesting_Table GetAllNestingByMefIdList(IEnumerable<int> mefIds)
        {
            DbCommand command = null;
            Nesting_Table ret;

            SP_DataTable table = null;
            try
            {
                string query = SP.Nesting_GetAll + Environment.NewLine;

                // The table-valued parameter @tbl is filled with the mef ids below. Rows are kept
                // when nst_Dorrevik is 0, some need remains, and the nesting is either under 365 days
                // old, manually enabled or a user favorite.
                query = query + @"WHERE nst_IdMef in (SELECT * FROM @tbl)
		        AND nst_Dorrevik = 0 
		        AND ((nd.nesStatut not in (40, 100) AND nst_CleTri IS NOT NULL AND LEN(nst_CleTri) > 0) OR (select Max(ncy_QtyNeededInNesting) from t_eng_nest_ncy where ncy_IdNst=nst_ID) > 0) -- seulement s'il y a encore des besoins
		        AND( datediff(day, nst_DteCreation, getdate()) < 365 OR ((nst_ManualEnabled = 1) OR exists (select * from tbl_nst_user_favorites where nesId = nst_ID)))";
                // seulement s'il y a encore des besoins
                // Nesting recent ou bien en manual ou bien favorites(afin de ne pas afficher tout les nestings quand on a pas choisi de type de nest

                command = ConnexionManager.PlmMain.GetCommand(query);

                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@tbl", mefIds);
                // The adapter is stored for Save only when the query succeeds. On failure the
                // field keeps its previous value.
                _NestingDataAdapter= ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);

                // on retourne le resultat
                ret = new Nesting_Table(table);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, nameof(GetAllNestingByMefIdList));
                ret = null;
            }

            return ret;
        }


        /// <summary>
        /// Selectionne les nesting par Programming ID
        /// </summary>
        /// <param name="mefId"></param>
        /// <returns></returns>
        public static Nesting_Table GetByMefId(int mefId)
        {
            return new Nesting_Table(ConnexionManager.PlmMain.GetSPById(SP.Nesting_GetByMefId, SP.Param_Nesting_GetByMefId, mefId, ref _NestingDataAdapter));
        }

        /// <summary>
        /// Temporaire seulement
        /// </summary>
        /// <param name="mefId"></param>
        /// <returns></returns>
        public static Nesting_Table GetByMefIdSansProvisoire(int mefId)
        {
            Nesting_Table ret;
            string query;
            DbCommand command;
            SP_DataTable table = null;

            query = "SELECT TOP 1 ";
            query = query + "     nst_Nam ";
            query = query + "    ,nst_ID ";
            query = query + "    ,nst_Bon ";
            query = query + "    ,nesXidMef";
            query = query + "    ,nst_IdEdpLnk";
            query = query + "    ,isnull(nesQuaIdn,0) as nesQuaIdn";

            query = query + "    ,mef_HOFMatIDn IdMatHof ";
            // In SQL Server, SUBSTRING starting at position 0 returns at most 49 characters,
            // because the requested span begins one place before the first character. MatNesting
            // and MatNestingCol are therefore capped at 49.
            query = query + "    ,substring(dbo.getMatForNesting(nst_IdMatHofLnk, mef_HOFMatIDn, nst_HOFCotLnk, nst_HOFLrgLnk,nst_HOFLngLnk, nst_HOFEpaLnk,nst_HOFPdsLnk)   ,0,50) MatNesting ";
            query = query + "    ,mef_COLMatIDn idMatCol ";
            query = query + "    ,substring(dbo.getMatForNesting(nst_IdMatColLnk, mef_COLMatIDn, nst_COLCotLnk, nst_COLLrgLnk,nst_COLLngLnk, nst_COLEpaLnk,nst_COLPdsLnk),0,50) MatNestingCol ";
            query = query + "    ,nst_QteNecessaireSurTolerance ";
            query = query + "    ,mef_wkpID ";

            // NumBonwithMef uses the session name when the session date is set and the name is
            // non-empty; otherwise it uses mefbrolNam. For session "S1" and nst_Bon 12 it gives
            // "S1.12". LTRIM removes the padding that STR puts in front of the number.
            query = query + "    ,    case when mef_Session_Dte IS not null and mef_Session_Nam IS not null and LEN(mef_Session_Nam)>0 ";
            query = query + "    	then mef_Session_Nam + '.' + LTRIM(STR(nst_Bon)) ";
            query = query + "    	else mefbrolNam + '.' + LTRIM(STR(nst_Bon)) end as NumBonwithMef ";
            query = query + "    ,mefbrolNam ";
            query = query + " FROM t_eng_nest_nst ";

            query = query + "INNER JOIN t_eng_mef_mef as a WITH (READUNCOMMITTED) ON (nst_IdMef = a.mef_id) ";
            query = query + "LEFT JOIN VM_MES_NestingLevelStatus as NestingLevelStatus WITH (READUNCOMMITTED) ON (NestingLevelStatus.nestingId = nst_ID) ";

            query = query + "WHERE nst_IdMef =@mefId ";
            // The first EXISTS needs a detail row of object type 14 in the same nesting, with a
            // status other than 40 or 100, whose mef session name equals nst_nam. That row must
            // join to another detail row of the same nesting, of object type 10, whose mef was
            // created during the last 30 days and before now.
            query += @" and (exists (select * from  t_eng_nstdet_nestdet BinPart
	inner join t_eng_nstdet_nestdet as PartNest on BinPart.nesId = PartNest.nesId and BinPart.objTypId=14
	inner join t_eng_mef_mef MefBin on(BinPart.objId = MefBin.mef_id) 
	inner join t_eng_mef_mef as MefPart on(PartNest.objId = MefPart.mef_id) 
	inner join T_PGM_pgm_programme on (PartNest.objTypId = 10 and PartNest.objId = pgm_id)
	where nst_id = BinPart.nesId and BinPart.nesStatut not in (40, 100) and  MefBin.mef_sessionname = nst_nam and mefbrolnam = MefPart.mef_sessionname
	and MefPart.mef_DteCreation >= Dateadd(day, - 30, GETDATE())
    AND MefPart.mef_DteCreation < GetDate()))"+Environment.NewLine;

            // The second EXISTS also requires some detail row of the nesting, with a status other
            // than 40 or 100, whose mef_DteCreation lies in the same 30-day window.
            query += "  and exists(select mef_DteCreation from t_eng_nstdet_nestdet as BinDetail WITH (READUNCOMMITTED) WHERE BinDetail.nesId = nst_ID AND BinDetail.nesStatut NOT IN (40, 100) ";
            query += "     AND BinDetail.mef_DteCreation >= Dateadd(day, -30, GETDATE()) AND BinDetail.mef_DteCreation < GetDate())"; 

            query += " order by mef_DteCreation desc";

            command = ConnexionManager.PlmMain.GetCommand(query);

            // The mef id goes in as a typed parameter here, whereas GetQueryByMefIdSansProvisoire
            // writes it into the text.
            ConnexionManager.PlmMain.AddParameter(command, "@mefId", DbType.Int32, mefId);

            _NestingDataAdapter=  ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);

            // on retourne le resultat

            ret = new Nesting_Table(table);

            return ret;
        }

        /// <summary>
        /// Temporaire seulement
        /// </summary>
        /// <param name="mefId"></param>
        /// <returns></returns>
        public static string GetQueryByMefIdSansProvisoire(int mefId)
        {
            string query = "" + Environment.NewLine;
            query += "SELECT TOP 1" + Environment.NewLine;
            query += "     nst_Nam" + Environment.NewLine;
            query += "    ,nst_ID" + Environment.NewLine;
            query += "    ,nst_Bon" + Environment.NewLine;
            query += "    ,nesXidMef" + Environment.NewLine;
            query += "    ,nst_IdEdpLnk" + Environment.NewLine;
            query += "    ,isnull(nesQuaIdn,0) as nesQuaIdn" + Environment.NewLine;

            query += "    ,mef_HOFMatIDn IdMatHof" + Environment.NewLine;
            query += "    ,substring(dbo.getMatForNesting(nst_IdMatHofLnk, mef_HOFMatIDn, nst_HOFCotLnk, nst_HOFLrgLnk,nst_HOFLngLnk, nst_HOFEpaLnk,nst_HOFPdsLnk),     0,     50) MatNesting" + Environment.NewLine;
            query += "    ,mef_COLMatIDn idMatCol" + Environment.NewLine;
            query += "    ,substring(dbo.getMatForNesting(nst_IdMatColLnk, mef_COLMatIDn, nst_COLCotLnk, nst_COLLrgLnk,nst_COLLngLnk, nst_COLEpaLnk,nst_COLPdsLnk),0,     50) MatNestingCol" + Environment.NewLine;
            query += "    ,nst_QteNecessaireSurTolerance" + Environment.NewLine;
            query += "    ,mef_wkpID" + Environment.NewLine;

            query += "    ,case when mef_Session_Dte IS not null and mef_Session_Nam IS not null and LEN(mef_Session_Nam)>0" + Environment.NewLine;
            query += "     then mef_Session_Nam + '.' + LTRIM(STR(nst_Bon)) else mefbrolNam + '.' + LTRIM(STR(nst_Bon)) end as NumBonwithMef" + Environment.NewLine;
            query += "    ,mefbrolNam" + Environment.NewLine;
            query += " FROM t_eng_nest_nst" + Environment.NewLine;

            query += "INNER JOIN t_eng_mef_mef as a WITH (READUNCOMMITTED) ON (nst_IdMef = a.mef_id)" + Environment.NewLine;
            query += "LEFT JOIN VM_MES_NestingLevelStatus as NestingLevelStatus WITH (READUNCOMMITTED) ON (NestingLevelStatus.nestingId = nst_ID)" + Environment.NewLine;

            query += "WHERE nst_IdMef =" + mefId + Environment.NewLine;
            query += @" and (exists (select * from  t_eng_nstdet_nestdet BinPart
	inner join t_eng_nstdet_nestdet as PartNest on BinPart.nesId = PartNest.nesId and BinPart.objTypId = 14
	inner join t_eng_mef_mef MefBin on(BinPart.objId = MefBin.mef_id) 
	inner join t_eng_mef_mef as MefPart on(PartNest.objId = MefPart.mef_id) 
	inner join T_PGM_pgm_programme on (PartNest.objTypId = 10 and PartNest.objId = pgm_id)
	where nst_id = BinPart.nesId and BinPart.nesStatut not in (40, 100) and  MefBin.mef_sessionname = nst_nam and mefbrolnam = MefPart.mef_sessionname
	and MefPart.mef_DteCreation >= DATEADD(day,-30,GETDATE()) AND MefPart.mef_DteCreation < GetDate()))" + Environment.NewLine;

            query += " order by mef_DteCreation desc" + Environment.NewLine;

            return query;
        }

        /// <summary>
        /// Temporaire seulement
        /// </summary>
        /// <param name="mefIds"></param>
        /// <returns></returns>
        public static Nesting_Table GetByMefIdsSansProvisoire(int[] mefIds, bool onlyPlateNesting = false)
        {
            Nesting_Table ret;
            string query;

            DbCommand command;

            SP_DataTable table = null;

            query = "SELECT nst_Nam ";
            query = query + "    ,nst_ID ";
            query = query + "    ,nst_Bon ";
            query = query + "    ,nesXidMef ";
            query = query + "    ,nst_IdEdpLnk ";
            query = query + "    ,isnull(nesQuaIdn,0) as nesQuaIdn ";

            query = query + "    ,mef_HOFMatIDn IdMatHof ";
            query = query + "    ,substring(dbo.getMatForNesting(nst_IdMatHofLnk, mef_HOFMatIDn, nst_HOFCotLnk, nst_HOFLrgLnk,nst_HOFLngLnk, nst_HOFEpaLnk,nst_HOFPdsLnk),     0,     50) MatNesting ";
            query = query + "    ,mef_COLMatIDn idMatCol ";
            query = query + "    ,substring(dbo.getMatForNesting(nst_IdMatColLnk, mef_COLMatIDn, nst_COLCotLnk, nst_COLLrgLnk,nst_COLLngLnk, nst_COLEpaLnk,nst_COLPdsLnk),0,     50) MatNestingCol ";
            query = query + "    ,nst_QteNecessaireSurTolerance ";
            query = query + "    ,mef_wkpID ";
            query = query + "    ,case when mef_Session_Dte IS not null and mef_Session_Nam IS not null and LEN(mef_Session_Nam)>0 ";
            query = query + "     then mef_Session_Nam + '.' + LTRIM(STR(nst_Bon)) else mefbrolNam + '.' + LTRIM(STR(nst_Bon)) end as NumBonwithMef ";
            query = query + "    ,mefbrolNam ";
            query = query + " FROM t_eng_nest_nst ";
            query = query + "INNER JOIN t_eng_mef_mef as a WITH (READUNCOMMITTED) ON (nst_IdMef = a.mef_id) ";
            query = query + "LEFT JOIN VM_MES_NestingLevelStatus as NestingLevelStatus WITH (READUNCOMMITTED) ON (NestingLevelStatus.nestingId = nst_ID) ";


            // The two filters are alternatives. With onlyPlateNesting only nesTyp 2 is required
            // and nst_Dorrevik is not checked; otherwise only nst_Dorrevik 0 is required.
            if (onlyPlateNesting)
            {
                query = query + "WHERE nesTyp = " + 2;
            }
            else
            {
                query = query + "WHERE nst_Dorrevik = " + 0;
            }

            // The ids are joined into an IN list, so {3, 8} gives " AND nst_IdMef in (3,8)". An
            // empty array gives "in ()", which SQL Server rejects, so at least one id is needed.
            query = query + string.Format(" AND nst_IdMef in ({0})", string.Join(",", mefIds)) + Environment.NewLine;

            command = ConnexionManager.PlmMain.GetCommand(query);

            _NestingDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);

            ret = new Nesting_Table(table);
            return ret;
        }

        /// <summary>
        /// A one-element list goes to the int overload, which returns only the newest nesting under
        /// the two 30-day EXISTS tests. Two or more ids take the path below, with the need and
        /// 365-day filters, and every match is returned. Adding a second id can thus change which
        /// nestings the first id yields. A null list throws on Count.
        /// </summary>
        public static Nesting_Table GetByMefIdSansProvisoire(List<int> bradavanMef)
        {
            Nesting_Table ret;
            string query;

            DbCommand command;
            int i;
            SP_DataTable table = null;

            if (bradavanMef.Count == 1) return GetByMefIdSansProvisoire(bradavanMef[0]);

            query = "SELECT nst_Nam ";
            query = query + "    ,nst_ID ";
            query = query + "    ,nst_Bon ";
            query = query + "    ,nesXidMef ";
            query = query + "    ,nst_IdEdpLnk ";
            query = query + "    ,isnull(nesQuaIdn,0) as nesQuaIdn ";

            query = query + "    ,mef_HOFMatIDn IdMatHof ";
            query = query + "    ,substring(dbo.getMatForNesting(nst_IdMatHofLnk, mef_HOFMatIDn, nst_HOFCotLnk, nst_HOFLrgLnk,nst_HOFLngLnk, nst_HOFEpaLnk,nst_HOFPdsLnk),     0,     50) MatNesting ";
            query = query + "    ,mef_COLMatIDn idMatCol ";
            query = query + "    ,substring(dbo.getMatForNesting(nst_IdMatColLnk, mef_COLMatIDn, nst_COLCotLnk, nst_COLLrgLnk,nst_COLLngLnk, nst_COLEpaLnk,nst_COLPdsLnk),0,     50) MatNestingCol ";
            query = query + "    ,nst_QteNecessaireSurTolerance ";
            query = query + "    ,mef_wkpID ";
            query = query + "    ,    case when mef_Session_Dte IS not null and mef_Session_Nam IS not null and LEN(mef_Session_Nam)>0 ";
            query = query + "    	then mef_Session_Nam + '.' + LTRIM(STR(nst_Bon)) ";
            query = query + "    	else mefbrolNam + '.' + LTRIM(STR(nst_Bon)) end as NumBonwithMef ";
            query = query + "    ,mefbrolNam ";
            query = query + " FROM t_eng_nest_nst ";

            query = query + "INNER JOIN t_eng_mef_mef as a WITH (READUNCOMMITTED) ON (nst_IdMef = a.mef_id) ";
            query = query + "LEFT JOIN VM_MES_NestingLevelStatus as NestingLevelStatus WITH (READUNCOMMITTED) ON (NestingLevelStatus.nestingId = nst_ID) ";

            query = query + "WHERE ( ";

            // Builds an OR chain: [4, 9] gives "nst_IdMef = 4 or nst_IdMef = 9" inside the
            // parentheses. An empty list leaves the parentheses empty, which SQL Server rejects.
            for (i = 0; i < bradavanMef.Count; i++)
            {
                if (i == 0)
                {
                    query = query + "nst_IdMef = " + bradavanMef[0];
                }
                else
                {
                    query = query + " or nst_IdMef = " + bradavanMef[i];
                }

            }
            // Keeps nestings with nst_dorrevik 0 that either have a detail status other than 40 or
            // 100 with a non-empty sort key, or have a need row asking for a quantity above zero.
            query = query + ") And nst_dorrevik = 0 ";
            query = query + "and((nd.nesStatut not in (40, 100) and nst_CleTri IS not NULL and LEN(nst_CleTri)>0) ";
            query = query + "or(select Max(ncy_QtyNeededInNesting) from t_eng_nest_ncy where ncy_IdNst=nst_ID) > 0 ";
            query = query + ")--seulement s'il y a encore des besoins" + Environment.NewLine;

            // Further limits the result to nestings created fewer than 365 days ago, unless they
            // are manually enabled or listed in a user's favorites.
            query = query + "and(datediff(day, nst_DteCreation, getdate()) < 365 OR((nst_ManualEnabled = 1) OR ";
            query = query + "exists (select * from tbl_nst_user_favorites where nesId = nst_ID)))--Nesting recent ou bien en manual ou bien favorites(afin de ne pas afficher tout les nestings quand on a pas choisi de type de nest" + Environment.NewLine;

            query += " order by mef_DteCreation desc";

            command = ConnexionManager.PlmMain.GetCommand(query);


            _NestingDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);

            // on retourne le resultat

            ret = new Nesting_Table(table);

            return ret;
        }

        /// <summary>
        /// Selectionne les nesting par id 
        /// </summary>
        /// <param name="bradavanNesId"></param>
        /// <returns></returns>
        public static Nesting_Table GetByNesId(List<int> bradavanNesId)
        {
            Nesting_Table ret;
            string query;
            DbCommand command;

            SP_DataTable table = null;

            query = "SELECT *  ";
            query = query + " FROM t_eng_nest_nst ";

            query=query+" left join  t_eng_nstdet_nestdet  nd  WITH(READUNCOMMITTED) on nd.nesID=nst.nst_ID";
            query = query+" WHERE nst_ID in (SELECT * FROM @tbl) ";
            command = ConnexionManager.PlmMain.GetCommand(query);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@tbl", bradavanNesId);
            _NestingDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);
            // on retourne le resultat
            ret = new Nesting_Table(table);
            return ret;
        }

        /// <summary>
        /// Selectionne les nesting par Company ID
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static Nesting_Table GetByCpyIdSansProvisoire(int cpyId)
        {

            Nesting_Table ret;
            string query;

            DbCommand command;

            SP_DataTable table = null;

            query = "SELECT nst_Nam ";
            query = query + "    ,nst_ID ";
            query = query + "    ,nst_Bon ";
            query = query + "    ,nesXidMef ";
            query = query + "    ,nst_IdEdpLnk ";
            query = query + "    ,isnull(nesQuaIdn,0) as nesQuaIdn ";

            query = query + "    ,mef_HOFMatIDn IdMatHof ";
            query = query + "    ,substring(dbo.getMatForNesting(nst_IdMatHofLnk, mef_HOFMatIDn, nst_HOFCotLnk, nst_HOFLrgLnk,nst_HOFLngLnk, nst_HOFEpaLnk,nst_HOFPdsLnk),     0,     50) MatNesting ";
            query = query + "    ,mef_COLMatIDn idMatCol ";
            query = query + "    ,substring(dbo.getMatForNesting(nst_IdMatColLnk, mef_COLMatIDn, nst_COLCotLnk, nst_COLLrgLnk,nst_COLLngLnk, nst_COLEpaLnk,nst_COLPdsLnk),0,     50) MatNestingCol ";
            query = query + "    ,nst_QteNecessaireSurTolerance ";
            query = query + "    ,mef_wkpID ";
            query = query + "    ,    case when mef_Session_Dte IS not null and mef_Session_Nam IS not null and LEN(mef_Session_Nam)>0 ";
            query = query + "     then mef_Session_Nam + '.' + LTRIM(STR(nst_Bon)) else mefbrolNam + '.' + LTRIM(STR(nst_Bon)) end as NumBonwithMef ";
            query = query + "    ,mefbrolNam ";
            query = query + " FROM t_eng_nest_nst ";

            query = query + "INNER JOIN t_eng_mef_mef as a WITH (READUNCOMMITTED) ON (nst_IdMef = a.mef_id) ";
            query = query + "LEFT JOIN VM_MES_NestingLevelStatus as NestingLevelStatus WITH (READUNCOMMITTED) ON (NestingLevelStatus.nestingId = nst_ID) ";

            query = query + "WHERE a.mef_comID =@cpyId ";
            query = query + "and (nd.nesStatut not in (40, 100) AND nst_CleTri IS NOT NULL AND LEN(nst_CleTri) > 0) -- seulement s'il y a encore des besoins"+Environment.NewLine;
            query = query + "and datediff(day, nst_DteCreation, getdate()) < 365 -- Nesting recent" + Environment.NewLine;
            query = query + "and nst_Dorrevik = " + 0;


            command = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(command, "@cpyId", DbType.Int32, cpyId);

            _NestingDataAdapter= ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);

            // Setting nst_ID as the primary key enables lookups by id on the table. It throws if
            // the result holds the same nst_ID twice, so the query must return one row per
            // nesting.
            table.PrimaryKey = new DataColumn[] { table.Columns[Nesting_Fields.nst_ID] };

            // on retourne le resultat

            ret = new Nesting_Table(table);

            return ret;
        }

        /// <summary>
        /// Selectionne les nesting par Company ID
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static Nesting_Table GetByCpyId(int cpyId, bool sansProvisoire = false)
        {
            DbCommand command;
            SP_DataTable table = null;
            string query = "SELECT nst_Nam,  nst_ID,  nst_Bon,  nesXidMef,  nst_IdEdpLnk,  nd.nesStatut, nd.nesRefDorrevikPlg, " +
                " isnull(nesQuaIdn, 0) as nesQuaIdn," + Environment.NewLine;

            query += "    mef_HOFMatIDn IdMatHof" + Environment.NewLine;
            query += "    ,substring(dbo.getMatForNesting(nst_IdMatHofLnk, mef_HOFMatIDn, nst_HOFCotLnk, nst_HOFLrgLnk,nst_HOFLngLnk, nst_HOFEpaLnk,nst_HOFPdsLnk), 0, 50) MatNesting" + Environment.NewLine;
            query += "    ,mef_COLMatIDn idMatCol" + Environment.NewLine;
            query += "    ,substring(dbo.getMatForNesting(nst_IdMatColLnk, mef_COLMatIDn, nst_COLCotLnk, nst_COLLrgLnk,nst_COLLngLnk, nst_COLEpaLnk,nst_COLPdsLnk),0, 50) MatNestingCol" + Environment.NewLine;
            query += "    ,nst_QteNecessaireSurTolerance" + Environment.NewLine;
            query += "    ,mef_wkpID" + Environment.NewLine;

            query += "    ,    case when mef_Session_Dte IS not null and mef_Session_Nam IS not null and LEN(mef_Session_Nam)>0" + Environment.NewLine;
            query += "     then mef_Session_Nam + '.' + LTRIM(STR(nst_Bon)) else mefbrolNam + '.' + LTRIM(STR(nst_Bon)) end as NumBonwithMef" + Environment.NewLine;
            query += "    ,mefbrolNam" + Environment.NewLine;
            query += " FROM t_eng_nest_nst" + Environment.NewLine;
            query += "INNER JOIN t_eng_mef_mef as a WITH (READUNCOMMITTED) ON (nst_IdMef = a.mef_id)" + Environment.NewLine;

            query += "WHERE a.mef_comID =@cpyId" + Environment.NewLine;

            query += @"and (nd.nesStatut not in (40, 100) and nst_CleTri IS NOT NULL and LEN(nst_CleTri)>0) --seulement s'il y a encore des besoins
                      and(datediff(day, nst_DteCreation, getdate()) < 365 OR((nst_ManualEnabled = 1) OR exists
                            (select * from tbl_nst_user_favorites where nesId = nst_ID)))--Nesting recent ou bien en manual ou bien favorites(afin de ne pas afficher tout les nestings quand on a pas choisi de type de nest" + Environment.NewLine;
            // With sansProvisoire, the query also drops nestings whose sort key contains the text
            // "exists(0"; otherwise they stay.
            if (sansProvisoire)
            {
                query += @"	and nest_CleTri not like '%exists(0%'" + Environment.NewLine;
            }

            command = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(command, "@cpyId", DbType.Int32, cpyId);

            _NestingDataAdapter= ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);

            // on retourne le resultat
            return new Nesting_Table(table);

        }

        /// <summary>
        /// Selectionne les nesting par type de nesting.
        /// </summary>
        /// <param name="nestingType">ValvoNia.Base.Enums.NestingType</param>
        /// <returns></returns>
        /// 
        public static Nesting_Table GetByNesTyp(NestingType nestingType)
        {
            Nesting_Table ret;
            string query;
            DbCommand command;

            SP_DataTable table = null;

            query = "SELECT * ";
            query = query + " FROM t_eng_nest_nst ";

            query = query + "left join t_eng_nstdet_nestdet nd WITH (READUNCOMMITTED) ON (nst_ID=nd.nesID) ";
            query = query + "WHERE  nesTyp =@nesTyp ";
            // SQL evaluates AND before OR. This condition therefore reads as (a status other than
            // 40 or 100 and a non-empty sort key) or (a need above zero), and the outer AND then
            // combines it with the 365-day creation window.
            query = query + "and((nd.nesStatut not in (40, 100) and nst_CleTri IS not NULL and LEN(nst_CleTri)>0 ";
            query = query + "or (select Max(ncy_QtyNeededInNesting) from t_eng_nest_ncy  WITH (READUNCOMMITTED) where ncy_IdNst=nst_ID) > 0 ";
            query = query + ")";// seulement s'il y a encore des besoins
            query= query+"and datediff(day, nst_DteCreation, getdate()) < 365)-- Nesting recent";



            command = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(command, "@nesTyp", DbType.Int32, (int)nestingType);

            _NestingDataAdapter= ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);

            // on retourne le resultat

            ret = new Nesting_Table(table);

            return ret;
        }

        /// <summary>
        /// Selectionne les nesting par Company ID
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="prefixNesBonByMefNam">Get complete nestingname if true, else it defaults to nesting name in nstdet</param>		
        /// <returns></returns>
        public static Nesting_Table GetByCpyIdForDbSearchTextBox(int cpyId, bool prefixNesBonByMefNam = false)
        {
            Nesting_Table ret;

            DbCommand command;

            SP_DataTable table = null;

            string query = QueryGetByCpyIdForDbSearchTextBox(cpyId,prefixNesBonByMefNam);
            command = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(command, "@cpyId", DbType.Int32, cpyId);

  ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);

            // on retourne le resultat
            ret = new Nesting_Table(table);

            return ret;
        }

        /// <summary>
        /// Selectionne les nesting par atelier et numéro de bon
        /// </summary>
        /// <param name="wsId"></param>
        /// <param name="nesBon"></param>
        /// <returns></returns>
        /// 
        public static Nesting_Table GetByWsIdAndNesBon(int wsId, int nesBon)
        {
            Nesting_Table ret;
            string query;
            DbCommand command;

            SP_DataTable table = null;


            query = "SELECT nst_Nam ";
            query = query + " ,nst_ID ";
            query = query + " ,nst_Bon ";
            query = query + "    ,nesXidMef ";
            query = query + "    ,nst_IdEdpLnk ";
            query = query + "    ,isnull(nesQuaIdn,0) as nesQuaIdn ";

            query = query + "    ,mef_HOFMatIDn IdMatHof ";
            query = query + "    ,substring(dbo.getMatForNesting(nst_IdMatHofLnk, mef_HOFMatIDn, nst_HOFCotLnk, nst_HOFLrgLnk,nst_HOFLngLnk, nst_HOFEpaLnk,nst_HOFPdsLnk),     0,     50) MatNesting ";
            query = query + "    ,mef_COLMatIDn idMatCol ";
            query = query + "    ,substring(dbo.getMatForNesting(nst_IdMatColLnk, mef_COLMatIDn, nst_COLCotLnk, nst_COLLrgLnk,nst_COLLngLnk, nst_COLEpaLnk,nst_COLPdsLnk),0,     50) MatNestingCol ";
            query = query + "    ,nst_QteNecessaireSurTolerance ";
            query = query + "    ,mef_wkpID ";
            query = query + "    ,    case when mef_Session_Dte IS not null and mef_Session_Nam IS not null and LEN(mef_Session_Nam)>0 ";
            query = query + "     then mef_Session_Nam + '.' + LTRIM(STR(nst_Bon)) else mefbrolNam + '.' + LTRIM(STR(nst_Bon)) end as NumBonwithMef ";
            query = query + "    ,mefbrolNam ";
            query = query + " FROM t_eng_nest_nst ";

            query = query + "INNER JOIN t_eng_mef_mef as a WITH (READUNCOMMITTED) ON (nst_IdMef = a.mef_id) ";
            query = query + "LEFT JOIN VM_MES_NestingLevelStatus as NestingLevelStatus WITH (READUNCOMMITTED) ON (NestingLevelStatus.nestingId = nst_ID) ";

            query = query + "WHERE  a.mef_wkpID =@wsId ";
            query = query + "and nst_bon =@nesBon ";
            query = query + " order by mef_DteCreation desc";

            command = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(command, "@wsId", DbType.Int32, wsId);
            ConnexionManager.PlmMain.AddParameter(command, "@nesBon", DbType.Int32, nesBon);

            _NestingDataAdapter= ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);

            // on retourne le resultat

            ret = new Nesting_Table(table);

            return ret;
        }

        /// <summary>
        /// Selectionne les nesting par numéro de bon
        /// </summary>
        /// <param name="nesBon"></param>
        /// <returns></returns>
        public static Nesting_Table GetByNesBon(int nesBon)
        {
            string query = "SELECT *, nst.nst_Bon as Bon FROM t_eng_nest_nst nst inner join t_eng_mef_mef m on nst.nst_IdMef = m.mef_id WHERE nst.nst_Bon =@NesBon order by m.mef_DteCreation desc";

            return new Nesting_Table(ConnexionManager.PlmMain.GetSP(ref
                _NestingDataAdapter, query, "@NesBon", nesBon));
        }

        /// <summary>
        /// Recupere les nestings non statiques en fonction du cpyId et du mefId.
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="mefId"></param>
        /// <param name="projectStatusFilter"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static Nesting_Table GetNestings(int cpyId, int mefId, ProjectStatusFilter projectStatusFilter = ProjectStatusFilter.None, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable table = null;
            string projectStatusFilterStr = null;
            // Any filter other than 0 is turned into drawing statuses. If that list converts to
            // the values 10 and 20, the text " AND t_eng_nstdet_nestdet.nesStatut IN (10,20)" is
            // added. An empty or null list adds nothing. Because += on a null string starts from
            // empty, an unset filter string adds nothing to the query either.
            if (projectStatusFilter != 0)
            {
                List<DrawingStatus> drawingStatus = projectStatusFilter.ToDrawingStatusList();
                if (drawingStatus != null && drawingStatus.Count > 0)
                {
                    projectStatusFilterStr += @" AND t_eng_nstdet_nestdet.nesStatut IN (" + string.Join(",", drawingStatus.Select(ds=>(int)ds)) + ")";
                }
            }

            string query = @"SELECT t_eng_nstdet_nestdet.*,t_eng_nest_nst.*, CONVERT(VARCHAR, t_eng_nest_nst.nst_Bon) AS nst_Bon
                    ,t_sec_edp_edp.edp_refpgm + '/' + ( t_sec_edp_edp.edp_ver + '-' + t_sec_edp_edp.edp_nompgm) AS NumBon
                FROM t_eng_nstdet_nestdet WITH (READUNCOMMITTED)
                INNER JOIN t_eng_nest_nst WITH (READUNCOMMITTED) ON nst_ID = nesID
                LEFT JOIN t_sec_edp_edp with (READUNCOMMITTED)ON t_sec_edp_edp.edp_ID = t_eng_nstdet_nestdet.nesIdEdpLnk
                WHERE nst_IdMef = @mefId AND t_eng_nest_nst.nst_CpyID = @cpyId" + projectStatusFilterStr + " ORDER BY nesName";

            // Both ids go in as int parameters on the chosen connection, so no cast to
            // ConnectionMsSqlBase is needed here.
            DbCommand command = cnxObject.GetCommand(query);
            cnxObject.AddIntParameter(command, "@cpyId", cpyId);
            cnxObject.AddIntParameter(command, "@mefId", mefId);

            _NestingDataAdapter = cnxObject.GetSPTableEtDataAdapter(command, ref table);

            return new Nesting_Table(table);
        }

        /// <summary>
        /// Recupere les nestings(particular nstdet fields)  à partir de id.
        /// </summary>
        /// <param name="ids"></param>
        /// 
        /// <returns></returns>
        public static Nesting_Table GetByIds(IEnumerable<int> ids)
        {
            Nesting_Table ret;

            string query = "SELECT nesId,nesArchived,nesStatut,nesPlgStaID,t_eng_nest_nst.*" + Environment.NewLine;
            query = query + "FROM t_eng_nstdet_nestdet WITH (READUNCOMMITTED)" + Environment.NewLine;
            query = query + "INNER JOIN t_eng_nest_nst WITH (READUNCOMMITTED) ON nst_ID = nesID" + Environment.NewLine;
            query = query + "WHERE nesID in (SELECT * from @tbl)";

            var command = ConnexionManager.PlmMain.GetCommand(query);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@tbl", ids);


            SP_DataTable table = null;
            _NestingDataAdapter= ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);

            // on retourne le resultat
            ret = new Nesting_Table(table);

            return ret;
        }

        /// <summary>
        /// Builds one statement for the tree view of a mef's nestings. A common table expression
        /// counts control-weld inspection requests per object, and the main select reads
        /// VOT_NestingWithLevel and joins those counts by nesting id. The mef id and the filter id
        /// are written into the text as numbers.
        /// </summary>
        public static DataTable GetNestingForTreeView(int mefId, int filterId, int filterType)
        {
            SP_DataTable table = null;
            string query = "" + Environment.NewLine;
            // For each inspection-session object, computes the highest ncrSta, how many requests
            // have ncrSta 2, and the total count. Only tasks with notStaId 3 and notObjIdn 3 or 4,
            // from sessions of this mef, take part.
            query = query + "with CtrlWeldTable(prfId, ncrSta, numberOfCtrlWeldRequestsDone, numberOfCtrlWeldRequestsTotal)" + Environment.NewLine;
            query = query + "as( -- Count control weld request by ObjId, prfId needed for join in group of profiles" + Environment.NewLine;
            query = query + "select" + Environment.NewLine;
            query = query + "objId, MAX(ncrSta), Sum(case when ncrSta = 2 then 1 else 0 end), Count(*)" + Environment.NewLine;
            query = query + "from t_inspection_sessions inspsess WITH (READUNCOMMITTED)" + Environment.NewLine;
            query = query + "inner join t_inspection_tasks inspTask WITH (READUNCOMMITTED) on inspTask.notStaId = 3 and inspTask.notObjIdn in(3, 4) and inspsess.ssnEsgIdn = inspTask.notEsgIdn" + Environment.NewLine;
            query = query + "where inspsess.numMef = " + mefId + Environment.NewLine;

            // A filter applies only when filterId is above zero and filterType is at least 0. Type
            // 0 filters on the session object, 1 on the task profile, and 2 and 3 on a group or
            // subgroup through tbl_nst_grp_detail and the need rows. Any filterType above 3 adds
            // nothing.
            if (filterId > 0 && filterType > -1)
            {

                if (filterType == 0)
                {
                    query += "and inspsess.objId = " + filterId + Environment.NewLine;
                }
                else if (filterType == 1)
                {
                    query += "and inspTask.notPrfIdn = " + filterId + Environment.NewLine;

                }
                else if (filterType == 2)
                {
                    query += "and EXISTS(select TOP 1 detailId  from tbl_nst_grp_detail INNER JOIN t_eng_nest_ncy ON(ncy_Id = detailNcyLnk) where (ncy_IdPrf = inspsess.objId or ncy_IdPrf = inspTask.notPrfIdn) and detailgrpLnk = " + filterId + Environment.NewLine;
                }
                else if (filterType == 3)
                {
                    query += "and EXISTS(select TOP 1 detailId from tbl_nst_grp_detail INNER JOIN t_eng_nest_ncy ON(ncy_Id = detailNcyLnk) where (ncy_IdPrf = inspsess.objId or ncy_IdPrf = inspTask.notPrfIdn) and subgrpLnk = " + filterId + Environment.NewLine;
                }
            }

            query = query + @"	group by objId
                        )
                        select" + Environment.NewLine;
            // All elements used to compute if we can show the mean on a nesting without pile check
            query = query + @"	case when nestingLevelStatus.displayNestBinStatus = 1 and nestingLevelStatus.nestingId != CtrlBinWeldTable.objId and nestingLevelStatus.registeringPile = 0 and CtrlBinWeldTable.ncrSta != 2 then 
	CtrlBinWeldTable.numberOfCtrlWeldRequestsDone
			else CtrlWeldTable.numberOfCtrlWeldRequestsDone end as numberOfCtrlWeldRequestsDone
	, case when nestingLevelStatus.displayNestBinStatus = 1 and nestingLevelStatus.nestingId != CtrlBinWeldTable.objId and nestingLevelStatus.registeringPile = 0 and CtrlBinWeldTable.ncrSta != 2 then 
	CtrlBinWeldTable.numberOfCtrlWeldRequestsTotal 
	else CtrlWeldTable.numberOfCtrlWeldRequestsTotal end as numberOfCtrlWeldRequestsTotal
	, CtrlBinWeldTable.numberOfCtrlWeldRequestsDone as numberOfCtrlWeldBIN_REQUESTSDone
	, CtrlBinWeldTable.numberOfCtrlWeldRequestsTotal as numberOfCtrlWeldBIN_REQUESTSTotal
	, CtrlWeldTable.numberOfCtrlWeldRequestsDone as numberOfCtrlWeldPART_REQUESTSDone
	, CtrlWeldTable.numberOfCtrlWeldRequestsTotal as numberOfCtrlWeldPART_REQUESTSTotal
	, Convert(bit, case when CtrlBinWeldTable.numberOfCtrlWeldRequestsDone > 0 then ~ (CtrlBinWeldTable.ncrSta / 2) else ~ (CtrlWeldTable.ncrSta / 2) end) as nestingLineH
	, CtrlBinWeldTable.ncrSta as nestingLineHolder
	, n.nesrev" + Environment.NewLine;
            query = query + "   ,n.nesRef" + Environment.NewLine;
            query = query + "   ,n.nesStockName" + Environment.NewLine;
            query = query + "   ,n.nesName" + Environment.NewLine;
            query = query + "   ,n.nesNbPrice" + Environment.NewLine;
            query = query + "   ,n.nesNbrePie" + Environment.NewLine;
            query = query + "   ,n.nesStatut" + Environment.NewLine;
            query = query + "   ,n.nesuti" + Environment.NewLine;
            query = query + "   ,n.nesMatIdn" + Environment.NewLine;
            query = query + "   ,n.nesEpaisseur" + Environment.NewLine;
            query = query + "   ,n.nesNoLot" + Environment.NewLine;
            query = query + "   ,n.nesSerLot" + Environment.NewLine;
            query = query + "   ,n.nesLastDelivery" + Environment.NewLine;
            query = query + "   ,n.nesArchived" + Environment.NewLine;
            query = query + "   ,n.nesRefDorrevikPlg" + Environment.NewLine;
            query = query + "   ,n.nesNst_IdLnk" + Environment.NewLine;
            query = query + "   ,n.nesIdnBon" + Environment.NewLine;
            query = query + "   ,n.nstdet_CreationDte" + Environment.NewLine;
            query = query + "   ,n.nstdet_NextDate" + Environment.NewLine;
            query = query + "   ,n.nstdet_DateLastLiberation" + Environment.NewLine;
            query = query + "   ,n.nstdet_WorkType" + Environment.NewLine;
            query = query + "   ,n.nestdetAdviserLevel" + Environment.NewLine;
            query = query + "   ,n.nestdetAdviserWarning" + Environment.NewLine;
            query = query + "   ,n.nsbRegistered" + Environment.NewLine;
            query = query + " FROM [dbo].[VOT_NestingWithLevel] as n" + Environment.NewLine;
            query = query + " left join CtrlBinWeldTable as CtrlBinWeldTable on CtrlBinWeldTable.objId = n.nesId" + Environment.NewLine;
            query = query + " left join CtrlWeldTable as CtrlWeldTable on CtrlWeldTable.objId = n.nesId" + Environment.NewLine;
            query = query + " left join VM_MES_NestingLevelStatus as nestingLevelStatus WITH (READUNCOMMITTED) on n.nesID = nestingLevelStatus.nestingId" + Environment.NewLine;
            // Lists only non-archived nestings of this mef with nesIdnBon 0, a non-empty sort key
            // and nesstatusfabjob below 2.
            query = query + "  where nesArchived = 0  and nesIdnBon=0" + Environment.NewLine;
            query = query + "  and (n.nesIdMef = " + mefId + ")  and(n.nest_CleTri IS not NULL and LEN(n.nest_CleTri) > 0)   and nesstatusfabjob<2" + Environment.NewLine;

            // Sorts rows by work type and both request counts, highest first, then by next date
            // ascending.
            query = query + " ORDER BY n.nstdet_WorkType desc , numberOfCtrlWeldRequestsDone desc, numberOfCtrlWeldRequestsTotal desc, n.nstdet_NextDate";

            // This overload takes the query text directly and binds no parameters, which is why
            // the ids are written into the text.
            _NestingDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(query, ref table);

            return table;
        }

        /// <summary>
        /// Retourne les états distincts des programmes
        /// </summary>
        public static DataTable GetDistinctStatus(int cpyId, MefArchiveStatusFilter archiveStatusFilter, List<MefStatusFilter> statusFilter, bool onlyStockError = false)
        {
            SP_DataTable table = null;
            string query = string.Empty;

            query = query + "SELECT DISTINCT mef_State" + Environment.NewLine;
            query = query + "FROM t_eng_mef_mef" + Environment.NewLine;
            query = query + "INNER JOIN T_MST_mst_mainstate ON t_eng_mef_mef.mef_mstaID = T_MST_mst_mainstate.mst_aID" + Environment.NewLine;
            query = query + "INNER JOIN dbo.VOT_ProjectWithStatus ps WITH (READUNCOMMITTED) ON ps.mef_mstaID = t_eng_mef_mef.mef_mstaID" + Environment.NewLine;
            query = query + "WHERE T_MST_mst_mainstate.mst_Manual_Status = 0" + Environment.NewLine;
            query = query + "AND t_eng_mef_mef.mef_mstaID IS NOT NULL" + Environment.NewLine;
            query = query + string.Format(" {0}", "AND mef_HasErrorOnStockManagement = 1".If(onlyStockError)) + Environment.NewLine;
            query = query + "AND mef_comID = " + cpyId + Environment.NewLine;

            // A single -1 entry with an archive filter other than -1 uses the condition EnumHelper
            // derives from the archive filter. A list whose first entry is not -1 becomes an IN
            // list, so [5, 7] gives "mst_ID In (5,7)". A single -1 with archive -1, or an empty
            // list, adds no status filter, since Count is checked before index 0 is read. A null
            // list throws.
            if (statusFilter.Count == 1 && (int)statusFilter[0] == -1 && (int)archiveStatusFilter != -1)
            {
                query = query + "AND " + NormeLin.Base.Enums.EnumHelper.NewMefStateConditionFromArchiveStatus(archiveStatusFilter) + " ";
            }
            else if (statusFilter.Count >= 1 && (int)statusFilter[0] != -1)
            {
                List<int> bradavanStatus = new List<int>();

                statusFilter.ForEach(s => bradavanStatus.Add((int)s));

                query = query + "AND T_MST_mst_mainstate.mst_ID In (" + string.Join(",", bradavanStatus) + ")";
            }

            query = query + Environment.NewLine;

            // Variables.Langue is written as its integer value to pick the language rows of the
            // project status view.
            query = query + "AND ps.Prim = " + (int)Variables.Langue;

            _NestingDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(query, ref table);

            return table;
        }


        /// <summary>
        /// Returns all projects assigned to this contract code property value
        /// </summary>
        /// <param name="bradavanProject"></param>
        /// <param name="typCodeAffaire"></param>
        /// <param name="approContract"></param>
        /// <returns></returns>
        public static DataTable GetNestingAppro(List<int> bradavanProject, int typCodeAffaire, bool approContract)
        {
            SP_DataTable table = null;

            int i;
            string query = string.Empty;
            DbCommand command;
            if (!approContract)
            {
                string property = "mef_Offre";

                query = query + "SELECT nst_Nam" + Environment.NewLine;
                query = query + "    ,nst_ID IdNesting" + Environment.NewLine;
                query = query + "    ,nst_Bon NestingNumber" + Environment.NewLine;
                query = query + "    ,nesNbPlate PlateAmount" + Environment.NewLine;
                query = query + "    ,nesSerLot Batch" + Environment.NewLine;

                // Builds the material text. A link of -999 takes the material name. With no
                // material link, the listed col columns null and the thickness, cote, width and
                // length present, it builds "EP:" thickness, " C:" cote, "xL:" length and "xl:"
                // width; otherwise it uses the mef material code. Each text is cut by SUBSTRING
                // from 0, so it is at most 49 characters.
                query = query + "    ,CASE WHEN nst_IdMatHofLnk = - 999" + Environment.NewLine;
                query = query + "     THEN substring(mat_HOF.mat_Nam, 0, 50)" + Environment.NewLine;
                query = query + "     else case when nst_IdMatHofLnk IS NULL and nst_COLEpaLnk IS NULL and nst_COLCotLnk IS NULL and nst_COLLrgLnk IS NULL and nst_COLPdsLnk IS NULL and nst_HOFEpaLnk Is not null and nst_HOFCotLnk Is not null and nst_HOFLrgLnk Is not null and nst_COLLngLnk Is not null" + Environment.NewLine;
                query = query + "    	then  substring('EP:'+dbo.DoubleToString(nst_HOFEpaLnk)+' C:'+dbo.DoubleToString(nst_HOFCotLnk)+'xL:'+ dbo.DoubleToString(nst_COLLngLnk)+'xl:'+dbo.DoubleToString(nst_HOFLrgLnk),0,50)" + Environment.NewLine;
                query = query + "    	else substring(mef_HOF.mtr_Cod, 0, 50) end END AS MatNestingHof" + Environment.NewLine;
                query = query + "    ,CASE WHEN nst_IdMatColLnk = - 999" + Environment.NewLine;
                query = query + "    THEN substring(mat_COL.mat_Nam, 0, 50)" + Environment.NewLine;
                query = query + "     else case when nst_IdMatColLnk IS NULL and nst_COLEpaLnk IS NULL and nst_COLCotLnk IS NULL and nst_COLLrgLnk IS NULL and nst_COLPdsLnk IS NULL and nst_COLEpaLnk Is not null and nst_COLCotLnk Is not null and nst_COLLrgLnk Is not null and nst_COLLngLnk Is not null" + Environment.NewLine;
                query = query + "    	then substring('EP:'+dbo.DoubleToString(nst_COLEpaLnk)+' C:'+dbo.DoubleToString(nst_COLCotLnk)+'xL:'+ dbo.DoubleToString(nst_COLLngLnk)+'xl:'+dbo.DoubleToString(nst_COLLrgLnk),0,50)" + Environment.NewLine;
                query = query + "    	else substring(mef_COL.mtr_Cod, 0, 50) end END AS MatNestingCol" + Environment.NewLine;
                query = query + "    ,edp_CmdClient CompanyOrder" + Environment.NewLine;
                // ProjectCode and Quotation are scalar subqueries. If a nesting's need rows point
                // to more than one matching project or mef, SQL Server raises an error, because a
                // subquery used as a value returned more than one row.
                query = query + "    ,(Select pgm_Cde from T_PGM_pgm_programme where pgm_ID in (select ncy_PgmID from t_eng_nest_ncy t where t.ncy_IdNst = n.nst_Id And t.ncy_PgmID Is not null)) ProjectCode" + Environment.NewLine;
                query = query + "	,(Select mef_Offre from t_eng_mef_mef where mef_ID in (Select ncy_IdPrf from t_eng_nest_ncy t where t.ncy_IdNst = n.nst_Id)) Quotation" + Environment.NewLine;

                query = query + " FROM t_eng_nest_nst as n" + Environment.NewLine;
                query = query + " INNER JOIN t_eng_edp_edp ON nst_IdEdpLnk = edp_ID" + Environment.NewLine;

                query = query + "   INNER JOIN t_eng_mef_mef ON mef_Id = nst_IdMef" + Environment.NewLine;
                query = query + "   WHERE(nd.nesStatut not in (40, 100) and(nst_CleTri IS NOT NULL and LEN(nst_CleTri) > 0))" + Environment.NewLine;
                query = query + "   and(" + Environment.NewLine;
                query = query + "   mef_DteCreation >= dateadd(day,-30,GETDATE()) and mef_DteCreation < GetDate())" + Environment.NewLine;

                // In this branch, typCodeAffaire selects the compared column: 0 keeps mef_Offre, 1
                // uses ProjectCode, and 2 or above uses Quotation. Only values below 2 add the IN
                // on the equipment link.
                if (typCodeAffaire < 2)
                {
                    query = query + "   and nst_idEdpLnk In" + Environment.NewLine; // equipement

                    if (typCodeAffaire == 1)
                    {
                     query = query + "   Where edp_PgmID In" + Environment.NewLine; //projet

                        property = "ProjectCode";
                    }
                }
                else
                {
                    property = "Quotation";
                }

                // The project subquery keeps programmes whose tracking state lies between
                // ProgramForProduction and Archived, both included, comparing against the enum
                // values.
                int startOfSelectForProject = (int)ProjectStatus.ProgramForProduction;
                int endOfSelectForProject = (int)ProjectStatus.Archived;

                query = query + "   ( SELECT pgm_ID FROM T_PGM_pgm_programme" + Environment.NewLine;
                query = query + "   WHERE pgm_ArchivePgmTrackingState >= " + startOfSelectForProject + Environment.NewLine;
                query = query + "   AND pgm_ArchivePgmTrackingState <= " + endOfSelectForProject + Environment.NewLine;

                // bradavanProject must hold at least one id, because index 0 is read without a check.
                if (bradavanProject.Count == 1)
                {
                    query = query + "   AND " + property + " = " + bradavanProject[0] + Environment.NewLine;

                }
                else
                {
                    // With several ids the list is written as an IN. For example, [3, 5, 8] with
                    // Quotation gives "AND( Quotation IN (3,5,8))".
                    query = query + "   AND( " + property + " IN (" + bradavanProject[0];

                    for (i = 1; i < bradavanProject.Count; i++)
                    {
                        query = query + "," + bradavanProject[i];
                    }

                    query = query + "))" + Environment.NewLine;
                }
                query = query + "   order by mef_DteCreation desc";

            }
            else
            {

                string CodeAffaire = "pgm_Cde";
                // In the contract branch, the ids are compared with pgm_Cde, or with mef_Offre
                // when typCodeAffaire is 1 or 3.
                if (typCodeAffaire == 1 || typCodeAffaire == 3)//Projet BDP
                {
                    CodeAffaire = "mef_Offre";
                }
                query = query + "SELECT nst_Nam" + Environment.NewLine;
                query = query + "    ,nst_ID IdNesting" + Environment.NewLine;
                query = query + "    ,nst_Bon NestingNumber" + Environment.NewLine;
                query = query + "    ,nesNbPlate PlateAmount" + Environment.NewLine;
                query = query + "    ,nesSerLot Batch" + Environment.NewLine;

                query = query + "    ,CASE WHEN nst_IdMatHofLnk = - 999" + Environment.NewLine;
                query = query + "     THEN substring(mat_HOF.mat_Nam, 0, 50)" + Environment.NewLine;
                query = query + "     else case when nst_IdMatHofLnk IS NULL and nst_COLEpaLnk IS NULL and nst_COLCotLnk IS NULL and nst_COLLrgLnk IS NULL and nst_COLPdsLnk IS NULL and nst_HOFEpaLnk Is not null and nst_HOFCotLnk Is not null and nst_HOFLrgLnk Is not null and nst_COLLngLnk Is not null" + Environment.NewLine;
                query = query + "    	then  substring('EP:'+dbo.DoubleToString(nst_HOFEpaLnk)+' C:'+dbo.DoubleToString(nst_HOFCotLnk)+'xL:'+ dbo.DoubleToString(nst_COLLngLnk)+'xl:'+dbo.DoubleToString(nst_HOFLrgLnk),0,50)" + Environment.NewLine;
                query = query + "    	else substring(mef_HOF.mtr_Cod, 0, 50) end END AS MatNestingHof" + Environment.NewLine;
                query = query + "    ,CASE WHEN nst_IdMatColLnk = - 999" + Environment.NewLine;
                query = query + "    THEN substring(mat_COL.mat_Nam, 0, 50)" + Environment.NewLine;
                query = query + "     else case when nst_IdMatColLnk IS NULL and nst_COLEpaLnk IS NULL and nst_COLCotLnk IS NULL and nst_COLLrgLnk IS NULL and nst_COLPdsLnk IS NULL and nst_COLEpaLnk Is not null and nst_COLCotLnk Is not null and nst_COLLrgLnk Is not null and nst_COLLngLnk Is not null" + Environment.NewLine;
                query = query + "    	then substring('EP:'+dbo.DoubleToString(nst_COLEpaLnk)+' C:'+dbo.DoubleToString(nst_COLCotLnk)+'xL:'+ dbo.DoubleToString(nst_COLLngLnk)+'xl:'+dbo.DoubleToString(nst_COLLrgLnk),0,50)" + Environment.NewLine;
                query = query + "    	else substring(mef_COL.mtr_Cod, 0, 50) end END AS MatNestingCol" + Environment.NewLine;

                query = query + "    ,edp_CmdClient CompanyOrder" + Environment.NewLine;
                query = query + "    ,(Select pgm_Cde from T_PGM_pgm_programme where pgm_ID in (select ncy_PgmID from t_eng_nest_ncy t where t.ncy_IdNst = n.nst_Id And t.ncy_PgmID Is not null)) ProjectCode" + Environment.NewLine;
                query = query + "	,(Select mef_Offre from t_eng_mef_mef where mef_ID in (Select ncy_IdPrf from t_eng_nest_ncy t where t.ncy_IdNst = n.nst_Id)) Quotation" + Environment.NewLine;
                query = query + " FROM t_eng_nest_nst as n" + Environment.NewLine;
                query = query + " INNER JOIN t_eng_edp_edp ON nst_IdEdpLnk = edp_ID" + Environment.NewLine;
                query = query + " LEFT JOIN t_eng_pgm_pgm ON edp_PgmID = pgm_ID" + Environment.NewLine;
                query = query + "   INNER JOIN t_eng_mef_mef ON mef_Id = nst_IdMef" + Environment.NewLine;

                query = query + "   WHERE(nd.nesStatut not in (40, 100) and(nst_CleTri IS NOT NULL and LEN(nst_CleTri) > 0))" + Environment.NewLine;

                query = query + "   and(" + Environment.NewLine;

                query = query + "   (mef_DteCreation >= dateadd(day,-30,GETDATE()) and mef_DteCreation < GetDate())" + Environment.NewLine;

                // As in the other branch, one id gives an equality and several give an IN list.
                // The date window and this test share the parentheses opened above, which are
                // closed after the list.
                if (bradavanProject.Count == 1)
                {
                    query = query + "   AND " + CodeAffaire + " = " + bradavanProject[0] + Environment.NewLine;
                }
                else
                {
                    query = query + "   AND( " + CodeAffaire + " IN (" + bradavanProject[0];

                    for (i = 1; i < bradavanProject.Count; i++)
                    {
                        query = query + "," + bradavanProject[i];
                    }

                    query = query + "))";
                }
                query = query + "   )" + Environment.NewLine;
                query = query + "   order by mef_DteCreation desc" + Environment.NewLine;

            }

            command = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(command, "@serviceId", DbType.Int32, CurrentCompany.ID);

            // The adapter is kept in the shared field as for the Nesting_Table readers, even
            // though a plain DataTable is returned.
            _NestingDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table, false);

            return table;
        }

        /// <summary>
        /// Returns the distinct pairs of project code and mef_Offre for the nestings of a mef,
        /// reached through detail rows whose objId is a programme id. NOLOCK reads uncommitted
        /// data, like READUNCOMMITTED elsewhere.
        /// </summary>
        public static SP_DataTable GetDistinctProjectContractForFabjob(int mefId)
        {
            SP_DataTable dataTable = default;
            SP_DataTable table = null;

            string query = string.Empty;
            query = query + "SELECT   DISTINCT pgm_Cde ProjectCode, mef_Offre Appro" + Environment.NewLine;
            query = query + "FROM [dbo].[t_eng_nest_nst] WITH (NOLOCK)" + Environment.NewLine;
            query = query + "JOIN [dbo].[t_eng_nstdet_nestdet] WITH (NOLOCK) ON [dbo].[t_eng_nest_nst].nst_Id = [dbo].[t_eng_nstdet_nestdet].NesID" + Environment.NewLine;
            query = query + "JOIN [dbo].[T_PGM_pgm_programme] WITH (NOLOCK) ON  [dbo].[T_PGM_pgm_programme].pgm_ID = t_eng_nstdet_nestdet.objId" + Environment.NewLine;
            query = query + "JOIN [dbo].t_eng_mef_mef WITH (NOLOCK) ON [dbo].t_eng_mef_mef.mef_id = [dbo].[t_eng_nest_nst].nst_IdMef" + Environment.NewLine;
            query = query + "WHERE nst_IdMef = " + mefId;

            DbCommand command = ConnexionManager.PlmMain.GetCommand(query);

            _NestingDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table, false);

            // ProjectCode becomes the primary key. Every row joins the one mef given by mefId, so
            // mef_Offre is the same on all rows and DISTINCT leaves each project code once.
            table.PrimaryKey = new DataColumn[] { table.Columns["ProjectCode"] };

            dataTable = table;

            return dataTable;
        }

        /// <summary>
        /// This variant is keyed by project id. The rows go into a table variable, and the final
        /// SELECT returns them. mef_Offre comes from the mef of each detail row's nesEquipId rather
        /// than from the nesting's mef, so one project can carry several values.
        /// </summary>
        public static SP_DataTable GetProjectContractForFabjob(int mefId)
        {
            SP_DataTable dataTable = default;
            SP_DataTable table = null;

            string query = string.Empty;
            query = query + "Declare @temp table([ProjectCode] [varchar](30) NULL,[Appro] [varchar](32) NULL,ProjectId int);" + Environment.NewLine;
            query = query + "Insert Into @temp" + Environment.NewLine;
            query = query + "SELECT   DISTINCT pgm_Cde ProjectCode, mef_Offre Appro,T_PGM_pgm_programme.pgm_ID ProjectId" + Environment.NewLine;
            query = query + "FROM [dbo].[t_eng_nest_nst] WITH (NOLOCK)" + Environment.NewLine;
            query = query + "JOIN [dbo].[t_eng_nstdet_nestdet] WITH (NOLOCK)" + Environment.NewLine;
            query = query + "ON [dbo].[t_eng_nest_nst].nst_Id = [dbo].[t_eng_nstdet_nestdet].NesID" + Environment.NewLine;
            query = query + "JOIN [dbo].[T_PGM_pgm_programme] WITH (NOLOCK) ON  [dbo].[T_PGM_pgm_programme].pgm_ID = t_eng_nstdet_nestdet.objId" + Environment.NewLine;
            query = query + "JOIN [dbo].t_eng_mef_mef WITH (NOLOCK)" + Environment.NewLine;
            query = query + "ON [dbo].t_eng_mef_mef.mef_id = [dbo].[t_eng_nstdet_nestdet].nesEquipId" + Environment.NewLine;
            query = query + "WHERE nst_IdMef = " + mefId;
            query = query + Environment.NewLine + "select * from @temp" + Environment.NewLine;

            DbCommand command = ConnexionManager.PlmMain.GetCommand(query);

            _NestingDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table, false);

            // ProjectId becomes the primary key. If one project appears with two mef_Offre values,
            // its id repeats and setting the key throws.
            table.PrimaryKey = new DataColumn[] { table.Columns["ProjectId"] };

            dataTable = table;

            return dataTable;
        }



        /// <summary>
        /// Gets distinct nesting data from WCRouting
        /// </summary>
        /// <returns></returns>
        public static SP_DataTable GetNestingForNestingStockImport(int nesId, NestingType nesTyp, int? comId = null, bool onlyPurchasedNesting = false)
        {
            // Starting from null still works, because C# concatenation treats a null string as
            // empty.
            string query = null;
            query = query + @"SELECT	
			              Id,
			              na.nesNbPlate QuantityNeededSurTolerance,
			              t_eng_nstdet_nestdet.mef_IdMat ,
			              '' NeedEmptyFieldForRecord,
			              pgm_Cde ProjectCode ,
                          mef_Session_Nam as ProjectName,
			              mef_Nam_s as ArticleName ,
			              t_eng_nstdet_nestdet.nesActualStock OffiNumber, 
			              '' RetEligibleStaId ,
			              nstdet_nesIdn, 
			              mef_id Mat_Cod ,dbo.ConvString(nst_HOFEpaLnk) nst_HOFEpaLnk  ,
			              Isnull(t_eng_nest_nst.nst_HOFLrgLnk,0) nst_HOFLrgLnk,
			              Isnull(t_eng_nest_nst.nst_HOFLngLnk,0) nst_HOFLngLnk, t_eng_nstdet_nestdet.nstdet_Nam Name,nst_Nam FileName,nesXidMef,	t_eng_nstdet_nestdet.nesQuaRevId,t_eng_nstdet_nestdet.nesQuaIdn
			              /* Fields Needed to Match with Material */";

            query = query + "   FROM  dbo.t_eng_nst_nest nn" + Environment.NewLine;
            query = query + @"  inner join t_eng_nstdet_nestdet  with(nolock) on t_eng_nstdet_nestdet.rowId = nn.pmpRowIdn 
                                inner join t_eng_nest_nst nst  with(nolock)  on nst.nst_Id = t_eng_nstdet_nestdet.NesId";

            query = query + @"
                inner join T_MAT_mat_materiel mat_HOF  with(nolock) on nst_IdMatHofLnk = mat_ID
                inner join t_eng_mef_mef mef_Hof  with(nolock) on mat_mtrLnk = mef_Hof.mef_id";


            query = query + @"
                inner join t_eng_pgm_prv_prg_pro pgm  with(nolock) on pgm.rowId = nn.prgRowIdn And NN.lnkCde = NNL.lnkCde";


            query = query + @"
							inner join [edpsrv].edopworkshops.dbo.t_eng_edp_edp edp  with(nolock) on t_sec_edp_edp.edp_ID  = T_PGM_pgm_programme.pgmEdpLnk";

            query = query + @"
                INNER JOIN t_eng_mef_mef mef_CO  with(nolock) ON t_eng_mef_mef.mef_comID = mef_CO.mef_comID and edp.edp_refpgm = mef_CO.mef_Offre";

            // No WHERE has been written yet, so the company test becomes part of the ON condition
            // of the mef_CO join and filters the joined rows by edp_comLnk.
            if (comId != null)
            {
                query = query + string.Format(@"
								and edp.edp_comLnk = {0}", comId.Value);
            }

            // In the format string, {0} is the nesting type as an integer, {1} is the nesting id
            // and {2} is the day window of 60.
            query = query + string.Format(@"
                WHERE  nst_ID = {1} AND t_eng_nest_nst.nesTyp = {0} and nest_CleTri IS not NULL and LEN(nest_CleTri)>0
                and datediff(day, t_eng_nstdet_nestdet.nstdet_CreationDte, getdate()) < {2}", (int)nesTyp, nesId, 60);

            // With onlyPurchasedNesting, only rows whose mef_CO mef has a bill detail line are
            // kept. The detail must then also be under 30 days old, which is tighter than the
            // 60-day window.
            if (onlyPurchasedNesting)
            {
                query = query + string.Format(@"
                and exists(select top 1 equ.numMef from v_eng_equ_bill_details equ  with(nolock) where equ.numMef = mef_CO.mef_id and datediff(day, t_eng_nstdet_nestdet.nstdet_CreationDte, getdate()) < {0})", 30);
            }

            query = query + @"
                                and t_eng_nstdet_nestdet.objtyp = 10 ";

            DbCommand command = ConnexionManager.PlmMain.GetCommand(query);

            SP_DataTable tmpDataTable = null;
            _NestingDataAdapter= ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref tmpDataTable, false);

            return tmpDataTable;
        }

        public static void UpdateNestingNeedRefreshStock(List<int> bradavan)
        {
            DbCommand command;
            SqlDataRecord record;
            List<SqlDataRecord> records = new List<SqlDataRecord>() { };
            foreach (int nesId in bradavan)
            {
                record = new SqlDataRecord(
              new SqlMetaData(global::NormeLin.Plm.SP.Param_NesId2, SqlDbType.Int));

                record.SetInt32(0, nesId);

                records.Add(record);

            }
            string query = SP.Nesting_Update_NeedStockRefresh + Environment.NewLine;

            query = query + "  where nesID in (select * from @tbl)" + Environment.NewLine;

            command = ConnexionManager.PlmMain.GetCommand(query);

            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddTableParameter(command, "@tbl", records,"exteorId");

            ConnexionManager.PlmMain.ExecDbCommandNonQuery(command);
        }

        /// <summary>
        /// Update the stock change type to ObsoleteCheckNeedTriggerRecalc for all nestings of neststk lines
        /// </summary>
        /// <param name="nesIds"></param>
        /// <param name="cnxObject"></param>
        public static void SetNestingsStockChangeTypeFromNeststk(HashSet<int> nesIds, ConnectionFlavorBase cnxObject = null)
        {
            // A null connection means ConnexionManager.Default. The command builder resolves null
            // the same way, so the command is built and run on the same connection.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // If no command comes back (a null or empty id set, or a failure while building),
            // nothing runs. Execution errors are logged and not rethrown, so the caller cannot
            // tell whether the update happened.
            try
            {
                DbCommand command = GetSetNestingsStockChangeTypeFromNeststkCommand(nesIds, cnxObject);
                if (command != null)
                {
                    cnxObject.ExecDbCommandNonQuery(command);
                }
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Returns the update that sets nesStockChangeType to 2 for the listed nestings that have
        /// both a neststk row and a detail row. Returns null for a null or empty set.
        /// </summary>
        public static DbCommand GetSetNestingsStockChangeTypeFromNeststkCommand(HashSet<int> nesIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            try
            {
                int? nesId;
                if (nesIds?.Any() == true)
                {
                    // A single id uses the int parameter @nesId; two or more use the id list @ids.
                    // The four pieces are chosen with If on nesId, so for the set {42} the tail is
                    // "where n.nesID = @nesId" followed by "and s.nstId = @nesId".
                    nesId = nesIds?.Count == 1 ? nesIds.First() : (int?)null;
                    string query = string.Format(@"update n set nesStockChangeType = 2 -- ObsoleteCheckNeedTriggerRecalc
		                    FROM t_eng_nest_nst n
		                    join neststk s on n.nst_id = s.nstId
		                    join t_eng_nstdet_nestdet d on n.nst_id = d.nesId
                            {0}{1}{2}{3}",
                            ("where n.nesID in (select * from @ids)" + Environment.NewLine).If(nesId == null),
                            ("and s.nstId in (select * from @ids)" + Environment.NewLine).If(nesId == null),
                            ("where n.nesID = @nesId" + Environment.NewLine).If(nesId != null),
                            ("and s.nstId = @nesId" + Environment.NewLine).If(nesId != null));

                    DbCommand command = cnxObject.GetCommand(query);

                    if (nesId == null)
                    {
                        // The id list needs a ConnectionMsSqlBase. The ArgumentOutOfRangeException
                        // thrown otherwise is caught below and logged, and the method returns null
                        // instead.
                        if (cnxObject is ConnectionMsSqlBase cnx)
                        {
                            cnx.AddIdListParameter(command, nesIds, "@ids");
                        }
                        else throw new ArgumentOutOfRangeException(nameof(nesIds));
                    }
                    else cnxObject.AddIntParameter(command, "@nesId", nesId.Value);

                    return command;
                }
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
            }
            return null;
        }

        public static void SetNestingsStockChangeType(HashSet<int> nesIds, NestingStockChangeType stockChangeType, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            try
            {
                if (nesIds?.Any() == true)
                {
                    int? nesId = nesIds?.Count == 1 ? nesIds.First() : (int?)null;
                    string query = @"UPDATE n set nesStockChangeType = @newType
                    FROM t_eng_nest_nst n
                    join neststk s on n.nst_id = s.nstId
                    join t_eng_nstdet_nestdet d on n.nst_id = d.nesId
                    where n.nesID ";

                    if (nesId == null)
                    {
                        query += "in (select * from @ids)" + Environment.NewLine;
                    }
                    else
                    {
                        query += "= @nesId" + Environment.NewLine;
                    }

                    DbCommand command = cnxObject.GetCommand(query);

                    cnxObject.AddIntParameter(command, "@newType", (int)stockChangeType);

                    if (nesId == null)
                    {
                        if (cnxObject is ConnectionMsSqlBase cnx)
                        {
                            cnx.AddIdListParameter(command, nesIds, "@ids");
                        }
                        else throw new ArgumentOutOfRangeException(nameof(nesIds));
                    }
                    else cnxObject.AddIntParameter(command, "@nesId", nesId.Value);

                    cnxObject.ExecDbCommandNonQuery(command);
                }
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Lists detail parts (nesIdn, mef name, revision) for mefs of type 1 and object types 13
        /// or 14. Each part must have a programme matching the conditions below whose pgm_Cde
        /// equals nestdet_Name.
        /// </summary>
        public static DataTable GetNestingParts(int mefId, List<int> wsIds, List<int> nesIds)
        {
            SP_DataTable table = null;

            string query = "";
            DbCommand command;
            query = query + @"select nesIdn, mef_Nam, nesQuaRevId
            from t_eng_nstdet_nestdet nd
            inner join t_eng_mef_mef mef on nd.nesEquipId = mef.mef_id
            
            where mef_typId = 1" + Environment.NewLine;


            query = query + "and objTyp In('13', '14')" + Environment.NewLine; // composants ou pieces

            query = query + "and exists" + Environment.NewLine;
            query = query + "(" + Environment.NewLine;
            query = query + "select edp_id" + Environment.NewLine;
            query = query + "from t_sec_edp_edp edp" + Environment.NewLine;
            query = query + "INNER JOIN t_eng_pgm_pgm pgm on edp.edp_id = pgm.pgmEdpLnk" + Environment.NewLine;
            query = query + "where edp_EdpModuleType <> 3" + Environment.NewLine; // exclude trial
            query = query + "and pgm.pgm_TRYLnk = 0" + Environment.NewLine; // exclude trial
            query = query + "and edp_ArchivePgmTrackingState in (1,2,3)" + Environment.NewLine; // Running or To be Closed or Ended
            query = query + "and pgm_ArchivePgmTrackingState not in (3)" + Environment.NewLine; // project not finished
            query = query + "and pgm_Cde = nestdet_Name" + Environment.NewLine;

            // The workshop and nesting filters are appended inside the EXISTS, before its closing
            // parenthesis below. The nesting filter still limits the outer rows, because it refers
            // to nd.
            if (wsIds != null && wsIds.Count > 0)
            {
                query = query + "and exists (select cyl.cylWorkshopLnk from t_sec_cyl_caissondelocalisation cyl inner join t_dpl_ysi_yardstock ysi on cyl_IdSi = ysi.ysiIdn inner join t_dpl_ycy_yardstockcycle ycy on ysi.ysiYcyLnk = ycy.ycyIdn where cyl.cylWorkshopLnk in (select * from @wsIds))" + Environment.NewLine;
            }

            if (nesIds != null && nesIds.Count > 0)
            {
                query = query + "and nd.nesID in (select * from @nesIds)" + Environment.NewLine;
            }

            query = query + ")" + Environment.NewLine;

            // Archived details are excluded only when a workshop or nesting filter is given. With
            // neither list, archived details stay.
            if ((wsIds != null && wsIds.Count > 0) || (nesIds != null && nesIds.Count > 0))
            {
                query = query + "and nd.nesArchived = 0" + Environment.NewLine;
            }

            // A mefId of zero or below means no equipment filter. Each placeholder is added under
            // the same test as its parameter below, so the text and the parameters stay in step.
            if (mefId > 0)
            {
                query = query + "and nesEquipId = @mefId" + Environment.NewLine;
            }

            command = ConnexionManager.PlmMain.GetCommand(query);

            if (mefId > 0)
            {
                ConnexionManager.PlmMain.AddIntParameter(command, "@mefId", mefId);
            }

            if (nesIds != null && nesIds.Count > 0)
            {
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@nesIds", nesIds);

            }

            if (wsIds != null && wsIds.Count > 0)
            {
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@wsIds", wsIds);

            }

            _NestingDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table, false);

            return table;
        }

        /// <summary>
        /// Returns a command inserting the revision status of the nestings
        /// linked to a drawing.
        /// </summary>
        /// <param name="dwgId"></param>
        /// <returns></returns>
        public static DbCommand GetCommandInsertIntoNesting_RevStatusForDrawing(int dwgId)
        {
            DbCommand command;

            string str = "INSERT INTO" + Environment.NewLine;
            str = str + "       [dbo].[t_eng_nstrev_nstrev]" + Environment.NewLine;
            str = str + "           ([nesId]" + Environment.NewLine;
            str = str + "           ,[nrvPlmVersionNumber]" + Environment.NewLine;
            str = str + "           ,[nrvCommitMode]" + Environment.NewLine;
            str = str + "           ,[nrvDtSaved]" + Environment.NewLine;
            str = str + "           ,[nrvMachiningDone]" + Environment.NewLine;
            str = str + "           ,[nrvLinksDone]" + Environment.NewLine;
            str = str + "           ,[nrvWeldDone]" + Environment.NewLine;
            str = str + "           ,[nrvPiePointed])" + Environment.NewLine;
            str = str + "" + Environment.NewLine;
            str = str + "SELECT  n.nst_id" + Environment.NewLine;
            str = str + "       ,0" + Environment.NewLine;
            str = str + "       ,dwh_CommitMode" + Environment.NewLine;
            str = str + "       ,@nrvDtSaved" + Environment.NewLine;

            str = str + "       ,dwh_taskHasDoneMachining" + Environment.NewLine;
            str = str + "       ,dwh_taskHasDoneLinks" + Environment.NewLine;
            str = str + "       ,dwh_taskHasDoneWelds" + Environment.NewLine;
            str = str + "       ,dwh_taskHasDonePies" + Environment.NewLine;
            // Exteor_Meta is reached by a three-part name, so that database must be on the same
            // server.
            str = str + " FROM [Exteor_Meta].[dbo].[t_eng_dwh_dwghistory] dwh" + Environment.NewLine;


            str = str + " inner join t_eng_pgm_prv_prg_pro pgm on rowId = dwh.dwhPrgProRow" + Environment.NewLine;
            str = str + "	and lnkCde = dwh.dwhLnk"+ Environment.NewLine;

            str = str + " inner join t_eng_nstdet_nestdet nd on (" + global::NormeLin.Base.Nesting.JoinCondition.GetJoinFabdetNestdet(true) + ") and rowId = nd.pmpRowIdn" + Environment.NewLine;
            str = str + " inner join t_eng_mef_mef mef on mef_id = nd.nesEquipId" + Environment.NewLine;
            str = str + " inner join t_eng_nest_nst n on nst_id = nd.nesID" + Environment.NewLine;

            str = str + " inner join t_eng_nst_nest nn on (" + global::NormeLin.Base.Nesting.JoinCondition.GetJoinFabdetNestdet(true) + ") and nn.rowId = nd.pmpRowIdn" + Environment.NewLine;
            str = str + "	and nn.lnkCde = nd.nesIdLnk" + Environment.NewLine;

            str = str + " where dwh_LastRev = 1" + Environment.NewLine;
            str = str + "   and mef_mefDeletedId is NULL" + Environment.NewLine;
            str = str + "   and dwh_deletedLink = 0" + Environment.NewLine;
            str = str + "   and nd.nesID = @nesId" + Environment.NewLine;
            str = str + "   and dwhLnk = @dwgId" + Environment.NewLine;

            command = ConnexionManager.PlmMain.GetCommand(str);

            ConnexionManager.PlmMain.AddParameter(command, "@dwgId", DbType.Int32, dwgId);
            ConnexionManager.PlmMain.AddParameter(command, "@nrvDtSaved", DbType.DateTime, "nrvDtSaved", DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(command, "@nesId", DbType.Int32, "nesId", DataRowVersion.Current);

            return command;
        }


        public static DbCommand GetCommandUpdateNestingStatusForDrawing(int dwgId)
        {
            DbCommand command;

            string query = "UPDATE n" + Environment.NewLine;

            query = query + "   set nesStatusFabjob=0, nst_DteLastModification = @nst_DteLastModification" + Environment.NewLine;


            query = query + ",  nesStatut = dwhWeldingStatusName" + Environment.NewLine;

            query = query + "    FROM t_eng_nest_nst n" + Environment.NewLine;
            query = query + "    inner join t_eng_nstdet_nestdet d" + Environment.NewLine;
            query = query + "    on (" + global::NormeLin.Base.Nesting.JoinCondition.GetJoinFabdetNestdet(true) + ") and n.nst_id = d.nesId" + Environment.NewLine;

            query = query + "JOIN[dbo].[t_eng_dwh_dwghistory] WITH (READUNCOMMITTED) ON (" + global::NormeLin.Base.Nesting.JoinCondition.GetJoinFabdetNestdet(true) + ") and dwh_LnkId =  d.pmpRowIdn" + Environment.NewLine;
            query = query + "    join t_eng_dwg_dwg " + Environment.NewLine;
            query = query + "    on t_eng_dwg_dwg.dwgId = dwh_dwgId" + Environment.NewLine;

            query = query + "    join t_plm_web_item_status" + Environment.NewLine;
            query = query + "    on t_plm_web_item_status.stName = dwhWeldingStatus" + Environment.NewLine;
            query = query + "    where t_eng_dwg_dwg.dwgId = @dwgId" + Environment.NewLine;
            query = query + "    and n.nst_id = @nesId" + Environment.NewLine;
            query = query + "    and nesArchived =0" + Environment.NewLine;
            query = query + "    and nesStatut <> dwhWeldingStatusName" + Environment.NewLine;

            command = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(command, "@dwgId", DbType.Int32, dwgId);

            ConnexionManager.PlmMain.AddParameter(command, "@nst_DteLastModification", DbType.DateTime, "nst_DteLastModification", DataRowVersion.Current);

            ConnexionManager.PlmMain.AddParameter(command, "@nesId", DbType.Int32, "nst_ID", DataRowVersion.Current);

            return command;
        }

        /// <summary>
        /// Runs the same update, matched through every drawing whose dwgMefLnk is the mef rather
        /// than through a single drawing. The date and nesting id again come from each row's
        /// current values.
        /// </summary>
        public static DbCommand GetCommandUpdateNestingStatusForMef(int mefId)
        {
            DbCommand command;
            string str;

            str = "UPDATE n" + Environment.NewLine;

            str = str + "   set nesStatusFabjob=0, nst_DteLastModification = @nst_DteLastModification" + Environment.NewLine;


            str = str + ",  nesStatut = dwhWeldingStatusName" + Environment.NewLine;

            str = str + "    FROM t_eng_nest_nst n" + Environment.NewLine;

            str = str + "inner join t_eng_nstdet_nestdet d" + Environment.NewLine;
            str = str + "on (" + global::NormeLin.Base.Nesting.JoinCondition.GetJoinFabdetNestdet(true) + ") and n.nst_id = d.nesId" + Environment.NewLine;

            str = str + "JOIN[dbo].[t_eng_dwh_dwghistory] WITH (READUNCOMMITTED) ON (" + global::NormeLin.Base.Nesting.JoinCondition.GetJoinFabdetNestdet(true) + ") and dwhLnk = d.pmpRowIdn" + Environment.NewLine;

            str = str + "   join t_eng_dwg_dwg " + Environment.NewLine;
            str = str + "   on t_eng_dwg_dwg.dwgId = dwhDwgId" + Environment.NewLine;
            str = str + "   join t_plm_web_item_status" + Environment.NewLine;
            str = str + "   on t_plm_web_item_status.stName = dwhWeldingStatus" + Environment.NewLine;
            str = str + "    where t_eng_dwg_dwg.dwgMefLnk =@mefId" + Environment.NewLine;
            str = str + "   and n.nst_id = @nesId" + Environment.NewLine;
            str = str + "   and nesArchived =0" + Environment.NewLine;
            str = str + "   and nesStatut <> dwhWeldingStatusName" + Environment.NewLine;

            command = ConnexionManager.PlmMain.GetCommand(str);

            ConnexionManager.PlmMain.AddParameter(command, "@mefId", DbType.Int32, mefId);

            ConnexionManager.PlmMain.AddParameter(command, "@nst_DteLastModification", DbType.DateTime, "nst_DteLastModification", DataRowVersion.Current);

            ConnexionManager.PlmMain.AddParameter(command, "@nesId", DbType.Int32, "nst_ID", DataRowVersion.Current);

            return command;
        }

        /// <summary>
        /// Returns an INSERT that adds a log row, with NeedUpd -1 and the current time, for each
        /// listed nesting that has none yet. Nestings already logged are skipped, so repeating the
        /// command adds nothing new. If building the command fails, the error is logged and null is
        /// returned; the caller runs the command.
        /// </summary>
        public static DbCommand GetCommandForIdList(List<int> idList)
        {
            DbCommand command;

            string query = "";

            query = query + "" + Environment.NewLine;
            query = query + "insert into t_sec_nst_log(nst_id, NeedUpd, LastChange)" + Environment.NewLine;
            query = query + "select n.nst_id, -1, getdate()" + Environment.NewLine;

            query = query + "from dbo.t_eng_nest_nst n" + Environment.NewLine;


            query = query + "where not exists(select nst_id from t_sec_nst_log where nst_Id = n.nst_ID)" + Environment.NewLine;
            query = query + "and n.nst_Id in (select * from @tbl)" + Environment.NewLine;
            try
            {
                command = ConnexionManager.PlmMain.GetCommand(query);

                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@tbl", idList.ToArray());


            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, nameof(GetCommandForIdList));

                command = null;
            }

            return command;
        }

        /// <summary>
        /// Get a DataReader giving nesting datas, nstName and mefName fields, from list of programs Id.
        /// </summary>
        /// <param name="bradavanMef"></param>
        /// <returns></returns>
        public static DbDataReader GetReaderNestingWithNameNeedUpdate(List<int> bradavanMef)
        {
            DbDataReader ret;
            int i;
            string query = "SELECT DISTINCT nst_Nam" + Environment.NewLine;
            query = query + "    ,nst_ID" + Environment.NewLine;
            query = query + "    ,mef_Nam" + Environment.NewLine;
            query = query + "FROM t_eng_nest_nst WITH (READUNCOMMITTED)" + Environment.NewLine;
            query = query + "INNER JOIN t_eng_nstdet_nestdet WITH (READUNCOMMITTED) on (" + global::NormeLin.Base.Nesting.JoinCondition.GetJoinFabdetNestdet(true) + ")" + Environment.NewLine;
            query = query + "INNER JOIN t_eng_mef_mef ON t_eng_nest_nst.nst_IdMef = mef_id" + Environment.NewLine;
            query = query + "LEFT JOIN VM_MES_NestingLevelStatus as NestingLevelStatus WITH (READUNCOMMITTED) ON ( NestingLevelStatus.nestingId= nst_ID) " + Environment.NewLine;


            // bradavanMef must not be empty, because index 0 is read without a check.
            if (bradavanMef.Count == 1)
            {
                query += " WHERE nst_IdMef =" + bradavanMef[0];
            }
            else
            {
                // Several ids give an OR chain: [2, 6] gives "WHERE ( nst_IdMef =2 or
                // nst_IdMef=6)".
                query += " WHERE ( nst_IdMef =" + bradavanMef[0];

                for (i = 1; i < bradavanMef.Count; i++)
                {
                    query += " or  nst_IdMef=" + bradavanMef[i];
                }

                query += ")";

            }

            query += " and  nesStatut < 40 " + Environment.NewLine;

            query += "and (nst_CleTri IS not NULL and LEN(nst_CleTri)>0) --seulement s'il y a encore des besoins" + Environment.NewLine;

            query += " and datediff(day,nst_DteCreation,GETDATE()) < 365";  // Nesting recent
            query += " ORDER BY nst_ID DESC";


            ret = ConnexionManager.PlmMain.GetReader(query);

            return ret;
        }

        /// <summary>
        /// Get a DataReader giving nesting datas, nstName and mefName fields, for a drawing.
        /// </summary>
        /// <param name="drawingId"></param>
        /// <returns></returns>
        public static DbDataReader GetReaderNestingWithNameForDrawing(int drawingId)
        {
            DbDataReader ret;

            string query = "SELECT DISTINCT nst_Nam, nst_ID, mef_Nam, nesLocationGiven,nst_applyLocantForLink, nst_applyLocantForWelds, nst_applyLocantForPies" + Environment.NewLine;
            query = query + "FROM t_eng_nest_nst nest" + Environment.NewLine;
            query = query + "INNER JOIN t_eng_mef_mef ON nest.nst_IdMef = mef_id" + Environment.NewLine;
            query = query + "INNER JOIN t_eng_nstdet_nestdet ON (" + global::NormeLin.Base.Nesting.JoinCondition.GetJoinFabdetNestdet(true) + ")" + Environment.NewLine;
            query = query + "WHERE dwhLnk=" + drawingId + " and dwh_LastRev = 1 and dwh_nvrVersionNumber=0 and nesStatut < 40 ";
            query = query + "and (nst_CleTri IS not NULL and LEN(nst_CleTri)>0) and datediff(day,nst_DteCreation,GETDATE()) < 365 ";
            ret = ConnexionManager.PlmMain.GetReader(query);

            return ret;
        }


        /// <summary>
        /// Nesting distinct for MefId, generally A SGO File
        /// </summary>
        /// <param name="nesBonList"></param>
        /// <returns></returns>
        public static DbDataReader GetDistinctMefForNesBonList(List<int> nesBonList)
        {
            DbDataReader ret ;

            DbCommand command;
            string query = "";


            query = query + "Select distinct t_eng_mef_mef.mef_Nam mefNam, t_eng_mef_mef.mef_id mefId FROM t_eng_nest_nst INNER JOIN t_eng_mef_mef ON nst_IdMef = mef_id" + Environment.NewLine;
            query = query + "WHERE nst_Bon IN (SELECT * FROM @tbl)" + Environment.NewLine;
            query = query + "and t_eng_mef_mef.mef_typID = 1" + Environment.NewLine;

            try
            {
                command = ConnexionManager.PlmMain.GetCommand(query);

                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@tbl", nesBonList.ToArray());

                ret = ConnexionManager.PlmMain.GetReader(command);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, nameof(GetDistinctMefForNesBonList));

                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Reads nesXidMef from the row only when the row has that property. A DBNull value becomes
        /// an empty string, and an empty or blank value returns null, as does a null row.
        /// </summary>
        private static XDocument XmlFieldData(this Nesting_Row a)
        {
            if (a != null)
            {
                // validate Xml

                if (a.ContainProperty(nameof(Nesting_Fields.nesXidMef)))
                {
                    string xmlStr = ((object)a[nameof(Nesting_Fields.nesXidMef)]).ToString().Trim();

                    if ((!string.IsNullOrEmpty(xmlStr)))
                    {
                        return XmlFieldData(xmlStr);
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// Validated an xml string defined as :
        /// <RevisionData>
        /// <RowList>
        /// <Value Type="..."?
        /// Content ?etc >
        /// <Value  Type="..."?
        /// Content ?etc >
        /// <Value  Type="..."?
        /// Content ?etc >
        /// etc..
        /// 
        /// If not so, returns a null value
        /// 
        /// </RowList>
        /// </RevisionData>
        /// <param name="xmlStr"></param>
        /// <returns></returns>
        /// 
        private static XDocument XmlFieldData(string xmlStr)
        {
            if (!string.IsNullOrWhiteSpace(xmlStr))
            {
                try
                {
                    XDocument doc = XDocument.Parse(xmlStr);

                    if (doc != null)
                    {
                        if ((doc.Root.Name != "RevisionData"))
                        {
                            XDocument newDoc = new XDocument(new XElement("RevisionData"));
                            newDoc.Root.Add(doc.Root);

                            return newDoc;
                        }
                        else return doc;
                    }

                }
                catch
                {

                }
            }
            return null;
        }

        /// <summary>
        /// Looks only at direct children of the root and returns the first one named tagName. A
        /// missing tag, unreadable XML or a row without the column all return the empty string,
        /// just as an empty tag does. For stored "&lt;Ref&gt;A&lt;/Ref&gt;", the wrapping root
        /// makes Ref a child, so the tag "Ref" returns "A".
        /// </summary>
        public static string GetXidTagValue(this Nesting_Row row, string tagName)
        {
            XDocument doc = XmlFieldData(row);
            if (doc != null)
            {

                XElement t = doc.Root.Element(tagName);
                if (t != null)
                {
                    return t.Value;
                }
            }
            return string.Empty;

        }

        /// <summary>
        /// Writes the tag into the row's nesXidMef text and returns the new XML. Returns null when
        /// the row is null or has no such property. Nothing reaches the database until the table is
        /// saved.
        /// </summary>
        public static string SetXidTagValue(this Nesting_Row row, string tagName, string value)
        {
            if (row != null)
            {
                if (row.ContainProperty(nameof(Nesting_Fields.nesXidMef)))
                {
                    XDocument doc = XmlFieldData(row);
                    // An empty value, or text that does not parse, is replaced by a fresh
                    // RevisionData document, so existing unparseable text is lost on the first
                    // set.
                    if (doc == null)
                    {
                        doc = new XDocument(new XElement("RevisionData"));

                    }

                    // Only the first direct child with this name is updated; later duplicates keep
                    // their values. A missing tag is appended at the end of the root.
                    XElement t = doc.Root.Element(tagName);
                    if (t != null)
                    {
                        t.Value = value;
                    }
                    else
                    {
                        doc.Root.Add(new XElement(tagName, value));
                    }
                    row[nameof(Nesting_Fields.nesXidMef)] = doc.ToString();
                    return doc.ToString();
                }
            }
            return null;

        }

        /// <summary>
        /// Efface tous les enregistements.
        /// </summary>
        public static void DeleteAll()
        {
            // Runs the delete named by SP.Nesting_DeleteAll on PlmMain.
            ConnexionManager.PlmMain.DeleteAll(SP.Nesting_DeleteAll);
        }

        /// <summary>
        /// Retourne le nombre d'enregistrements de la table.
        /// </summary>
        /// <returns>le nombre d'enregistrements</returns>
        public static int NbEnregistrement()
        {
            // Returns the count from the query named SP.Nesting_RowCount.
            return ConnexionManager.PlmMain.GetRowCount(SP.Nesting_RowCount);
        }

        /// <summary>
        /// Enrgistre les changements apportés à la table en sauvegardant les modifications
        /// sur la base SQL.
        /// </summary>
        /// <param name="tblNesting">La table</param>
        public static void Save(Nesting_Table tblNesting)
        {
            // Uses _NestingDataAdapter as left by the last reader of this class that kept one, so
            // the table should come from that same reader.
            ConnexionManager.PlmMain.SaveTable(_NestingDataAdapter, tblNesting);
        }

        /// <summary>
        /// Retourne l'enregistrement correspondant au programme s'il existe déjà un nesting pour ce programme.
        /// </summary>
        /// <param name="iMef"></param>
        /// <returns></returns>
        public static int GetIdNestingProvisoireForMef(int iMef)
        {
            int ret = 0;

            DbDataReader reader = ConnexionManager.PlmMain.GetReader("select * from t_eng_nest_nst where nst_IdMef =" + iMef + " and nest_CleTri like " + 0);
            try
            {
                //Si pb de lecture on retourne un nesting vide
                if (!reader.Read())
                {
                    return ret;
                }

                ret = Convert.ToInt32(reader[Nesting_Fields.nst_ID]);
            }
            finally
            {
                reader.Close();
                reader.Dispose();
            }

            return ret;
        }


        /// <summary>
        /// Retourne l'id du nesting correspondant au numéro de bon pour la société.
        /// </summary>
        /// <param name="inumbon"></param>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static int GetIdNestingByNumBon(int inumbon, int cpyId)
        {
            int ret = 0;

            DbDataReader reader = ConnexionManager.PlmMain.GetReader(string.Format("SELECT top 1 * from t_eng_nest_nst where mef_comID ={1} and nst_Bon ={0} order by mef_dtcreation desc", inumbon, cpyId));
            try
            {
                //Si pb de lecture on retourne un nesting vide
                if (!reader.Read())
                {
                    return ret;
                }

                ret = Convert.ToInt32(reader[Nesting_Fields.nst_ID]);
            }
            finally
            {
                reader.Close();
                reader.Dispose();
            }

            return ret;
        }


        /// <summary>
        /// Lit le status minimal des plan des nesting associe au mefId
        /// </summary>
        /// <param name="mefId"></param>
        /// <returns></returns>
        public static DrawingStatus GetMinStatusForMefId(int mefId)
        {
            var query = "SELECT MIN(nesStatut)" + Environment.NewLine;
            query = query + @"		FROM [t_eng_nest_nst] WITH (READUNCOMMITTED) 
                            INNER JOIN t_eng_nstdet_nestdet on NesId= nst_ID 
                            where nst_IdMef=@mefId";

            DbCommand command = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(command, "@mefId", DbType.Int32, mefId);

            object result = command.ExecuteScalar();

            return (result.IsNullOrDbNull()) ? (DrawingStatus)(-1) : (DrawingStatus)result.ToInt32(0);
        }

        /// <summary>
        /// Met à jour les nestings au statut prod: production done and ready to production
        /// </summary>
        /// <param name="noNesting"></param>
        public static void UpdateNestingToProduction(int noNesting)
        {
            DateTime dtLastCheck = DateTime.Now;

            string query = "UPDATE [t_eng_nest_nst] "
                + "Set nesstatut ="+(int)DrawingStatus.Termine+", nest_DteLastModification = @nest_DteLastModification	, nest_UsrLastModifyIDn = @userId" + Environment.NewLine;
            query = query + "where nst_id = @noNesting" + Environment.NewLine;

            DbCommand command = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(command, "@noNesting", DbType.Int32, noNesting);
            ConnexionManager.PlmMain.AddParameter(command, "@nest_DteLastModification", DbType.DateTime, dtLastCheck);
            ConnexionManager.PlmMain.AddParameter(command, "@userId", DbType.Int32, ValvoNia.Base.CurrentUser.ID);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(command);

            // In the format string, {0} is the join condition and {1} is the nesting id.
            query = string.Format("update [t_eng_dwg_dwg] "
                + "Set nesStatut =" + (int)DrawingStatus.Termine +" , dwg_DteLockMod = NULL	" + Environment.NewLine
                + "where dwgID in (SELECT drawingId FROM VOT_NestingWithLevel WITH (READUNCOMMITTED) WHERE ({0}) AND nesID = {1} and DisplayNestBinStatus = 0 "
                + "and DocRegistering = 1 and nestingStatus = " +(int)DrawingStatus.AProduire+")",
                global::NormeLin.Base.Nesting.JoinCondition.GetJoinFabdetNestdet(true), noNesting);

            global::NormeLin.Plm.Drawing.Drawing_Factory.UpdateStatusToProduction(query, dtLastCheck);
        }

        /// <summary>
        /// Réouvre les nestings du programme
        /// </summary>
        /// <param name="mefId"></param>
        public static void ReopenNestingsForMef(int mefId)
        {
            DateTime dt;
            DbCommand command;

            string query = string.Format("UPDATE [t_eng_nest_nst] with (READUNCOMMITTED) Set nesstatut ={0}" + Environment.NewLine
                + "    , nst_DteLastModification = @nst_DteLastModification	" + Environment.NewLine
                + "    , nest_UsrLastModifyIDn = @userId" + Environment.NewLine, (int)DrawingStatus.Termine);

            query = query + string.Format("where nst_IdMef = @mefId " + Environment.NewLine
                + "and nesStatut >={0}" + Environment.NewLine
                + "AND nesStatut <{1}" + Environment.NewLine, (int)DrawingStatus.DrawnFinalRelease, (int)DrawingStatus.AProduire);

            dt = DateTime.Now;

            command = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(command, "@mefId", DbType.Int32, mefId);

            ConnexionManager.PlmMain.AddParameter(command, "@nst_DteLastModification", DbType.DateTime, dt);
            ConnexionManager.PlmMain.AddParameter(command, "@userId", DbType.Int32, ValvoNia.Base.CurrentUser.ID);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(command);
        }

        /// <summary>
        /// Add a revision in db, following nesting revision rules,options in RevisionSettinsgs:
        /// 1. Increment for each saving, even if machining and links are not done
        /// 2. Increment only when machining and links are done, machining and links dates is compared with lastRev.
        /// </summary>
        /// <param name="noNesting"></param>
        /// <param name="description"></param>
        public static void AddRevisionForNesting(int noNesting, string description)
        {
            DateTime dtLastCheck;
            string query = "";
            DbCommand command2 = null;
            DbCommand command;

            dtLastCheck = DateTime.Now;



            query = query + "INSERT INTO [dbo].[t_eng_nstrev_nstrev] " + Environment.NewLine;
            query = query + "(nesId" + Environment.NewLine;
            query = query + ",nrvPlmVersionNumber" + Environment.NewLine;
            query = query + ",nrvCommitMode" + Environment.NewLine;
            query = query + ",nrvDtSaved" + Environment.NewLine;
            query = query + ",nrvUserId" + Environment.NewLine;
            query = query + ",nrvDescription) " + Environment.NewLine;

            query = query + "select distinct nst_ID" + Environment.NewLine;
            // The new number is one above the highest version number. Because of the inner join, a
            // nesting with no revision row yet inserts nothing.
            query = query + ",max(n.nrvPlmVersionNumber)+1" + Environment.NewLine;
            query = query + ",max(cast(n.nrvCommitMode as int))" + Environment.NewLine;
            query = query + ", @nesLastSavingDate" + Environment.NewLine;
            query = query + ",@userId" + Environment.NewLine;
            query = query + ",@description" + Environment.NewLine;


            query = query + @"FROM [dbo].[t_eng_nest_nst] WITH (READUNCOMMITTED)
			inner join t_eng_nstrev_nstrev as n WITH (READUNCOMMITTED) on [dbo].[t_eng_nest_nst].nst_ID=n.nesId 
			WHERE nst_ID=@noNesting
			group by nst_ID
";

            command = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(command, "@noNesting", DbType.Int32, noNesting);
            ConnexionManager.PlmMain.AddParameter(command, "@description", DbType.String, description);
            ConnexionManager.PlmMain.AddParameter(command, "@nesLastSavingDate", DbType.DateTime, dtLastCheck);
            ConnexionManager.PlmMain.AddParameter(command, "@userId", DbType.Int32, CurrentUser.ID);

            ConnexionManager.PlmMain.ExecDbCommandNonQuery(command);


            // This second statement has no version filter, so it rewrites earlier revisions too.
            // It runs even when the insert added nothing.
            query = @"update t_eng_nstrev_nstrev " + Environment.NewLine;
            query = query + "set nrvCommitMode = 0	, nrvDtSaved = @nesLastSavingDate	, nrvLinksDone = 0, nrvUserId = @userId" + Environment.NewLine;
            query = query + "where nesID = @noNesting" + Environment.NewLine;


            command2 = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(command2, "@noNesting", DbType.Int32, noNesting);
            ConnexionManager.PlmMain.AddParameter(command2, "@nesLastSavingDate", DbType.DateTime, dtLastCheck);
            ConnexionManager.PlmMain.AddParameter(command2, "@userId", DbType.Int32, CurrentUser.ID);

            ConnexionManager.PlmMain.ExecDbCommandNonQuery(command2);
        }

        /// <summary>
        /// Is the nstrev table contain revision > iNoRevision
        /// and same nesting id=nesId?
        /// </summary>
        /// <param name="nesId"></param>
        /// <param name="iNoRevision"></param>
        /// <returns></returns>
        public static bool NeedRevision(int nesId, int iNoRevision)
        {
            DbDataReader reader = null;

            StringBuilder sbr = new StringBuilder();

            DbCommand command2 = null;

            bool localret = false;


            sbr.AppendLine("SELECT nesId");
            sbr.AppendLine("FROM [dbo].[t_eng_nstrev_nstrev] WITH (READUNCOMMITTED)");
            sbr.AppendLine("WHERE nesId = @nesId");
            sbr.AppendLine("AND nrvPlmVersionNumber > @rev");
            sbr.AppendLine("AND nrvLinksDone = 1");
            sbr.AppendLine("AND nrvMachiningDone = 1");

            command2 = ConnexionManager.PlmMain.GetCommand(sbr.ToString());
            ConnexionManager.PlmMain.AddParameter(command2, "@nesId", DbType.Int32, nesId);
            ConnexionManager.PlmMain.AddParameter(command2, "@rev", DbType.Int32, iNoRevision);

            try
            {
                reader = ConnexionManager.PlmMain.GetReader(command2);
                localret = reader.HasRows;

                // The first reader is closed before the second command runs. The finally block
                // closes whichever reader is current.
                if (!localret)
                {
                    reader.Close();

                    sbr.Clear();

                    sbr.AppendLine("SELECT nesId");
                    sbr.AppendLine("FROM [dbo].[t_eng_nstrev_nstrev] WITH (READUNCOMMITTED)");
                    sbr.AppendLine("WHERE nesId = @nesId");
                    sbr.AppendLine("AND nrvPlmVersionNumber > @rev");

                    command2 = ConnexionManager.PlmMain.GetCommand(sbr.ToString());
                    ConnexionManager.PlmMain.AddParameter(command2, "@nesId", DbType.Int32, nesId);
                    ConnexionManager.PlmMain.AddParameter(command2, "@rev", DbType.Int32, iNoRevision - 1);

                    reader = ConnexionManager.PlmMain.GetReader(command2);
                    localret = reader.HasRows;
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }

            return localret;
        }

        /// <summary>
        /// Returns the lowest detail status of one nesting. Only details with a status other than
        /// 40 or 100, a non-empty sort key and creation within 365 days count. The scalar is
        /// converted through ToInt32(0).
        /// </summary>
        public static ValvoNia.Base.Enums.DrawingStatus GetMinStatusDrawingForNesting(int nesId)
        {
            string query = "select min(nesStatut) from t_eng_nest_nst WITH (READUNCOMMITTED)" + Environment.NewLine;
            query = query + "inner join t_eng_nstdet_nestdet WITH (READUNCOMMITTED) ON (" + global::NormeLin.Base.Nesting.JoinCondition.GetJoinFabdetNestdet(true) + ")" + Environment.NewLine;
            query = query + "where ((nesStatut not in(100, 40) AND nst_CleTri IS NOT NULL AND LEN(nst_CleTri)>0) and datediff(day, nst_DteCreation, getdate()) < 365)" + Environment.NewLine;
            query = query + " and nst_id = " + nesId;

            DbCommand command = ConnexionManager.PlmMain.GetCommand(query);
            return ((DrawingStatus)command.ExecuteScalar().ToInt32(0));
        }

        /// <summary>
        /// Returns true when the nesting passes the need filter, is under 365 days old, has
        /// nst_Dorrevik 0, and has a last-revision, version-0 history row for one of the given
        /// rows. An empty list writes 1 = 0, so the EXISTS fails. [11, 12] gives "(dwh_PrgProRow
        /// =11 or dwh_PrgProRow=12)". ExecuteScalar returns null when no row comes back, which
        /// gives false.
        /// </summary>
        public static bool NestingNeedUpdateStatus(int nesId, List<int> bradavanLnk)
        {
            int i;
            string query = @"Select t_eng_nest_nst.nst_ID" + Environment.NewLine;

            query = query + "from t_eng_nest_nst WITH (READUNCOMMITTED)" + Environment.NewLine;
            query = query + "inner join t_eng_nstdet_nestdet WITH (READUNCOMMITTED) on t_eng_nstdet_nestdet.nesId = nst_ID" + Environment.NewLine;
            query = query + "WHERE nst_Dorrevik = 0 and ((nesStatut Not in (100, 40) and nst_CleTri IS not NULL and LEN(nst_CleTri)>0) or (select Max(ncy_QtyNeededInNesting) from t_eng_nest_ncy where ncy_IdNst = nst_ID) > 0)" + Environment.NewLine;
            query = query + "and exists (select dwh_PrgProRow from t_eng_dwh_dwghistory WITH (READUNCOMMITTED) where dwh_LastRev = 1 and dwh_nvrVersionNumber=0 and" + Environment.NewLine;

            if (bradavanLnk.Count == 0)
            {
                query = query + "1 = 0" + Environment.NewLine;
            }
            else if (bradavanLnk.Count == 1)
            {
                query = query + "t_eng_dwh_dwghistory.dwh_PrgProRow =" + bradavanLnk[0] + Environment.NewLine;

            }
            else
            {
                query = query + "(t_eng_dwh_dwghistory.dwh_PrgProRow =" + bradavanLnk[0];

                for (i = 1; i < bradavanLnk.Count; i++)
                {
                    query = query + " or t_eng_dwh_dwghistory.dwh_PrgProRow=" + bradavanLnk[i];
                }

                query = query + ")" + Environment.NewLine;
            }

            query = query + ") and datediff(day, nst_DteCreation, getdate()) < 365 and nst_ID=" + nesId;

            DbCommand command = ConnexionManager.PlmMain.GetCommand(query);

            if (command.ExecuteScalar() != null)
            {
                return true;

            }
            return false;
        }

        /// <summary>
        /// Returns a project id from a need row of the nesting that still needs more than zero.
        /// With no ORDER BY, which qualifying row comes first is not fixed. If no row exists,
        /// ExecuteScalar returns null and ToString throws; a NULL program id gives empty text that
        /// int.Parse rejects. Both cases land in the catch and return -1.
        /// </summary>
        public static int GetFirstProjectForNesting(int nesId)
        {
            int ret;
            string query = string.Empty;

            query = query + "SELECT TOP 1 cast(ncy_PgmID as int) as pgm_ID FROM [dbo].[t_eng_nest_ncy]" + Environment.NewLine;
            query = query + "WHERE ncy_QtyNeededInNesting > 0 AND ncy_IdNst =" + nesId + Environment.NewLine;

            DbCommand command = ConnexionManager.PlmMain.GetCommand(query);

            try
            {
                ret = int.Parse(command.ExecuteScalar().ToString());

            }
            catch
            {
                ret = -1;
            }

            return ret;
        }

        /// <summary>
        /// Tests whether a nest row joined to a detail row of object type 10 or 95 for this nesting
        /// has a monitoring link. The first link value found is compared with zero, so a link id of
        /// 0 or below counts as false.
        /// </summary>
        public static bool HasProcessingMonitorMan(int nesId)
        {
            DbCommand command;

            string query = "";

            query = query + "SELECT ncyMonitoringManMachLnk" + Environment.NewLine;
            query = query + " from t_eng_nst_nest WITH (READUNCOMMITTED) " + Environment.NewLine;
            query = query + "inner join t_eng_nstdet_nestdet WITH (READUNCOMMITTED) on objId = t_eng_nst_nest.ncyMonitoringManMachLnk" + Environment.NewLine;
            query = query + "and t_eng_nstdet_nestdet.pmpRowIdn = t_eng_nst_nest.rowId" + Environment.NewLine;
            query = query + "and t_eng_nstdet_nestdet.nesIdLnk = t_eng_nst_nest.lnkCde" + Environment.NewLine;

            query = query + "and objTyp in (10,95)" + Environment.NewLine;

            query = query + "where nestdetNestIdnLnk = @nesId" + Environment.NewLine;
            query = query + "and ncyMonitoringManMachLnk is not null" + Environment.NewLine;

            command = ConnexionManager.Default.GetCommand(query);

            ConnexionManager.PlmMain.AddIntParameter(command, "@nesId", nesId);

            return command.ExecuteScalar().ToInt32(0) > 0;
        }

        /// <summary>
        /// Returns true when the company has at least one nesting with nesTyp 40.
        /// </summary>
        public static bool AnyPlateNesting(int cpyId)
        {
            DbCommand command;
            string query = @"Select count(*) from [dbo].[t_eng_nest_nst] nst
                    WHERE nesTyp =40
                    and mef_comID =@cpyId";

            command = ConnexionManager.Default.GetCommand(query);
            ConnexionManager.PlmMain.AddIntParameter(command, "@cpyId", cpyId);
            return command.ExecuteScalar().ToInt32(0) > 0;
        }

    }
    #endregion
}
