/*
 * Builds and runs queries that read, count, save and delete document-link rows, and returns them
 * as DocLink_Table or DocLinkCollection objects. Query text is assembled by joining resource
 * fragments. Parameters such as integer lists, table-valued key records or per-key strings are
 * then bound before the connection runs the command. Most getters store the adapter returned by
 * the fetch in one static field, and Save hands that same adapter to SaveTable, so a save is tied
 * to whichever fetch last set it. Connections mostly default to ConnexionManager.PlmMain when none
 * is passed, and some paths accept only SQL Server connections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;

using Microsoft.SqlServer.Server;

using ValvoNia.Base.Extensions;
using NormeLin.Base.Properties;
using Jalvavel.Logic.Objects.Base;

namespace NormeLin.Base.DocLink
{

    public static class DocLink_Factory
    {
		#region Variables locales
        /// <summary>
        /// Adapter from the latest fetch. The class is static, so every caller shares this one
        /// field. Each getter except GetByElements overwrites it and Save reuses it, so saving a
        /// table after another fetch has run uses that later adapter.
        /// </summary>
        static System.Data.Common.DbDataAdapter up;
        #endregion

		#region SP
		#region Getter

        /// <summary>
        /// Retourne une table de documents liés en fonction du document d'implantation
        /// </summary>
        /// <returns></returns>
        public static DocLink_Table GetAll()
        {
            // Loads every row through the resource-named procedure and records its adapter in the
            // shared field for a later Save.
            return new DocLink_Table(ConnexionManager.PlmMain.GetSPAll(Resources.FRece, ref up));
        }

        /// <summary>
        /// Retourne une table de documents liés en fonction de son Id
        /// </summary>
        /// <param name="iIdDocLink">Numero du document lie a recuperer</param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static DocLink_Table GetById(Int32 iIdDocLink, ConnectionMsSql cnxObject = null)
        {
            // A null connection falls back to ConnexionManager.PlmMain, so callers can either pass
            // a specific connection or omit it.
            cnxObject ??= ConnexionManager.PlmMain;

            // The resources supply the procedure name and the id parameter name. The adapter
            // passed by ref replaces the shared one.
            return new DocLink_Table(cnxObject.GetSPById(Resources.FRecf,  Resources.Id_tAB_ID, iIdDocLink, ref up));
        }

        /// <summary>
        /// Retourne une table de documents liés en fonction de son Id
        /// </summary>
        /// <param name="docIds">Numeros des documents lies a recuperer</param>
        /// <returns></returns>
        public static DocLink_Table GetByIds(List<Int32> docIds)
		{
            String sCmd = "";

            try
            {
                // Each fragment ends with a newline so that adjacent statements in the batch stay
                // separated.
                sCmd = Resources.CMDGXde + Environment.NewLine;
                sCmd += Resources.CMDGXdf + Environment.NewLine;
                sCmd += Resources.FRecg + Environment.NewLine;
                
                // The command is created first so the integer list can be attached to it as
                // @DlkDocNum. The cast on the next line throws InvalidCastException if the main
                // connection is not a ConnectionMsSqlBase.
                System.Data.Common.DbCommand pCmd = ConnexionManager.PlmMain.GetCommand(sCmd);

                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(pCmd, "@DlkDocNum", docIds);
                
                // Filled by reference from the call below, which also returns the adapter kept for
                // Save.
                SP_DataTable resultTable = null;
                up = ((ConnectionFlavorBase)NormeLin.ConnexionManager.PlmMain).GetSPTableEtDataAdapter(pCmd, ref resultTable);
                
                return new DocLink_Table(resultTable);
            }

            catch
            {
                // Writes the assembled query to debug output, then rethrows with the original
                // stack trace so the caller still receives the failure.
                Debug.WriteLine("GetByIds " + sCmd);
                throw;
            }
        }


        /// <summary>
        /// Get Document link by source documentNum (DocLinkNum)
        /// </summary>
        /// <param name="docIds"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static DocLink_Table GetByIdsExtd(List<Int32> docIds, ConnectionFlavorBase cnxObject = null)
		{
            String sCmd = "";

            try
            {
                cnxObject ??= ConnexionManager.PlmMain;
                
                #region Creation de la requete
                // No newline is added after this first fragment, so the next fragment is appended
                // directly to it.
                sCmd = Resources.CMDGXca;
                sCmd += Resources.FRech + Environment.NewLine;
                #endregion

                #region Preparation des parametres
                System.Data.Common.DbCommand pCmd = cnxObject.GetCommand(sCmd);

				// Pattern matching selects the SQL Server path. Any other connection type throws
				// before the command is executed.
				switch (cnxObject)
				{
					case ConnectionMsSqlBase db:
                        // Copying the ids into a HashSet drops duplicates, so the list 5, 5, 7 is
                        // bound as the two ids 5 and 7.
                        db.AddIdListParameter(pCmd, new HashSet<int>(docIds), "@DlkDocNum");
                        break;
                    default:
                        // Non SQL Server connections are rejected.
                        throw new ArgumentOutOfRangeException(@"Other database are not supported");
                }
                #endregion
             
                #region Envoi la commande et ajoute les lignes à la table renvoyée
                SP_DataTable resultTable = null;
                // Unlike GetByIds, the query runs on the supplied connection, but its adapter
                // still replaces the shared one.
                up = cnxObject.GetSPTableEtDataAdapter(pCmd, ref resultTable);
                return new DocLink_Table(resultTable);
				#endregion
            }
            catch
            {
                Debug.WriteLine("GetByIds " + sCmd);
                throw;
            }
        }


		/// <summary>
		///		Get the documents attached to plm records that are not the document
		/// number because of "other" case in DLKORIG_NAME (like mutli sheets doc for
		///	project -> project number is DLKORIG_VALUE1 and 0 in DLKCOR_NOM)
		/// </summary>
		/// <param name="docIds"></param>
		/// <returns></returns>
		public static DocLink_Table GetOtherByIds(List<Int32> docIds)
		{
            String sCmd = "";

            try
            {
                // Seven newline-separated fragments form the batch. The ids are then bound as
                // @DOC_NUM rather than @DlkDocNum.
                sCmd = Resources.CMDGX + Environment.NewLine;
                sCmd += Resources.FRecj + Environment.NewLine;
                sCmd += Resources.CMDGXd + Environment.NewLine;
                sCmd += Resources.FRecq + Environment.NewLine;
                sCmd += Resources.FRecr + Environment.NewLine;
                sCmd += Resources.CMDGXce + Environment.NewLine;
                sCmd += Resources.FRecs + Environment.NewLine;
                System.Data.Common.DbCommand pCmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(sCmd);

				((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(pCmd, "@DOC_NUM", docIds);
                
                SP_DataTable resultTable = null;
                up = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(pCmd, ref resultTable);
                
                return new DocLink_Table(resultTable);
            }
            catch
            {
                Debug.WriteLine("GetByIds " + sCmd);
                throw;
            }
        }
        /// <summary>
        /// Retourne une table de documents liés pour la pièce donnée
        /// </summary>
        /// <returns></returns>
        public static DocLink_Table GetForEntity(INotifyPropertyChanged sourceRow, Dictionary<string, string> sourceDestColNames, string sourceTableName, params object[] keys)
        {
            string cmdText = "";
            try
            {
                cmdText += Resources.CMDGXdg;
                cmdText += Resources.CMDGXdh;
                cmdText += Resources.CMDGXdi;
                cmdText += Resources.CMDGXcg;
                cmdText += Resources.CMDGXcd;
                cmdText += Resources.CMDGXcc;
                // Appends one formatted fragment per key, numbered from 1. With two keys the
                // fragment is formatted once with 1 and once with 2.
                for (int i = 0; i < keys.Length; i++)
                {
                    cmdText += string.Format(Resources.CMDGXcf, i + 1) + Environment.NewLine;
                }

                var pCmd = ConnexionManager.PlmMain.GetCommand(cmdText);

                // The source table name is bound first. Each key follows as a string, under a name
                // made by formatting a resource with the same 1-based index used in the query
                // text.
                ConnexionManager.PlmMain.AddParameter(pCmd, "@DlkSourceTable", DbType.String, sourceTableName);
                for (int i = 0; i < keys.Length; i++)
                {
                    // ToTrim is applied to every key before binding, so the values reach SQL as
                    // text rather than numbers.
                    ConnexionManager.PlmMain.AddParameter(pCmd, string.Format(Resources.CMDGXch, i + 1), DbType.String, keys[i].ToTrim());
                }

                SP_DataTable resultTable = null;
                up = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(pCmd, ref resultTable);
                
                // The returned table keeps the source row, the column map and the table name. It
                // also holds up to five keys, each converted with ToInt32 and fallback 0.
                // Positions with no key get -1, so keys 12 and 34 fill ColKey1 and ColKey2 and
                // leave ColKey3 to ColKey5 at -1.
                var dlkTab = new DocLink_Table(resultTable) {
                    SourceRow = sourceRow,
                    SourceDestColumnsNames = sourceDestColNames,
                    SourceTableName = sourceTableName,
                    ColKey1 = keys.Length > 0 ? keys[0].ToInt32(0) : -1,
                    ColKey2 = keys.Length > 1 ? keys[1].ToInt32(0) : -1,
                    ColKey3 = keys.Length > 2 ? keys[2].ToInt32(0) : -1,
                    ColKey4 = keys.Length > 3 ? keys[3].ToInt32(0) : -1,
                    ColKey5 = keys.Length > 4 ? keys[4].ToInt32(0) : -1
                };
                // Hooks the table's handler to the source row's PropertyChanged event so the table
                // can react to changes on that row. A null source row leaves nothing subscribed.
                if (dlkTab.SourceRow != null) dlkTab.SourceRow.PropertyChanged += dlkTab.SourceRowPropertyChanged;
                
                return dlkTab;
            }

            catch
            {
                Debug.WriteLine("DocLink.GetForEntity " + cmdText);
                throw;
            }
        }


       
        public static DocLink_Table GetForEntity(string sourceTableName, ConnectionMsSql cnxObject = null, params object[] keys)
		{
            String sCmd = "";

            try
            {
                cnxObject ??= ConnexionManager.PlmMain;
                
                #region Creation de la requête
                // The base query comes from a resource, and one AND clause is added per key. Two
                // keys, for example, add DLKORIG_VALUE1 = @DlkOrigValue1 and DLKORIG_VALUE2 =
                // @DlkOrigValue2.
                sCmd = Resources.CMDGXcf;
                for (int i = 0; i < keys.Length; i++)
                {
                    sCmd += "AND DLKORIG_VALUE" + (i + 1) + " = @DlkOrigValue" + (i + 1) + "" + Environment.NewLine;
                }
                System.Data.Common.DbCommand pCmd = ((ConnectionFlavorBase)cnxObject).GetCommand(sCmd);
                #endregion

                #region Preparation des parametres
                ((ConnectionFlavorBase)cnxObject).AddParameter(pCmd, "@DlkSourceTable", DbType.String, sourceTableName);

                // Each key is bound as trimmed text under the matching numbered name, so 42 and
                // "AB " become "42" and "AB". A null key throws NullReferenceException from
                // ToString.
                for (int i = 0; i < keys.Length; i++)
                {
                    ((ConnectionFlavorBase)cnxObject).AddParameter(pCmd, "@DlkOrigValue" + (i + 1), DbType.String, keys[i].ToString().Trim());
                }
                #endregion
                

                #region Envoi la commande et ajoute les lignes à la table renvoyee
                SP_DataTable resultTable = null;
                up = ((ConnectionFlavorBase)cnxObject).GetSPTableEtDataAdapter(pCmd, ref resultTable);
                return new DocLink_Table(resultTable);
                #endregion

            }
            catch
            {
                Debug.WriteLine("DocLink.GetByIdFileState " + sCmd);
                throw;
            }
        }



        public static DocLink_Table GetForNesting(int barId, ConnectionMsSql cnxObject = null)
        {
            String sCmd = "";

            try
            {
                cnxObject ??= ConnexionManager.PlmMain;

                #region Creation de la requete
                // Four fragments are joined with no separators added here. The resulting text
                // takes the single integer @BarId.
                sCmd = Resources.CMDGXdj;
                sCmd += Resources.CMDGXdk;
                sCmd += Resources.CMDGXci;
                sCmd += Resources.CMDGXcj;
                System.Data.Common.DbCommand pCmd = ((ConnectionFlavorBase)cnxObject).GetCommand(sCmd);
                #endregion

                #region Preparation des parametres
                ((ConnectionFlavorBase)cnxObject).AddIntParameter(pCmd, "@BarId", barId);
                #endregion
                

                #region Envoi la commande et ajoute les lignes à la table renvoyee
                SP_DataTable resultTable = null;
                up = ((ConnectionFlavorBase)cnxObject).GetSPTableEtDataAdapter(pCmd, ref resultTable);
                return new DocLink_Table(resultTable);
                #endregion

            }
            catch
            {
                Debug.WriteLine("DocLink.GetByIdFileState " + sCmd);
                throw;
            }
        }


		/// <summary>
		/// Failures are not caught, so database errors reach the caller.
		/// </summary>
		public static DocLink_Table GetForTableKeys(ConnectionMsSql cnxObject = null, IEnumerable<ITabDocLinkKeys> keys = null)
		{
			// A null connection defaults to ConnexionManager.PlmMain. A null keys argument gets no
			// such handling and makes the Select below throw ArgumentNullException.
			cnxObject ??= ConnexionManager.PlmMain;
            
			SP_DataTable resultTable = null;
            string sCmd = ((Resources.SPDLKp));
            var pCmd = cnxObject.GetCommand(sCmd);
            // Each key becomes a SqlDataRecord, and the sequence is bound as @DlkKeys, a
            // table-valued parameter of the server type tpDLKKeys.
            cnxObject.AddTableParameter(pCmd, "@DlkKeys", keys.Select(key => key.ToSqlDataRecord()), "tpDLKKeys");

            up = cnxObject.GetSPTableEtDataAdapter(pCmd, ref resultTable);
            
			return new DocLink_Table(resultTable);
		}



		#region Setter

		/// <summary>
		/// Met à jour la table en paramètre avec la table dans la base de données
		/// </summary>
		/// <param name="tbl">La table à mettre à jour</param>
		public static void SetAll(SOLVEVAN_Table tbl)
        {
            // Fills the caller's table in place instead of returning a new one, and, like the
            // getters, replaces the shared adapter.
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll(Resources.FRed, ref up));
        }

        #endregion

        public class LinkTableAndKeys:SqlDataRecord
            {
                public LinkTableAndKeys()
                {
                }
            }
        #endregion

        #endregion

		/// <summary>
		/// Transforme une table de document lies en tableau
		/// </summary>
		/// <param name="cpyId">Id de la compagny correspondante</param>
		/// <param name="table">La table a transformer</param>
		/// <returns></returns>
        public static DocLinkCollection Table2ParameterCollection(int cpyId, DocLink_Table table)
        {
            var dlks = new DocLinkCollection();
            foreach (DocLink_Row row in table)
            {
                // Adds a row only if no entry with the same company, document number, end revision
                // and start revision exists yet. Two rows for document 100 with revisions 1 to 2
                // therefore give a single DocLink.
                if (!dlks.Contains(cpyId, row.DOC_NUM.ToInt32(0), row.DOC_REV_END.ToInt32(0), row.DOC_REV_START.ToInt32(0)))
                    dlks.Add(new DocLink(cpyId, row.DOC_NUM.ToInt32(0), row.DOC_REV_END.ToInt32(0), row.DOC_REV_START.ToInt32(0)));
            }

            return dlks;
        }

		/// <summary>
		/// Supprime entierement le contenu de la table courante
		/// </summary>
		public static void DeleteAll()
        {
            // Empties the whole resource-named table with no filter applied.
            ConnexionManager.PlmMain.DeleteAll(Resources.FRee);
        }

        /// <summary>
        /// Retourne le nombre d'enregistrement de la table
        /// </summary>
        /// <returns></returns>
        public static int NbEnregistrement()
        {
            // Counts the rows of the resource-named table through ConnexionManager.PlmMain.
            return ConnexionManager.PlmMain.GetRowCount(Resources.FRef);
        }

        /// <summary>
        /// Sauvegarde la table en parametre dans la base de données
        /// </summary>
        /// <param name="tblDocLink">La table a sauvegarder</param>
        public static void Save(DocLink_Table tblDocLink)
        {
            // Saves through the shared adapter, so the table should come from the last fetch that
            // set it; otherwise the adapter of a different query is used.
            ConnexionManager.PlmMain.SaveTable(up, tblDocLink);
        }


        #region l_Links.TblTableKeys
        /// <summary>
        /// Retourne une table de documents liés en fonction du document d'implantation
        /// </summary>
        /// <returns></returns>
        public static DataTable GetByElements(IEnumerable<ITabNameAndColId> elements)
        {
            String sCmd = "";
            try
            {
                sCmd += Resources.FRecm;
                sCmd += Resources.FRecn;
                sCmd += Resources.FReco;
                sCmd += Resources.CMPPVX + Environment.NewLine;
                sCmd += Resources.CMPPVqu + Environment.NewLine;
                sCmd += Resources.CMDGXcb + Environment.NewLine;
                var pCmd = ConnexionManager.PlmMain.GetCommand(sCmd);
                // All elements are bound as the one list parameter @TabNameAndColId, so the whole
                // set is sent in a single call.
                ConnexionManager.PlmMain.AddTabNameAndColIdListParameter(pCmd, "@TabNameAndColId", elements);
                SP_DataTable tab = null;
                // This local adapter shadows the static field, so this query leaves Save's adapter
                // unchanged. The raw table is returned instead of a DocLink_Table.
                DbDataAdapter up = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(pCmd, ref tab);
                return tab;
            }

            catch
            {
                Debug.WriteLine("GetByElements " + sCmd);
                throw;
            }
        }


        #endregion

        ///<summary>
        ///	Retourne une commande pour supprimer des fichiers lies d'origine
        ///	a une liste de numeros de documents
        /// </summary>
        /// <param name="docNumList">Liste des numeros de document dont on veut supprimer les fichiers lies</param>
        /// <returns></returns>
        public static System.Data.Common.DbCommand GetCommandToDeleteWithDlkIdList(IEnumerable<Int32> docNumList)

        {
            // Starts as null. C# string concatenation treats null as empty, so the first += yields
            // only the fragment and its newline.
            string cmdText = null;
            cmdText += Resources.CMDGXdm + Environment.NewLine;
            cmdText += Resources.CMDGXdn + Environment.NewLine;
            cmdText += Resources.CMDGXdo + Environment.NewLine;
            cmdText += Resources.CMDGXdn + Environment.NewLine;
            cmdText += Resources.CMDGXcf + Environment.NewLine;
            cmdText += Resources.CMDGXdq + Environment.NewLine;
            // The command is only built, with @BatDocNum bound, and returned. The caller must
            // execute it.
            System.Data.Common.DbCommand pCmd = ConnexionManager.PlmMain.GetCommand(cmdText);
            ConnexionManager.PlmMain.AddIntListParameter(pCmd, "@BatDocNum", docNumList);
            return pCmd;
        }

        #region with caching
        public static DocLink_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            // Falls back to ConnexionManager.Default rather than PlmMain. The empty table and its
            // adapter both come from this call, and the adapter becomes the shared one.
            cnxObject ??= ConnexionManager.Default;
            
            return new DocLink_Table(cnxObject.GetEmptyDataTable(Resources.SPNull, ref up));
        }

        /// <summary>
        /// Remove the document links matching the given document infos
        /// </summary>
        /// <param name="deleteDocumentInfos"></param>
        /// <param name="deletedDocNums"></param>
        /// <param name="cnxObject"></param>
        /// <returns>Number of deleted documents</returns>
        public static int DeleteByDocInfos(List<IDeleteDocumentInfo> deleteDocumentInfos, out int[] deletedDocNums,
            ConnectionFlavorBase cnxObject = null)
        {
            String cmdText = "";
            // Assigned before anything else so the out parameter stays null whenever the query
            // returns no rows.
            deletedDocNums = null;
            cnxObject ??= ConnexionManager.PlmMain;

            // Turns each delete request into link keys. The origin enum's description becomes the
            // table name, each key goes through ToInt32 with fallback -1, and the last three are
            // stored as strings. Select and Distinct are deferred, so they run only when the
            // sequence is enumerated during binding.
            var tabDocKeys = deleteDocumentInfos.Select(inf => new TabDocLinkKeys
            {
                TblName = ((Enum)inf.Origin).GetDescription(),
                Key1 = ((object)inf.OriginKey1).ToInt32(-1),
                Key2 = ((object)inf.OriginKey2).ToInt32(-1),
                Key3 = ((object)inf.OriginKey3).ToInt32(-1).ToString(),
                Key4 = ((object)inf.OriginKey4).ToInt32(-1).ToString(),
                Key5 = ((object)inf.OriginKey5).ToInt32(-1).ToString()
            }).Distinct();

            // Pairs each document number with its company id. Like the keys, this sequence is
            // deferred until it is enumerated.
            var inputdocNumCpy = deleteDocumentInfos.Select(inf => Tuple.Create(inf.DocumentNumber, inf.CompanyId));
            
            try
            {
                
                // The batch is one string built in a fixed order, so a new fragment must be placed
                // where its statements have to run relative to the others.
                cmdText += Resources.CMDGXdg;
                cmdText += Resources.CMDGXdh;
                cmdText += Resources.CMPPT + Environment.NewLine;
                cmdText += Resources.CMDGXdi;
                cmdText += Resources.CMDGXdj;
                cmdText += Resources.CMDGXdk;
                cmdText += Resources.FRecp;
                cmdText += Resources.FRecq;
                cmdText += Resources.FRecr;
                cmdText += Resources.FRecs;
                cmdText += Resources.FRect;
                cmdText += Resources.FRecu;
                cmdText += Resources.CMPMPF;
                cmdText += Resources.CMDGXdl;
                cmdText += Resources.CMDGXdm;
                cmdText += Resources.FRecv;
                cmdText += Resources.FRecy;
                cmdText += Resources.FRecz;
                cmdText += Resources.FReca;
                cmdText += Resources.RecBB;
                cmdText += Resources.CMPPRm + Environment.NewLine;
                cmdText += Resources.FRecj;
                cmdText += Resources.RecB;
                cmdText += Resources.FRecc;
                cmdText += Resources.FRecd;
                cmdText += Resources.CMDGXd;
                cmdText += Resources.CMDGXe;
                cmdText += Resources.CMDGXf;
                cmdText += Resources.CMPPSq + Environment.NewLine;
                cmdText += Resources.CMDGXg;
                cmdText += Resources.CMPPSy;
                cmdText += Resources.CMDGXh;
                cmdText += Resources.CMDGXi;
                cmdText += Resources.CMDGXj;
                cmdText += Resources.CMDGXk;
                cmdText += Resources.CMDGXl;
                cmdText += Resources.CMPPSK;
                cmdText += Resources.CMDGXm;
                cmdText += Resources.CMDGXn;
                cmdText += Resources.CMDGXo;
                cmdText += Resources.CMDGXp;
                cmdText += Resources.CMDGXq;
                cmdText += Resources.CMDGXr;
                cmdText += Resources.CMDGXs;
                cmdText += Resources.CMPPPV;
                cmdText += Resources.CMPPSF;
                cmdText += Resources.CMDGXu;
                cmdText += Resources.CMDGXv + Environment.NewLine;

                cmdText += Resources.CMDGXw + Environment.NewLine;
                cmdText += Resources.CMDGXx + Environment.NewLine;
                cmdText += Resources.CMPPT + Environment.NewLine;
                cmdText += Resources.CMDGXy + Environment.NewLine;
                cmdText += Resources.CMDGXz + Environment.NewLine;
                cmdText += Resources.CMDGXcg + Environment.NewLine;
                cmdText += Resources.CMDGXcd + Environment.NewLine;
                cmdText += Resources.CMPPJ + Environment.NewLine;
                cmdText += Resources.CPYPI + Environment.NewLine;
                cmdText += Resources.CPYMU + Environment.NewLine;

                cmdText += Resources.CMDGXab + Environment.NewLine;
                cmdText += Resources.CMDGXx + Environment.NewLine;
                cmdText += Resources.CMPPT + Environment.NewLine;
                cmdText += Resources.CMDGXy + Environment.NewLine;
                cmdText += Resources.CMDGXac + Environment.NewLine;
                cmdText += Resources.CPYPI + Environment.NewLine;
                cmdText += Resources.CPYMU + Environment.NewLine;

                System.Data.Common.DbCommand pCmd = cnxObject.GetCommand(cmdText);

                // Only a SQL Server connection can carry the two table-valued parameters. Any
                // other connection throws.
                if (cnxObject is ConnectionMsSqlBase conn)
                {
                    // Document and company pairs go in as @DlkInputDocCpy, and the key records go
                    // in as @Keys of the server type tpDLKKeys.
                    conn.AddIntIntListParameter(pCmd, "@DlkInputDocCpy", inputdocNumCpy);
                    conn.AddTableParameter(pCmd, "@Keys", tabDocKeys.Select(key => key.ToSqlDataRecord()), "tpDLKKeys");
                }
                else
                {
                    throw new ArgumentOutOfRangeException(@"Other database are not supported");
                }
               
                SP_DataTable resultTable = null;
                // Two extra false arguments are passed to the fetch. As in the other getters, the
                // returned adapter replaces the shared one.
                up = cnxObject.GetSPTableEtDataAdapter(pCmd, ref resultTable, false, false);

                if (resultTable != null && resultTable.Rows.Count > 0)
                {
                    // Reads the first column of each result row as an int, giving the deleted
                    // document numbers in row order.
                    deletedDocNums = resultTable.AsEnumerable().Select(dr => dr[0].ToInt32()).ToArray();
                }
                // Returns the array length, or 0 when no rows came back and the array is still
                // null.
                return deletedDocNums?.Length ?? 0;
            }
            catch
            {
                // Logs the full batch text before rethrowing, so a failing statement can be
                // inspected in debug output.
                Debug.WriteLine("DocLink.GetCommandToDlkLinksDelete " + cmdText);
                throw;
            }
        }


        #endregion
    }
}
