using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.SqlServer.Server;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Base.Nesting;

namespace NormeLin.Plm.Assembly
{
    public static partial class Assembly_Factory
    {
        #region Main methods

        /// <summary>
        /// Lecture des informations de production pour l'entité Assembly à partir de son id.
        /// </summary>
        /// <param name="assList"></param>
        /// <returns></returns>
        public static Assembly_Table GetFromIds(List<SqlDataRecord> assList)
        {
            try
            {
                // Initialisation dela commande sql.
                DbCommand cmd;

                // Initialisation de l'objet SpTable contenant les données récupérées.
                SP_DataTable _linesReaded = null;

                // Initialisation de la requête.
                string r = string.Empty;

                r += "SELECT * FROM Assembly" + Environment.NewLine;
                r += "INNER JOIN RelAssemblyClaim ON RelAssemblyClaim.CLAIM_ID = Assembly.CLAIM_ID" + Environment.NewLine;
                // The ids come from a table-valued parameter. Its type name given below must exist
                // on the server.
                r += "WHERE Assembly.ASSEMBLY_ID IN (SELECT Item FROM @AssemblyList)" + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(r );

	            // The SqlDataRecord rows must have the shape of the Id_Array_Table type, with the
	            // column read as Item.
	            ConnexionManager.PlmMain.AddTableParameter(cmd, "@AssemblyList", assList, "Id_Array_Table");

                // Récupération des données.
	            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out _linesReaded);

                // Renvoie du résultat.
                return new Assembly_Table(_linesReaded);
            }
            catch (Exception e)
            {
                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Lecture des informations Assembly à partir de son id complexe de pièce ou CpyCtsID
        /// </summary>
        /// <param name="bradavanComIds"></param>
        /// <returns></returns>
        /// 
        public static Assembly_Table GetByComIds(HashSet<int> bradavanComIds)
        {
            try
            {
                // Initialisation dela commande sql.
                DbCommand cmd;

                // Initialisation de l'objet SpTable contenant les données récupérées.
                SP_DataTable _linesReaded = null;

                // Initialisation de la requête.
                string r = null;

                r = "SELECT RelAssemblyClaim.*, Assembly.* from Assembly" + System.Environment.NewLine;
                r += "INNER JOIN RelAssemblyClaim ON RelAssemblyClaim.CLAIM_ID = Assembly.CLAIM_ID" + System.Environment.NewLine;
                // The ids are matched against the component id column, not against ASSEMBLY_ID.
                r += "Where Assembly.CTS_COM_ID in (Select item From @ids_array_table)";


                cmd = ConnexionManager.PlmMain.GetCommand(r);
                // A HashSet cannot hold duplicates, so each component id is sent once.
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@ids_array_table", bradavanComIds);
                // Récupération des données.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out _linesReaded);

                // Renvoie du résultat.
                return new Assembly_Table(_linesReaded);
            }
            catch
            {
                // Erreur.
                throw;
            }
        }

        /// <summary>
        /// Lecture des informations spécifiques gestion de production pour l'entité Assembly à partir de son id.
        /// </summary>
        /// <param name="assIds"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static Assembly_Table GetByIds(HashSet<int> assIds, ConnectionFlavorBase cnxObject = null)
        {
            // Without a connection, the main PLM connection is used.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            // Ouverture de la table.
            SP_DataTable _linesReaded = null;
            // The id list parameter is attached to the command below.
            string r = String.Empty;
            r += "SELECT RelAssemblyClaim.*, Assembly.*" + Environment.NewLine;
            r += "FROM RelAssemblyClaim" + Environment.NewLine;
            r += "LEFT JOIN Assembly ON RelAssemblyClaim.CLAIM_ID = Assembly.CLAIM_ID" + Environment.NewLine;
            r += "WHERE Assembly.ASSEMBLY_ID IN (SELECT Item FROM @AssemblyList)" + Environment.NewLine;
            DbCommand cmd = cnxObject.GetCommand(r);

            // paramètre pour ADO.
            if (!(cnxObject is ConnectionMsSqlBase)) throw new ArgumentOutOfRangeException(LocalizeMsgBox.Db_IncorrectCnx);
            ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(cmd, assIds, LocalizeMsgBox.Db_Id_Array_Table);

            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out _linesReaded);
            // Retourne les données.
            return new Assembly_Table(_linesReaded);
        }

