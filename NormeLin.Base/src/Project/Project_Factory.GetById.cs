/*
 * Loads project rows into Project_Table instances, either through stored procedures named in Param
 * or through SQL text built here by string concatenation and run with GetSPTableEtDataAdapter.
 * Each query method picks a connection (the caller's, else ConnexionManager.PlmMain, or
 * ConnexionManager.Default for contract lookups), builds a command, fills an SP_DataTable and
 * wraps it. Every call that reaches the database overwrites the shared static _dataAdapter, so it
 * holds the adapter of the most recent load only. Error handling differs: GetById and GetByIds
 * rethrow, GetByContractIds logs and returns null, and the other try-wrapped methods return null
 * without logging.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Enums;
using NormeLin.Base.Properties;

namespace NormeLin.Base.Project
{
    using Param = ValvoNia.Base.Param;
    public static partial class Project_Factory
    {
        public static Project_Table GetById(int COM_ID, ConnectionFlavorBase cnxObject = null, bool contract = false, bool addComSrcIds = false)
        {
            // A null connection falls back to the main PLM connection.
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            // Only when neither flag is set is the stored procedure used; everything after this
            // line serves the flagged cases.
            if (!contract && !addComSrcIds)
                return new Project_Table(cnxObject.GetSPById(Param.ProjectDataBase, Param.SpProjectGetById, COM_ID, ref _dataAdapter));

            SP_DataTable dt = null;
            // The select list starts with COM_NAM and gets SRCS_COM_ID next when addComSrcIds is
            // set; the contract flag adds nothing to the list itself.
            var sRequeteGetById =
                $"SELECT COM_NAM{",SRCS_COM_ID".If(addComSrcIds)}{"".If(contract)}" + Environment.NewLine;
            // COM_ID is selected only in the addComSrcIds case, qualified with PROJET because the
            // joined keys table also has a COM_ID column.
            if (addComSrcIds)
                sRequeteGetById += ",PROJET.COM_ID";

            sRequeteGetById += @",COM_ACTIF
,COM_ARCHIVE,COM_ARCHIVAGE_DATE,COM_ARCHIVE_DATE_FORCE,COM_ARCHIVE_ENCOURS,COM_BUDGET_HT
,COM_CLIENT_CNT_ID,COM_CNT_ID,COM_COMPTAB_PLAN,COM_CONCEPTEUR_CAO,COM_DATE_FIN,COM_DATE_FIN_CONTRAT_SAV,COM_DATE_RESP
,COM_DELAI_FABRICATION,COM_DELAI_LIVRAISON,COM_DESCRIPTION,COM_EMAIL_RESP,COM_ETUDE_MINUTES,COM_FORMAT_IMPRESSION
,COM_GARANTIE,COM_IMAGE,COM_MODIF_DATE,COM_MODIF_USR_ID_WINDOWS,COM_MODIF_USR_ID_WINDOWS_DESKTOP,COM_NUM_ORIGINE
,COM_PIC_LINE,COM_PIC_SITE,COM_POIDS_ASSEMBLE,COM_PRIORITE_FABRICATION,COM_REF,COM_STATUT,COM_STATUT_DATE
,COM_STOCK_KO,COM_TPS_AFF_EX_FRAIS_COUP_WATER_LINE,COM_TPS_AFF_INQ_OPER_COUPE_TUBE,COM_TPS_AFF_INQ_OPER_COUP_WATER_LINE_M,COM_TPS_AFF_MANUELLE
,COM_TPS_AFF_REC_COUPE_TUBE,COM_TPS_AFF_REC_DIFF_AUTRES_OPER,COM_TPS_AFF_REC_DIFF_AUTRES_OPER_M,COM_TPS_AFF_REC_DIFF_COUP_WATER_LINE_M
,COM_UNITE_DEMO_ID,COM_UNITE_ID,COM_USR_ID_RESP,COM_USR_ID_RESP_ADD
,TUB_ACCESSOIREPROD_FABRIC ,TUB_ACHAT ,TUB_EVVETIA ,TUB_ALIASTEXTE ,TUB_AS_3D ,TUB_ASB ,TUB_ASP_HOLD_TO_RUN ,TUB_ASP_HOLD_TO_RUN_BOTH_PIPES
,TUB_ASP_HOLD_TO_RUN_ENTRY_PIPE ,TUB_ASP_HOLD_TO_RUN_EXIT_PIPE ,TUB_ASP_SAFETY_FENCE_REQUIRED ,TUB_ASP_TYPE_CLEARANCE_RECT
,TUB_B500 ,TUB_BORDBRIDE ,TUB_BORDBRIDE_NUENUE ,TUB_BORDBRIDE_NUXX ,TUB_BORDBRIDE_XXNUE ,TUB_BORDBRIDE_XXXX ,TUB_CALC_WALL_LEFT
,TUB_CALC_WALL_RIGHT ,TUB_CONT_ENTREE_ROBOT_NOMBRE ,TUB_CONT_ENTREE_ROBOT_NUM_PCE ,TUB_CONT_SORTIE_ROBOT_NOMBRE
,TUB_CONT_SORTIE_ROBOT_NUM_PCE ,TUB_DEBUG_TIME ,TUB_DEBUG_XML_PATH ,TUB_DELETE ,TUB_EG_DATE_PRV ,TUB_EG_REPETITIONS
,TUB_EG_USR_PRENOM ,TUB_ELO_NAME ,TUB_ELO_NOMBRE ,TUB_ENT_CONT_ENCOMBRELIE ,TUB_EV_NOMBRE ,TUB_EV_NUMPCE ,TUB_EV_TYPE
,TUB_FAPRES_POIDSLINEAIRE,TUB_FLAG_EXC ,TUB_FORM_ENROULE ,TUB_GAB_NOMBRE ,TUB_GAB_NUM_PCE ,TUB_GAB_TYPE ,TUB_GENERE_3ALLAN
,TUB_GG_DATE_PRV ,TUB_GG_INFO1 ,TUB_GG_INFO3 ,TUB_GG_INFO5 ,TUB_GG_TUBES1 ,TUB_GG_TUBES2 ,TUB_GG_TUBES3 ,TUB_GG_TYPE_INFO
,TUB_GRAPH_REF ,TUB_GRAPH_REF_BASE ,TUB_ICP_DATE_CLEAN ,TUB_ICP_OFF_LINE ,TUB_ICP_PATH_PROG_3D ,TUB_ICP_RETOUR_3D
,TUB_ICP_RETOUR_FAITE ,TUB_ICP_TYPE ,TUB_INFO1 ,TUB_INFO1_B ,TUB_INFO3 ,TUB_INFO3_B ,TUB_INFO5 ,TUB_INFO5_B ,TUB_INFO6 ,TUB_INFO7
,TUB_INV ,TUB_KIT_DOSSIER_EG ,TUB_KIT_LISTE_MAT ,TUB_KIT_POCHETTE ,TUB_LOT ,TUB_MA_SWITCH_COMMUT_MAN_AUTO
,TUB_MA_SWITCH_COMMUT_MAN_AUTO_0_10 ,TUB_MAPLE_IMPORT ,TUB_MEFEQUIP_1_KIT_NOM,TUB_MEFEQUIP_1_KIT_SCRIPT ,TUB_MEFEQUIP_CMND_NUM_SERIE
,TUB_MEFEQUIP_QPRO_ID ,TUB_MEFEQUIP_SCRIPT ,TUB_MEFEQUIP_TIROIR_ID ,TUB_MMO_TYPE_SWITCH
,TUB_N1 ,TUB_NOMBRE_ALU_POS ,TUB_NOMBRE_TAMPON ,TUB_NR_NESTING_AVEC_ZONE_CHGT ,TUB_NSPAN ,TUB_OF_NOMBRE_POSTES
,TUB_OF_NOMBRE_POSTES_OVERIDE ,TUB_OF_RCH ,TUB_PLAQUETTE ,TUB_PLAQUETTE_BORDBRIDE ,TUB_PLAQUETTE_ENTREE
,TUB_PLAQUETTE_OFTPOSTELINE ,TUB_PLAQUETTE_OFTPOSTELINE2 ,TUB_PLAQUETTE_OFTPOSTELINE3 ,TUB_PLAQUETTE_OFTPOSTELINE4
,TUB_PLAQUETTE_SORTIE1 ,TUB_PLAQUETTE_SORTIE2 ,TUB_PLAQUETTE_SORTIE3 ,TUB_PLAQUETTE_SORTIE4 ,TUB_PLAQUETTE_SORTIE5
,TUB_PN_POSTE_CENTRAL ,TUB_PN_POSTE_CHARGEMENT ,TUB_PRG_CFP ,TUB_PRG_ICP ,TUB_PRG_STANDARD ,TUB_PRODUCTION_MOYEN
,TUB_QUILLE_NOMBRE ,TUB_QUILLE_TYPE ,TUB_RSS_PCE_BINAIRE_PIPE ,TUB_RSS_PCE_BINAIRE_VIS ,TUB_SAV_INFO ,TUB_SAV_TEMPS_PREV
,TUB_SDD ,TUB_SEUIL_SORTIE1 ,TUB_SEUIL_SORTIE2 ,TUB_SEUIL_SORTIE3 ,TUB_STD ,TUB_TENP_TYPE ,TUB_TTUB_BP_STOCK,TUB_TUB,
TUB_TYPE_DERO ,TUB_URL_DGN1 ,TUB_URL_DGN2 ,TUB_URL_DGN3,TUB_ZONE_CHGT_MULTIPLE" + Environment.NewLine;

            sRequeteGetById += @" FROM PROJET " + Environment.NewLine;
            // The keys join is added only for addComSrcIds without contract; as an inner join it
            // drops a project that has no row in PROJECT_KEYS, so the returned table can be empty.
            if (!contract && addComSrcIds)
                sRequeteGetById += "INNER JOIN COMPTABILITY_INTERFACE.dbo.PROJECT_KEYS AS PK ON PROJET.COM_ID = PK.COM_ID" + Environment.NewLine;
            sRequeteGetById += "WHERE PROJET.COM_ID = @COM_ID" + Environment.NewLine;

            try
            {
                var cmd = cnxObject.GetCommand(sRequeteGetById);
                // The id is bound as an Int32 parameter matching the @COM_ID placeholder rather
                // than spliced into the text.
                ConnexionManager.PlmMain.AddParameter(cmd, "COM_ID", DbType.Int32, COM_ID);

                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                // Clears the read-only flag on SRCS_COM_ID so callers can assign values in that
                // column; writing to a read-only DataColumn throws ReadOnlyException.
                if (addComSrcIds)
                    dt.Columns[SqlTables.Project.SRCS_COM_ID].ReadOnly = false;

                return new Project_Table(dt);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Loads several projects at once, binding the whole id set as one list parameter for the
        /// IN clause. Only MS SQL connection flavors support that; any other flavor raises
        /// ArgumentOutOfRangeException, which the catch rethrows.
        /// </summary>
        public static Project_Table GetByIds(HashSet<int> comIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            SP_DataTable dt = null;

            var sRequeteGet =
                $"SELECT {"COM_NAM"}{""}" + Environment.NewLine;

            sRequeteGet += @",COM_ACTIF
            ,COM_ARCHIVE,COM_ARCHIVAGE_DATE,COM_ARCHIVE_DATE_FORCE,COM_ARCHIVE_ENCOURS,COM_BUDGET_HT
            ,COM_CLIENT_CNT_ID,COM_CNT_ID,COM_COMPTAB_PLAN,COM_CONCEPTEUR_CAO,COM_DATE_FIN,COM_DATE_FIN_CONTRAT_SAV,COM_DATE_RESP
            ,COM_DELAI_FABRICATION,COM_DELAI_LIVRAISON,COM_DESCRIPTION,COM_EMAIL_RESP,COM_ETUDE_MINUTES,COM_FORMAT_IMPRESSION
            ,COM_GARANTIE,COM_IMAGE,COM_MODIF_DATE,COM_MODIF_USR_ID_WINDOWS,COM_MODIF_USR_ID_WINDOWS_DESKTOP,COM_NUM_ORIGINE
            ,COM_PIC_LINE,COM_PIC_SITE,COM_POIDS_ASSEMBLE,COM_PRIORITE_FABRICATION,COM_REF,COM_STATUT,COM_STATUT_DATE
            ,COM_STOCK_KO,COM_TPS_AFF_EX_FRAIS_COUP_WATER_LINE,COM_TPS_AFF_INQ_OPER_COUPE_TUBE,COM_TPS_AFF_INQ_OPER_COUP_WATER_LINE_M,COM_TPS_AFF_MANUELLE
            ,COM_TPS_AFF_REC_COUPE_TUBE,COM_TPS_AFF_REC_DIFF_AUTRES_OPER,COM_TPS_AFF_REC_DIFF_AUTRES_OPER_M,COM_TPS_AFF_REC_DIFF_COUP_WATER_LINE_M
            ,COM_UNITE_DEMO_ID,COM_UNITE_ID,COM_USR_ID_RESP,COM_USR_ID_RESP_ADD
            ,TUB_ACCESSOIREPROD_FABRIC ,TUB_ACHAT ,TUB_EVVETIA ,TUB_ALIASTEXTE ,TUB_AS_3D ,TUB_ASB ,TUB_ASP_HOLD_TO_RUN ,TUB_ASP_HOLD_TO_RUN_BOTH_PIPES
            ,TUB_ASP_HOLD_TO_RUN_ENTRY_PIPE ,TUB_ASP_HOLD_TO_RUN_EXIT_PIPE ,TUB_ASP_SAFETY_FENCE_REQUIRED ,TUB_ASP_TYPE_CLEARANCE_RECT
            ,TUB_B500 ,TUB_BORDBRIDE ,TUB_BORDBRIDE_NUENUE ,TUB_BORDBRIDE_NUXX ,TUB_BORDBRIDE_XXNUE ,TUB_BORDBRIDE_XXXX ,TUB_CALC_WALL_LEFT
            ,TUB_CALC_WALL_RIGHT ,TUB_CONT_ENTREE_ROBOT_NOMBRE ,TUB_CONT_ENTREE_ROBOT_NUM_PCE ,TUB_CONT_SORTIE_ROBOT_NOMBRE
            ,TUB_CONT_SORTIE_ROBOT_NUM_PCE ,TUB_DEBUG_TIME ,TUB_DEBUG_XML_PATH ,TUB_DELETE ,TUB_EG_DATE_PRV ,TUB_EG_REPETITIONS
            ,TUB_EG_USR_PRENOM ,TUB_ELO_NAME ,TUB_ELO_NOMBRE ,TUB_ENT_CONT_ENCOMBRELIE ,TUB_EV_NOMBRE ,TUB_EV_NUMPCE ,TUB_EV_TYPE
            ,TUB_FAPRES_POIDSLINEAIRE,TUB_FLAG_EXC ,TUB_FORM_ENROULE ,TUB_GAB_NOMBRE ,TUB_GAB_NUM_PCE ,TUB_GAB_TYPE ,TUB_GENERE_3ALLAN
            ,TUB_GG_DATE_PRV ,TUB_GG_INFO1 ,TUB_GG_INFO3 ,TUB_GG_INFO5 ,TUB_GG_TUBES1 ,TUB_GG_TUBES2 ,TUB_GG_TUBES3 ,TUB_GG_TYPE_INFO
            ,TUB_GRAPH_REF ,TUB_GRAPH_REF_BASE ,TUB_ICP_DATE_CLEAN ,TUB_ICP_OFF_LINE ,TUB_ICP_PATH_PROG_3D ,TUB_ICP_RETOUR_3D
            ,TUB_ICP_RETOUR_FAITE ,TUB_ICP_TYPE ,TUB_INFO1 ,TUB_INFO1_B ,TUB_INFO3 ,TUB_INFO3_B ,TUB_INFO5 ,TUB_INFO5_B ,TUB_INFO6 ,TUB_INFO7
            ,TUB_INV ,TUB_KIT_DOSSIER_EG ,TUB_KIT_LISTE_MAT ,TUB_KIT_POCHETTE ,TUB_LOT ,TUB_MA_SWITCH_COMMUT_MAN_AUTO
            ,TUB_MA_SWITCH_COMMUT_MAN_AUTO_0_10 ,TUB_MAPLE_IMPORT ,TUB_MEFEQUIP_1_KIT_NOM,TUB_MEFEQUIP_1_KIT_SCRIPT ,TUB_MEFEQUIP_CMND_NUM_SERIE
            ,TUB_MEFEQUIP_QPRO_ID ,TUB_MEFEQUIP_SCRIPT ,TUB_MEFEQUIP_TIROIR_ID ,TUB_MMO_TYPE_SWITCH
            ,TUB_N1 ,TUB_NOMBRE_ALU_POS ,TUB_NOMBRE_TAMPON ,TUB_NR_NESTING_AVEC_ZONE_CHGT ,TUB_NSPAN ,TUB_OF_NOMBRE_POSTES
            ,TUB_OF_NOMBRE_POSTES_OVERIDE ,TUB_OF_RCH ,TUB_PLAQUETTE ,TUB_PLAQUETTE_BORDBRIDE ,TUB_PLAQUETTE_ENTREE
            ,TUB_PLAQUETTE_OFTPOSTELINE ,TUB_PLAQUETTE_OFTPOSTELINE2 ,TUB_PLAQUETTE_OFTPOSTELINE3 ,TUB_PLAQUETTE_OFTPOSTELINE4
            ,TUB_PLAQUETTE_SORTIE1 ,TUB_PLAQUETTE_SORTIE2 ,TUB_PLAQUETTE_SORTIE3 ,TUB_PLAQUETTE_SORTIE4 ,TUB_PLAQUETTE_SORTIE5
            ,TUB_PN_POSTE_CENTRAL ,TUB_PN_POSTE_CHARGEMENT ,TUB_PRG_CFP ,TUB_PRG_ICP ,TUB_PRG_STANDARD ,TUB_PRODUCTION_MOYEN
            ,TUB_QUILLE_NOMBRE ,TUB_QUILLE_TYPE ,TUB_RSS_PCE_BINAIRE_PIPE ,TUB_RSS_PCE_BINAIRE_VIS ,TUB_SAV_INFO ,TUB_SAV_TEMPS_PREV
            ,TUB_SDD ,TUB_SEUIL_SORTIE1 ,TUB_SEUIL_SORTIE2 ,TUB_SEUIL_SORTIE3 ,TUB_STD ,TUB_TENP_TYPE ,TUB_TTUB_BP_STOCK,TUB_TUB,
            TUB_TYPE_DERO ,TUB_URL_DGN1 ,TUB_URL_DGN2 ,TUB_URL_DGN3,TUB_ZONE_CHGT_MULTIPLE" + Environment.NewLine;

            // Table names come from SqlTables, with the aliases PROJET and PK that the join and
            // WHERE clause rely on; the inner join keeps only ids present in the project keys
            // table.
            sRequeteGet += @" FROM " + SqlTables.Project.Table + " AS PROJET " + Environment.NewLine;
            sRequeteGet += $"INNER JOIN {SqlTables.ProjectKeys.Table} AS PK ON PROJET.COM_ID = PK.COM_ID" + Environment.NewLine;
            sRequeteGet += "WHERE PROJET.COM_ID IN @COM_IDS" + Environment.NewLine;
            try
            {
                var cmd = cnxObject.GetCommand(sRequeteGet);

                if (cnxObject is ConnectionMsSqlBase con)
                    con.AddIdListParameter(cmd, comIds, "COM_IDS");
                else
                    throw new ArgumentOutOfRangeException("Wrong connection flavor / can only be ConnectMSSQL");

                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                return new Project_Table(dt);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Stored-procedure lookup of a company's projects; unlike the other methods its connection
        /// parameter is typed ConnectionMsSql. There is no try block, so errors reach the caller.
        /// </summary>
        public static Project_Table GetAllFieldsByCpyId(int cpyId, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            return new Project_Table(cnxObject.GetSPById(Param.ProjectDataBase, Param.SpProjectGetAllFieldsByCpyId, cpyId, ref _dataAdapter));
        }

        /// <summary>
        /// Always runs on the main PLM connection; exceptions propagate.
        /// </summary>
        public static Project_Table GetByCntId(int CNT_ID)
            => new Project_Table(ConnexionManager.PlmMain.GetSPById(Param.ProjectDataBase, Param.SpProjectGetByCntId, CNT_ID, ref _dataAdapter));

        /// <summary>
        /// Builds the query with sRequeteGetByCpyIdCntIdComId, passing -1 in the project-id
        /// position, and returns null on any failure, including a missing column in the result.
        /// </summary>
        public static Project_Table GetByCntIdAndCpyId(int CPY_ID, int CNT_ID, bool OnlyProjectWithPhase, bool IncludeArchived, string VirtualFilter, 
            bool withPceChk = false, bool loadDrawingPriority = false, bool loadItemQuantity = false)
        {
            DbCommand cmd = null;
            SP_DataTable dt = null;

            try
            {
                string sSqlGetByCpyIDCntID =
                    sRequeteGetByCpyIdCntIdComId(CPY_ID, CNT_ID, -1, OnlyProjectWithPhase, IncludeArchived, true, VirtualFilter, withPceChk, loadDrawingPriority, loadItemQuantity);
                cmd = ConnexionManager.PlmMain.GetCommand(sSqlGetByCpyIDCntID);

                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                // The DataColumnCollection indexer returns null for an unknown name, so if the
                // built query lacks SRCS_COM_ID (or STOCK_ERROR when withPceChk is set) this line
                // throws and the method returns null instead of a table.
                dt.Columns[SqlTables.Project.SRCS_COM_ID].ReadOnly = false;
                if (withPceChk) dt.Columns["STOCK_ERROR"].ReadOnly = false;

                return new Project_Table(dt);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Maps contract ids to their projects, returning only CNT_ID and COM_ID. It defaults to
        /// ConnexionManager.Default rather than the main PLM connection, and logs any exception
        /// before returning null.
        /// </summary>
        public static Project_Table GetByContractIds(HashSet<int> contractIds, int companyId = -1, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            SP_DataTable dt = null;

            try
            {
                // A null or empty set returns null before any command is built, so a null result
                // means either no input or a failure.
                if (contractIds == null ||
                    !contractIds.Any())
                    return null;

                // A single id uses a plain equality and an int parameter, which works on any
                // connection flavor; for example {42} gives CNT_ID = @cnt_id, while {42, 43} gives
                // CNT_ID IN @cnt_ids and needs an MS SQL connection for the list parameter.
                int? contractIdIfOneInList = contractIds.Count == 1 ? contractIds.First() : (int?)null;

                string sSqlGetByContractIds
                    = @"SELECT CNT_ID, COM_ID FROM PROJET
WHERE ";
                if (contractIdIfOneInList != null)
                    sSqlGetByContractIds += "CNT_ID = @cnt_id " + "/**PID**/".If(companyId > 0);
                else
                    sSqlGetByContractIds += "CNT_ID IN @cnt_ids " + "/**PID**/".If(companyId > 0);

                var cmd = cnxObject.GetCommand(sSqlGetByContractIds);

                if (contractIdIfOneInList != null)
                    cnxObject.AddIntParameter(cmd, "cnt_id", contractIdIfOneInList.Value);
                else if(cnxObject is ConnectionMsSqlBase con)
                    con.AddIdListParameter(cmd, contractIds, "cnt_ids");
                else
                    throw new ArgumentOutOfRangeException("Wrong connection flavor / can only be ConnectMSSQL");

                if (companyId > 0)
                {
                    cnxObject.AddIntParameter(cmd, "pid", companyId);
                }

                _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                return new Project_Table(dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
        }
        
        /// <summary>
        /// Lists a company's active, non-standard projects that pass a long chain of stock and
        /// status checks, with piece totals and nesting counts joined in. The SQL has three layers:
        /// an inner query (OQ) computing per-project status columns through database functions, a
        /// middle one (HBT) adding PCE_TOTAL and filtering on those computed columns, and an outer
        /// one joining NEST_RESULT and sorting by COM_REF then COM_NUM_ORIGINE. Returns null on any
        /// exception.
        /// </summary>
        public static Project_Table GetProjectWithoutStandardWithNestingInfo(int cpyId, MefArchiveStatusFilter archiveStatusFilter, List<MefStatusFilter> statusFilter, bool onlyStockError = false)
        {
            DbCommand cmd = null;
            SP_DataTable dt = null;

            try
            {
                string sSqlGetByCpyID = string.Format(@"
Select * {0}from (
SELECT * FROM (
SELECT Distinct PROJET.COM_ID, COM_NAM, COM_REF, CNT_REF, PROJET.CNT_ID, CONTRACT.CPY_ID, COM_NUM_ORIGINE, {1} as REQUESTED_CPY_ID
, COM_ACTIF, COM_DELETE, TUB_STD, COM_STOCK_OK, STOCK_PROCESSING, PROJET.COM_STOCK_KO
, (select dbo.ReturnMefStatusOfProjectID( PROJET.COM_ID, {2} )) as COM_STATUT", "/**PID**/".If(onlyStockError), cpyId, 100);
                sSqlGetByCpyID += ", COM_ARCHIVE" + Environment.NewLine;
                // Each status column calls the same function with a different fixed code; the
                // aliases are referenced by name in the HBT filters, so renaming one means
                // updating those filters too.
                sSqlGetByCpyID += ", (select dbo.ReturnMefStatusOfProjectID( PROJET.COM_ID, 111 )) as STATUS_DORREVIK" + Environment.NewLine;
                sSqlGetByCpyID += ", (select dbo.ReturnMefStatusOfProjectID( PROJET.COM_ID, 121 )) as STATUS_OF" + Environment.NewLine;
                sSqlGetByCpyID += ", (select dbo.ReturnMefStatusOfProjectID( PROJET.COM_ID, 131 )) as STATUS_PROD" + Environment.NewLine;
                sSqlGetByCpyID += ", (select dbo.ReturnMefStatusOfProjectID( PROJET.COM_ID, 141 )) as STATUS_DET" + Environment.NewLine;
                sSqlGetByCpyID += ", (select dbo.ReturnMefStatusOfProjectID( PROJET.COM_ID, 171 )) as STATUS_EMB" + Environment.NewLine;
                sSqlGetByCpyID += ", (select dbo.ReturnMefStatusOfProjectID( PROJET.COM_ID, 155 )) as STOCK_ERROR" + Environment.NewLine;
                // STOCK_ERROR_STD and ASSIGNABLE count the project's part rows whose IS_ASSIGNABLE
                // is 0 and 1 respectively.
                sSqlGetByCpyID += ", (select count(*) from WORKING_TO_TEX_PROGRAM_INDIVIDUAL_PARTS where COM_ID = PROJET.COM_ID AND WORKING_TO_TEX_PROGRAM_INDIVIDUAL_PARTS.IS_ASSIGNABLE = 0) as STOCK_ERROR_STD" + Environment.NewLine;
                sSqlGetByCpyID += ", (select count(*) from WORKING_TO_TEX_PROGRAM_INDIVIDUAL_PARTS where COM_ID = PROJET.COM_ID AND WORKING_TO_TEX_PROGRAM_INDIVIDUAL_PARTS.IS_ASSIGNABLE = 1) as ASSIGNABLE" + Environment.NewLine;
                sSqlGetByCpyID += ", (select dbo.ReturnProjectStandardFlagForAllTage( PROJET.COM_ID )) as IS_STANDARD" + Environment.NewLine;
                sSqlGetByCpyID += ", (select dbo.ReturnProjectLockedForAllTage( PROJET.COM_ID )) as IS_LOCKED" + Environment.NewLine;
                sSqlGetByCpyID += " FROM [PROJET]" + Environment.NewLine;

                // The state join depends on the filters: a list holding only NotUsed with a
                // non-Null archive filter joins on the archive-derived state condition; a list
                // whose first entry is not NotUsed joins on MEF_STATUS IN the enum values; an
                // empty list, or any other list starting with NotUsed, adds no join. A null list
                // throws and the method returns null.
                if (statusFilter.Count == 1 && statusFilter[0] == MefStatusFilter.NotUsed && archiveStatusFilter != MefArchiveStatusFilter.Null)
                    sSqlGetByCpyID += string.Format(" INNER JOIN dbo.fct_MEF_STATE_PER_PROJECT({0}) AS MEF_STATE ON PROJET.COM_ID = MEF_STATE.COM_ID AND MEF_STATE.MEF_STATE {1}",
                        cpyId, EnumHelper.NewMefStateConditionFromArchiveStatus(archiveStatusFilter));
                else if (statusFilter.Count >= 1 && statusFilter[0] != MefStatusFilter.NotUsed) // if we are not selecting NONE STATUS
                {
                    // Enum values are cast to int and comma-joined, so filters with values 3 and 5
                    // give MEF_STATUS IN (3,5).
                    var bradavanStatus = new List<int>();
                    statusFilter.ForEach((status) =>
                    {
                        bradavanStatus.Add((int)status);
                    });
                    sSqlGetByCpyID += string.Format(" INNER JOIN dbo.fct_MEF_STATE_PER_PROJECT({0}) AS MEF_STATE ON PROJET.COM_ID = MEF_STATE.COM_ID AND MEF_STATE.MEF_STATUS IN ({1})",
                        cpyId, string.Join(",", bradavanStatus));
                }

                // The left join keeps projects without a contract row at this stage, but the
                // CPY_ID = cpyId test below then drops them, since CPY_ID comes from CONTRACT and
                // is NULL for them.
                sSqlGetByCpyID += " LEFT OUTER JOIN CONTRACT ON PROJET.CNT_ID = CONTRACT.CNT_ID" + Environment.NewLine;
                // These filters run on stored PROJET columns before the computed status columns
                // exist; PROJET.COM_STATUT is qualified because the select list also defines a
                // computed column named COM_STATUT.
                sSqlGetByCpyID += " where COM_ACTIF > 0" + Environment.NewLine;
                sSqlGetByCpyID += "      AND COM_DELETE IS NULL" + Environment.NewLine;
                sSqlGetByCpyID += "      AND TUB_STD <> 2" + Environment.NewLine;
                sSqlGetByCpyID += "      AND COM_STOCK_OK = 0" + Environment.NewLine;
                sSqlGetByCpyID += "      AND PROJET.com_statut <> 3" + Environment.NewLine;
                sSqlGetByCpyID += "      AND PROJET.COM_STATUT < 32" + Environment.NewLine;
                // Param.bPreAssemblage switches two clauses: when set it also excludes stored
                // status 31 and later accepts DOSSIER_EG_PRET_AVANT_CDE = 1 or NULL; when clear it
                // requires exactly 1.
                if (Param.bPreAssemblage)
                    sSqlGetByCpyID += "      AND PROJET.COM_STATUT <> 31" + Environment.NewLine;
                else
                    sSqlGetByCpyID += "      AND DOSSIER_EG_PRET_AVANT_CDE = 1";
                sSqlGetByCpyID += "      AND (STOCK_PROCESSING = 0 OR STOCK_PROCESSING IS NULL)" + Environment.NewLine;
                sSqlGetByCpyID += "      AND COM_REF IS NOT NULL" + Environment.NewLine;
                // With onlyStockError false this line adds only whitespace, so the AND chain stays
                // valid either way.
                sSqlGetByCpyID += string.Format("      {0}", "AND COM_STOCK_KO > 0".If(onlyStockError)) + Environment.NewLine;
                sSqlGetByCpyID += "      AND PROJET.COM_STATUT > 0" + Environment.NewLine;
                sSqlGetByCpyID += "      AND COM_NUM_ORIGINE IS NOT NULL" + Environment.NewLine;
                if (Param.bPreAssemblage)
                    sSqlGetByCpyID += "      AND (DOSSIER_EG_PRET_AVANT_CDE = 1 OR DOSSIER_EG_PRET_AVANT_CDE IS NULL)" + Environment.NewLine;
                sSqlGetByCpyID += "      AND COM_NAM IS NOT NULL" + Environment.NewLine;

                // cpyId is concatenated as an int literal; it recurs in every layer, including the
                // nesting subquery.
                sSqlGetByCpyID += "      AND CPY_ID = " + cpyId + Environment.NewLine;
                sSqlGetByCpyID += ") OQ" + Environment.NewLine;
                // PCE_TOTAL sums PCE_NOMBRE per project; the left join leaves it NULL for projects
                // with no piece rows.
                sSqlGetByCpyID += " LEFT OUTER JOIN (SELECT COM_ID AS NBPART_COM_ID, sum(PCE_NOMBRE) as PCE_TOTAL FROM PIECE_SOUS_COMPOSANT GROUP BY COM_ID)" + Environment.NewLine;
                sSqlGetByCpyID += "                as NBPART ON OQ.COM_ID = NBPART.NBPART_COM_ID" + Environment.NewLine;
                // The HBT filters repeat some inner ones and add checks on the computed columns,
                // which can only be filtered after OQ has produced them.
                sSqlGetByCpyID += " where COM_ACTIF > 0" + Environment.NewLine;
                sSqlGetByCpyID += "      AND COM_DELETE IS NULL" + Environment.NewLine;
                sSqlGetByCpyID += "      AND TUB_STD <> 2" + Environment.NewLine;
                sSqlGetByCpyID += "      AND COM_STOCK_OK = 0" + Environment.NewLine;
                sSqlGetByCpyID += "      AND (IS_STANDARD = 0 OR IS_STANDARD IS NULL)" + Environment.NewLine;
                sSqlGetByCpyID += "      AND (STOCK_PROCESSING = 0 OR STOCK_PROCESSING IS NULL)" + Environment.NewLine;
                sSqlGetByCpyID += "      AND COM_REF IS NOT NULL" + Environment.NewLine;
                sSqlGetByCpyID += string.Format("      {0}", "AND COM_STOCK_KO > 0".If(onlyStockError)) + Environment.NewLine;
                sSqlGetByCpyID += "      AND (IS_LOCKED = 0 OR IS_LOCKED IS NULL)" + Environment.NewLine;
                sSqlGetByCpyID += "      AND (STATUS_DORREVIK IS NULL OR STATUS_DORREVIK >= 0)" + Environment.NewLine;
                sSqlGetByCpyID += "      AND (ASSIGNABLE IS NULL OR ASSIGNABLE >= 0)" + Environment.NewLine;
                sSqlGetByCpyID += "      AND COM_NUM_ORIGINE IS NOT NULL" + Environment.NewLine;
                sSqlGetByCpyID += "      AND (STATUS_OF IS NULL OR STATUS_OF >= 0)" + Environment.NewLine;
                sSqlGetByCpyID += "      AND (STATUS_PROD IS NULL OR STATUS_PROD >= 0)" + Environment.NewLine;
                sSqlGetByCpyID += "      AND COM_NAM IS NOT NULL" + Environment.NewLine;
                sSqlGetByCpyID += "      AND CPY_ID = " + cpyId + Environment.NewLine;
                // Here COM_STATUT is OQ's computed column from ReturnMefStatusOfProjectID, not the
                // stored PROJET.COM_STATUT filtered in the inner query; the condition text comes
                // from EnumHelper for the chosen archive filter.
                if (archiveStatusFilter != MefArchiveStatusFilter.Null)
                {
                    sSqlGetByCpyID += "      AND COM_STATUT IS NOT NULL" + Environment.NewLine;
                    sSqlGetByCpyID += "      AND COM_STATUT " + EnumHelper.NewMefStateConditionFromArchiveStatus(archiveStatusFilter) + Environment.NewLine;
                }
                sSqlGetByCpyID += ") AS HBT" + Environment.NewLine;

                // NEST_RESULT counts tsk_id rows per project, limited to projects whose contract
                // belongs to cpyId; projects with none get NULL through the left join.
                sSqlGetByCpyID += " LEFT OUTER JOIN (SELECT NEST.com_id, COUNT(NEST.tsk_id) as NEST_RESULT" + Environment.NewLine;
                sSqlGetByCpyID += "                  FROM [241_NESTING_AND_PART_STATUS] AS NEST" + Environment.NewLine;
                sSqlGetByCpyID += "                  INNER JOIN PROJET AS NEST_PROJET ON NEST_PROJET.COM_ID = NEST.com_id" + Environment.NewLine;
                sSqlGetByCpyID += "                  INNER JOIN CONTRACT AS NEST_CONTRACT ON NEST_PROJET.CNT_ID = NEST_CONTRACT.CNT_ID AND NEST_CONTRACT.CPY_ID = " + cpyId + Environment.NewLine;
                sSqlGetByCpyID += " " + Environment.NewLine;
                sSqlGetByCpyID += "                  GROUP BY NEST.com_id) AS NestingInfo ON HBT.COM_ID = NestingInfo.com_id";
                sSqlGetByCpyID += " " + Environment.NewLine;
                sSqlGetByCpyID += "order by COM_REF, COM_NUM_ORIGINE" + Environment.NewLine;

                // Always uses the main PLM connection, since the method takes no connection
                // parameter.
                cmd = ConnexionManager.PlmMain.GetCommand(sSqlGetByCpyID);
                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                return new Project_Table(dt);
            }
            catch { return null; }
        }

        /// <summary>
        /// Delegates the SQL to RequeteIdNamProjectWithoutStdProject, forwarding cpyId unchanged,
        /// including its int.MinValue default; any exception yields null.
        /// </summary>
        public static Project_Table GetProjectWithoutStandard(int cpyId = int.MinValue)
        {
            DbCommand cmd = null;
            SP_DataTable dt = null;

            try
            {
                var sSqlGetByCpyID = RequeteIdNamProjectWithoutStdProject(cpyId: cpyId);

                cmd = ConnexionManager.PlmMain.GetCommand(sSqlGetByCpyID);
                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                return new Project_Table(dt);
            }
            catch { return null; }
        }
        

        /// <summary>
        /// Same flow as GetProjectWithoutStandard, with the query taken from
        /// RequeteIdNamProjectWithoutStdProjectAndStatusEnProduction.
        /// </summary>
        public static Project_Table GetProjectProdWithoutStandard(int cpyId = int.MinValue)
        {
            DbCommand cmd = null;
            SP_DataTable dt = null;

            try
            {
                var sSqlGetByCpyID = RequeteIdNamProjectWithoutStdProjectAndStatusEnProduction(cpyId: cpyId);
                cmd = ConnexionManager.PlmMain.GetCommand(sSqlGetByCpyID);
                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                return new Project_Table(dt);
            }
            catch { return null; }
        }
    }
}
