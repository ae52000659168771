using Microsoft.SqlServer.Server;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Security.Cryptography;

namespace NormeLin.Base.Treatment
{
    /// <summary>
    /// Le constructeur de la classe objet. 
    /// </summary>
    public static partial class Treatment_Factory
    {
        private static DbDataAdapter adptr;

        /// <summary>
        /// Pour le traitement de nesting.
        /// Obtenir des traitements à sélectionner lorsque l'on sélectionne le profil qui leur est lier directement dans les pièces.
        /// </summary>
        /// <returns></returns>
        public static string RequestGetForNesting(int nesId)
        {
            string sRequest = "";
            sRequest += "select" + Environment.NewLine;
            sRequest += "  Treatment.*" + Environment.NewLine;
            sRequest += "from" + Environment.NewLine;
            sRequest += "  NES_Nesting INNER JOIN NER_Nesting ON NES_NER_ID = NER_ID INNER JOIN MAT_Material ON NER_MAT_ID = MAT_ID INNER JOIN PRO_Profile ON MAT_PRO_ID = PRO_ID INNER JOIN TRT_TREATMENT_J_PRO_Profile__Profile ON PRO_ID = JTR_PRO_ID_PARENT INNER JOIN Treatment ON JTR_TRT_ID_CHILD = TRT_ID" + Environment.NewLine;
            sRequest += "where" + Environment.NewLine;
            sRequest += "  NES_ID = " + nesId.ToString();
            return sRequest;
        }

        /// <summary>
        /// Renvoie la requête pour obtenir les traitements grâce à une liste d'ID.
        /// </summary>
        /// <param name="trtIdList">La liste contenant l'ID des traitements que l'on souhaite avoir.</param>
        /// <returns>La requête SQL</returns>
        public static string RequestGetForIdList(HashSet<string> trtIdList)
        {
            string query = "";
            bool first = true;

            query += "select *" + Environment.NewLine;
            query += "from" + Environment.NewLine;
            query += "  Treatment" + Environment.NewLine;
            query += "where" + Environment.NewLine;
            query += "  1 = 1" + Environment.NewLine;

            if (trtIdList != null)
            {
                query += "and" + Environment.NewLine;
                if (trtIdList.Count > 0)
                {
                    query += "  TRT_ID in" + Environment.NewLine;
                    query += "  (" + Environment.NewLine;
                    foreach (string trtId in trtIdList)
                    {
                        if (!first)
                        {
                            query += "," + Environment.NewLine;
                        }
                        query += long.TryParse(trtId.Trim(), out long id) ? id.ToString() : "-1";
                        first = false;
                    }
                    query += Environment.NewLine + "  )" + Environment.NewLine;
                }
                else
                {
                    query += "  TRT_ID = -1" + Environment.NewLine;
                }
            }

            return query;
        }

        /// <summary>
        /// Donne la liste des noms et descriptions des traitements (produit un resultset avec seulement TRT_ID, TRT_NOM et TRT_DES)
        /// </summary>
        /// <returns></returns>
        public static string QueryGetForOnlyNameAndDescription(int excludeTrtId = -1)
        {
            string query = string.Empty;

            query += "select" + Environment.NewLine;
            query += "  TRT_ID," + Environment.NewLine;
            query += "  TRT_NOM," + Environment.NewLine;
            query += "  TRT_DES" + Environment.NewLine;
            query += "from " + Environment.NewLine;
            query += $"  {Treatment_Table.Description.Name}" + Environment.NewLine;

            if (excludeTrtId > 0)
            {
                query += "where" + Environment.NewLine;
                query += "  TRT_ID != " + excludeTrtId.ToString() + Environment.NewLine;
            }
            return query;
        }

        /// <summary>
        /// Obtient tous les traitements.
        /// </summary>
        /// <returns></returns>
        public static Treatment_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new Treatment_Table(cnxObject.GetSPAll(Treatment_Table.Description.Name, ref Treatment_Factory.adptr));
        }

        /// <summary>
        /// Obtient une ligne par son ID.
        /// </summary>
        public static Treatment_Table GetById(Int32 iIdTreatment, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new Treatment_Table(cnxObject.GetSPById(Treatment_Table.Description.Name, Treatment_Table.Description.Fields.TRT_ID, iIdTreatment, ref Treatment_Factory.adptr));
        }