        /// <summary>
        /// Lecture des informations Assembly à partir du masterPart (Piece ou Dwg ou Ass)
        /// </summary>
        /// <param name="pceId"></param>
        /// <param name="dwgId"></param>
        /// <param name="assId"></param>
        /// <returns></returns>
        /// 
        public static Assembly_Table GetByMasterPart(int pceId, int dwgId = 0 , int assId = 0)
        {
            // Ouverture de la table.
            SP_DataTable _linesReaded = null;

            string r = string.Empty;
            
            r += "SELECT RelAssemblyClaim.*, Assembly.* from Assembly" + System.Environment.NewLine;

            r += "INNER JOIN RelAssemblyClaim ON RelAssemblyClaim.CLAIM_ID = Assembly.CLAIM_ID" + System.Environment.NewLine;
            r += "INNER JOIN RelationsComponent ON RelationsComponent.CTS_COM_ID = Assembly.CTS_COM_ID" + System.Environment.NewLine;
            // The drawing join and the drawing filter below are both gated on dwgId != 0, so 0
            // means no drawing restriction.
            if (dwgId != 0) r += "INNER JOIN Drawing ON Drawing.DRAWING_ID = RelationsComponent.REL_COM_PARENT_ID" + System.Environment.NewLine;
            
            r += "WHERE RelationsComponent.PIECE_ID = @pce_id";
            
            if (dwgId != 0) r += " AND RelationsComponent.REL_COM_PARENT_ID = @dwg_id";
            // An assId of 0 means no restriction on the assembly id.
            if (assId != 0) r += " AND Assembly.ASSEMBLY_ID = @ass_id";
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(r);
            // All three parameters are always added, even when the text does not use @dwg_id or
            // @ass_id.
            ConnexionManager.PlmMain.AddParameter(cmd, "@dwg_id", DbType.Int32, dwgId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@ass_id", DbType.Int32, assId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@pce_id", DbType.Int32, pceId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out _linesReaded);



            // Retourne les données.
            return new Assembly_Table(_linesReaded);
        }

        /// <summary>
        /// Lecture des informations d'assemblages Claim issus d'un projet template et dont les noms ont été renommés selon un Dictionnaire<OriginalId,Name>
        /// </summary>
        /// <param name="templateProject"></param>
        /// <param name="templateAssIds"></param>
        /// <param name="templateAssembliesRenamed"></param>
        /// <param name="checkNameExist"></param>
        /// <returns></returns>
        /// 
        public static Assembly_Table GetTemplatedAssemblies(string templateProject ,HashSet<int> templateAssIds , HashSet<ProjectEntity> templateAssembliesRenamed = null, bool checkNameExist = false)
        {
            

            // An empty or whitespace project name is rejected before any SQL is built.
            if (string.IsNullOrWhiteSpace(templateProject)) throw new ArgumentNullException(LocalizeMsgBox.PRDMGMT_GESTPROD_TEMPLATED_NO_PROJECT_FOUND);
            // A null or empty selection is rejected, so @AssemblyList always holds at least one
            // id.
            if (templateAssIds == null || templateAssIds.Count <= 0) throw new ArgumentNullException(LocalizeMsgBox.ERROR_SELECTION_EMTPY);

            // Initialisation de l'objet SpTable contenant les données récupérées.
            SP_DataTable _linesReaded = null;

            // Initialisation dela commande sql.
            DbCommand cmd;

            // Initialisation de la requête.
            string r = "";

           //   Requête pour récupérer la table de renommage d'assemblages.
            if (templateAssembliesRenamed != null) r += "SELECT * INTO #RenamedAssemblies FROM @RenamedAssemblies" + Environment.NewLine;

            //  Requête pour mettre à jour la date de modification des assemblages du projet template.
            if (Param.GestionProduit) r += $"UPDATE PrdMgmtClaim SET LAST_MODIFICATION_TIME = @lastModificationTime, LAST_MODIFICATOR_USER_ID = @lastModificatorUserId WHERE ASM_INDEX IN (SELECT Item FROM @AssemblyList){" AND CLAIM_TEMPLATED = 1 AND PROJECT_NAME = @ProjectName".If(checkNameExist)};";

            //  Requête pour récupérer les assemblages d'un projet template défini, avec ou sans option de vérification d'assemblage de même nom déjà crée.
            r += $"SELECT RelAssemblyClaim.*, Assembly.* FROM Assembly {"INNER JOIN GestProdClaim ON Assembly.ASSEMBLY_ID = GestProdClaim.ASM_INDEX ".If(checkNameExist)}{"INNER JOIN #RenamedAssemblies RenamedList ON Assembly.ASSEMBLY_ID = RenamedList.ASM_INDEX ".If(templateAssembliesRenamed != null)}INNER JOIN RelAssemblyClaim ON RelAssemblyClaim.CLAIM_ID = Assembly.CLAIM_ID WHERE {"RenamedList.ASM_INDEX".If(templateAssembliesRenamed != null).Else("Assembly.ASSEMBLY_ID")} IN (SELECT Item FROM @AssemblyList){" AND GestProdClaim.CLAIM_TEMPLATED = 1 AND GestProdClaim.PROJECT_NAME = @ProjectName".If(checkNameExist)}";


            // The text may hold up to three statements in one batch: the copy into
            // #RenamedAssemblies, the optional update, then the select. The temp table must be
            // filled before the select that joins it.
            cmd = ConnexionManager.PlmMain.GetCommand(r);
            // @ProjectName is always supplied, even when checkNameExist is false and the text does
            // not use it.
            ConnexionManager.PlmMain.AddStringParameter(cmd, "@ProjectName", templateProject);
            ConnexionManager.PlmMain.AddIdListParameter(cmd, templateAssIds, "Id_Array_Table");
            
            // Each renamed entry is sent as a pair of strings, so the assembly id is formatted as
            // text, e.g. 1234 becomes "1234".
            if (templateAssembliesRenamed != null) {
                var bradavan = new List<TabGenericStringString>();
                foreach (var ptNew in templateAssembliesRenamed) {
                    bradavan.Add(new TabGenericStringString($"{ptNew.AssemblyId}", ptNew.AssemblyName)) ;
                }
                ConnexionManager.PlmMain.AddGenericListParameter(cmd, "@RenamedAssemblies", bradavan);
            }

            // The date and user parameters are added under the same condition as the UPDATE text.
            // Keep them in step, or the batch references undeclared variables.
            if (Param.GestionProduit)
            {
                // The local clock is stored as the modification time.
                ConnexionManager.PlmMain.AddDateParameter(cmd, "@lastModificationTime", DateTime.Now);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@lastModificatorUserId", CurrentUser.ID);
            }
            // Récupération des données.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out _linesReaded, false, false);

            // Renvoie du résultat.
            Assembly_Table result = new Assembly_Table(_linesReaded);
            // The key on ASM_INDEX and NEW_NAME lets the same assembly appear once per new name. A
            // repeated pair in the result throws here.
            result.SetPrimaryKey(new string[] { "ASM_INDEX" , "NEW_NAME" });
            return result;
        }

        /// <summary>
        /// 
        /// Lecture des informations d'assemblages Claim issus d'un projet template 
        /// 
        /// et attribu un nouveaux csm_cpy_id calculé pour chaque ids de assemblages
        /// 
        /// et renvoi une liste de assemblage avec ces ids modifié pour servir a l'identificatiun des Stakcables a ajouter au nouveau projet
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="templateProjectName"></param>
        /// <param name="newAssemblyNames"></param>
        /// <returns></returns>
        /// 
        public static Assembly_Table GetTemplatedNewAssemblies(int cpyId, string templateProjectName, string[]  newAssemblyNames)
        {

            // Initialisation de l'objet SpTable contenant les données récupérées.
            SP_DataTable _linesReaded = null;

            // Initialisation dela commande sql.
            DbCommand cmd;

            // Initialisation de la requête.
            string r = "";
            // Only rows whose CTS_COM_ID is greater than cpyId are kept. The rest must also be
            // templated rows of the named project and match one of the new names passed in.
            r += "SELECT RelAssemblyClaim.*, Assembly.* FROM Assembly INNER JOIN @NewAssemblies NewAssProps ON Assembly.CTS_COM_ID = NewAssProps.Item INNER JOIN GestProdClaim ON GestProdClaim.ASM_INDEX = Assembly.ASSEMBLY_ID INNER JOIN RelAssemblyClaim ON RelAssemblyClaim.CLAIM_ID = Assembly.CLAIM_ID WHERE Assembly.CTS_COM_ID > @copyId AND GestProdClaim.CLAIM_TEMPLATED = 1 AND GestProdClaim.PROJECT_NAME = @ProjectName" + Environment.NewLine;


            cmd = ConnexionManager.PlmMain.GetCommand(r);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@copyId", cpyId);
            ConnexionManager.PlmMain.AddStringParameter(cmd, "@ProjectName", templateProjectName);
            // The names arrive as a string list and are compared with CTS_COM_ID in the join.
            ConnexionManager.PlmMain.AddStringListParameter(cmd, "@NewAssemblies", newAssemblyNames);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out _linesReaded, false,false);
            // Renvoie du résultat.
            Assembly_Table result = new Assembly_Table(_linesReaded);
            // The key is NEW_NAME plus CSM_CPY_ID. Two rows with the same pair make this call
            // throw.
            result.SetPrimaryKey(new string[] { "NEW_NAME", "CSM_CPY_ID" });
            return result;
        }