        /// <summary>
        /// Obtient  une ligne par ses IDs
        /// </summary>
        public static Treatment_Table GetByIds(List<int> trtIdList)
        {
            DbCommand cmd = null;
            Treatment_Table res;
            SP_DataTable tbl = null;
            try
            {
                string query = "";
                query += "select" + Environment.NewLine;
                query += "  * " + Environment.NewLine;
                query += "from " + Environment.NewLine;
                query += "  Treatment " + Environment.NewLine;
                query += "where " + Environment.NewLine;
                query += "  TRT_ID in (select * from @trtIdList) " + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@trtIdList", trtIdList);
                Treatment_Factory.adptr = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                res = new Treatment_Table(tbl);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "erreur sur le GetByIds", "", false);
                res = null;
            }
            return res;
        }

        /// <summary>
        /// Obtient  une ligne par ses ID
        /// </summary>
        /// <param name="treatmentIds">Les ID des lignes à obtenir</param>
        public static Treatment_Table GetByIds(HashSet<int> treatmentIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            var anyCnx = cnxObject as ConnectionMsSqlBase;
            if (anyCnx != null)
            {
                return new Treatment_Table(anyCnx.GetSPByIds(Treatment_Table.Description.Name, Treatment_Table.Description.Fields.TRT_ID, treatmentIds, ref Treatment_Factory.adptr));
            }
            else
            {
                throw new ArgumentOutOfRangeException("Les IDs ne sont pas fourni à la bonne méthode.");
            }
        }

        /// <summary>
        /// Obtient une ligne par ses noms
        /// </summary>
        public static Treatment_Table GetByNam(string TRT_NOM, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd = null;
            Treatment_Table res;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            SP_DataTable tbl = null;
            try
            {
                string query = "";
                query += "select " + Environment.NewLine;
                query += "  * " + Environment.NewLine;
                query += "from " + Environment.NewLine;
                query += "  Treatment " + Environment.NewLine;
                query += "where" + Environment.NewLine;
                query += "  TRT_NOM = @TRT_NOM" + Environment.NewLine;

                cmd = cnxObject.GetCommand(query);
                cnxObject.AddParameter(cmd, "@TRT_NOM", DbType.String, TRT_NOM);
                Treatment_Factory.adptr = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
                res = new Treatment_Table(tbl);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "erreur sur le GetByNam", "", false);
                res = null;
            }
            return res;
        }

        /// <summary>
        /// Obtenir les traitements à partir de noms de trt via dataRecords (SQLServer)
        /// </summary>
        /// <param name="partList"></param>
        /// <returns></returns>
        public static Treatment_Table GetFromParts(List<SqlDataRecord> partList)
        {
            DbCommand cmd = null;
            Treatment_Table res;
            SP_DataTable tbl = null;
            try
            {
                string query = String.Empty;
                query += "select * from" + Environment.NewLine;
                query += "  Treatment" + Environment.NewLine;
                query += "join" + Environment.NewLine;
                query += "  @partList as props on props.ParentName = TRT_NOM" + Environment.NewLine;
                query += "where" + Environment.NewLine;
                query += "  TRT_SCOPE = 'profile'";

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddTableParameter(cmd, "@partList", partList, "nameTableType");

                Treatment_Factory.adptr = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                res = new Treatment_Table(tbl);

            }
            catch { throw; }
            return res;
        }

        /// <summary>
        /// Obtient une table vide
        /// </summary>
        /// <returns>Une table vide</returns>
        public static Treatment_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new Treatment_Table(cnxObject.GetEmptyDataTable(Treatment_Table.Description.Name, ref Treatment_Factory.adptr));
        }

        /// <summary>
        /// Obtient une commande pour savoir s'il y a des lignes avec ces ID.
        /// </summary>
        /// <param name="idList">Liste des IDs pour chercher les lignes.</param>
        /// <returns>La liste de ces lignes.</returns>
        public static DbCommand GetCommandForPceIdList(HashSet<int> idList)
        {
            string query = "";
            query += "select * from Treatment where 1 = 1" + Environment.NewLine;
            query += "  and TRT_ID not in(select * from @idList)" + Environment.NewLine;

            try
            {
                DbCommand cmd = ConnexionManager.Default.GetCommand(query);
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@idList", idList.ToList());
                return cmd;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "erreur sur le GetCommand", "", false);
                return null;
            }
        }

        /// <summary>
        /// Obtient la commande pour supprimer la ligne par son ID
        /// </summary>
        /// <param name="treatmentIds">Les IDs liés aux lignes que l'on souhaite supprimer</param>
        /// <returns></returns>
        public static DbCommand GetDeleteByIdsCommand(HashSet<int> treatmentIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            var anyCnx = cnxObject as ConnectionMsSqlBase;
            if (anyCnx != null)
            {
                return anyCnx.GetDeleteByIdsCommand(Treatment_Table.Description.Name
                    , Treatment_Table.Description.Fields.TRT_ID
                    , treatmentIds.ToArray());
            }
            else
            {
                throw new ArgumentOutOfRangeException("Les IDs des lignes pour la suppression ne sont pas fourni à la bonne méthode.");
            }
        }

        /// <summary>
        /// Supprime toutes les lignes de la table.
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.DeleteAll(Treatment_Table.Description.Name);
        }

        /// <summary>
        /// Renvoie le nombre d'enregistrement de la table, on peut spécifier une connextion en paramètre optionnel.
        /// </summary>
        /// <param name="cnxObject">Paramètre optionnel, indique à la méthode quel connexion utiliser, pour chercher un enregistrement dans une autre base de donnée</param>
        /// <returns></returns>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return cnxObject.GetRowCount(Treatment_Table.Description.Name);
        }

        #region Save

        /// <summary>
        /// Enregistre la table en mémoire, utilise le datatableadapter pour connaitre les opérations à effectuer dans la base de donnée.
        /// </summary>
        /// <param name="tblTreatment"></param>
        public static void Save(Treatment_Table tblTreatment)
        {
            if (tblTreatment.ConnectionObject != null)
            {
                tblTreatment.ConnectionObject.SaveTable(adptr, tblTreatment);
            }
            else
            {
                throw new NotImplementedException("Aucune connexion enregistrée");
            }
        }

        /// <summary>
        /// Supprimer les Traitements par Liste d'ID.
        /// </summary>
        /// <param name="matIds">Liste d'IDs.</param>
        /// <param name="cnxObject">Connexion sql</param>
        /// <returns>-1 en cas d'erreur ou le nombre de lignes affectées.</returns>
        public static int DeleteByIds(HashSet<int> matIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            DbCommand cmd = GetDeleteByIdsCommand(matIds, cnxObject);

            return cnxObject.ExecDbCommandNonQuery(cmd);
        }
        #endregion
    }
}