        #region Avancement d'une gamme/assemblage par les n opérations
        /// <summary>
        /// ---> Utilisé lors de la création de dessins
        /// </summary>
        /// <param name="assId"></param>
        /// <param name="dwgId"></param>
        /// <param name="comId"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static DataTable GetAssembliesProductManagementInfo(int assId, int dwgId = -1, int comId = -1, ConnectionFlavorBase cnxObject = null)
        {
            HashSet<int> assIds = new HashSet<int>();
            // A zero or negative id leaves the set empty, so the single-id condition in the
            // overload is not applied.
            if (assId > 0)
            {
                assIds.Add(assId);
            }
            // Named arguments route the call to the HashSet overload.
            return GetAssembliesProductManagementInfo(assIds: assIds, dwgId: dwgId, comId: comId, cnxObject: cnxObject);
        }
        public static DataTable GetAssembliesProductManagementInfo(HashSet<int> assIds, int dwgId = -1, int comId = -1, ConnectionFlavorBase cnxObject = null)
        {
            int projectId = -1;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }


            string q = string.Empty;

            // A single id is used as a plain value. Two or more ids go through the @AssemblyList
            // join and its table parameter, and an empty set gets neither.
            if (assIds.Count == 1)
            {
                projectId = assIds.First();
            }

            q += "SELECT PrdMgmt.[FLAG], PrdmgmtDatas.PRDSTATE AS OPE_STATE, PrdmgmtDatas.[DATE_CODE], PrdmgmtDatas.[WEBSYNC], PrdmgmtDatas.[webSyncServer], dbo.TableEstAvance(PrdmgmtDatas.FLAG, Assembly.GAMME) AS IsAvanceGamme, Assembly.* FROM Assembly" + Environment.NewLine;
            // This join and the parameter added further down are both gated on Count > 1. Keep the
            // two conditions identical, or the query will name a table variable that was never
            // supplied.
            if (assIds.Count > 1)
            {
                q += "INNER JOIN @AssemblyList AssemblyList ON AssemblyList.Item = Assembly.ASSEMBLY_ID" + Environment.NewLine;
            }
            q += "INNER JOIN PrdMgmt ON Assembly.ASSEMBLY_ID = PrdMgmt.ASM_INDEX INNER JOIN PrdmgmtDatas ON PrdMgmt.PRDMGMT_DATA_ID = PrdmgmtDatas.Id" + Environment.NewLine;

            q += "WHERE PrdMgmt.PROJECT_ID IN (" + Environment.NewLine;
            // Each tuple is a column name, a value and a flag. The component id counts only when
            // above zero, the drawing id whenever it is not -1 (so 0 still counts), and the
            // assembly id only when exactly one id was passed.
            q += cfw(new (string, int, bool)[] { ("CTS_COM_ID", comId, comId > 0), ("DWG_ID", dwgId, !(dwgId == -1)), ("ASM_INDEX", ObjectExtensions.ToInt32(projectId, 0), projectId > 0) }) + Environment.NewLine;
            q += ")"+ Environment.NewLine;


            DbCommand cmd;

            cmd = cnxObject.GetCommand(q);
            SP_DataTable _linesReaded = null;

            // Must match the Count > 1 condition of the @AssemblyList join above.
            if (cnxObject is ConnectionMsSqlBase && assIds.Count > 1)
            {
                ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(cmd, assIds, LocalizeMsgBox.Db_Id_Array_Table);
            }
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out _linesReaded);

            // Setting a primary key on ASSEMBLY_ID throws if the result holds the same assembly
            // twice, for example when several PrdMgmt rows join to one assembly.
            _linesReaded.PrimaryKey = new[] { _linesReaded.Columns["ASSEMBLY_ID"] };

            return _linesReaded;
        }       
        #endregion

        #endregion
    }
}
