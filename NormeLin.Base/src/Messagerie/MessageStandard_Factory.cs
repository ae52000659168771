/*
 * Loads message-standard records into a MessageStandard_Table and writes changes back through one
 * static data adapter. GetAll and GetById build query text, bind Int32 parameters and fill the
 * table through GetSPTableEtDataAdapter, storing the adapter it returns. Save reuses that stored
 * adapter, so saving goes through whatever the most recent load left behind. Both loaders return
 * null on any exception.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using ValvoNia.Base.Enums;

using NormeLin;

namespace NormeLin.Base.Messagerie
{
    /// <summary>
    /// Fabrique la table à partir de la connexion SqlServer
    /// </summary>
    public class MessageStandard_Factory
    {
        /// <summary>
        /// Shared by all callers and overwritten by each GetAll or GetById; null until one of them
        /// reaches the assignment.
        /// </summary>
        private static DbDataAdapter mDataAdapter;

        /// <summary>
        /// Enregistre la table en mode Sql Server
        /// </summary>
        /// <param name="tblMessagesStandard">Table à enregistre</param>
        public static void Save(MessageStandard_Table tblMessagesStandard)
        {
            // Relies on a prior GetAll or GetById having set mDataAdapter.
            ConnexionManager.PlmMain.SaveTable(mDataAdapter, tblMessagesStandard);
        }

        /// <summary>
        /// Retourne l'ensemble des enregistrements en function des parameters
        /// </summary>
        /// <param name="itemType">Type de l'élément</param>
        /// <param name="itemId">Identifiant de l'élément</param>
        /// <returns>Table des messages standard</returns>
        public static MessageStandard_Table GetAll(MessageTypeEx? itemType = null, int itemId = -1)
        {

            MessageStandard_Table tableMSG;
            SP_DataTable dt = null;
            try
            {
                var sSql = GetStringQuery(itemType, itemId);
                var cmd = ConnexionManager.PlmMain.GetCommand(sSql);
                // Parameters are bound only when a type is given; e.g. GetAll() binds none and
                // uses the criteria-free query, while GetAll(t) binds (int)t and the default
                // itemId -1.
                if(itemType != null)
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(490315), DbType.Int32, (int)itemType.Value);
                    ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(490333), DbType.Int32, itemId);
                }
                // dt is filled through the ref argument, and the returned adapter replaces the
                // shared one for the next Save.
                mDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                dt.TableName = ed.azm(490282);
                tableMSG = new MessageStandard_Table(dt);
            }
            catch
            {
                // Any failure, including a null dt reaching TableName, yields null, so callers
                // must test the result.
                tableMSG = null;
            }

            return tableMSG;
        }

        public static MessageStandard_Table GetById(int msgStdId)
        {

            MessageStandard_Table tableMSG;
            SP_DataTable dt = null;
            try
            {
                MessageTypeEx? itemType = null;
                // A null type selects the criteria-free base query; the two appended lines extend
                // it, and msgStdId is bound as its one Int32 parameter.
                var sSql = GetStringQuery(itemType);
                sSql += ed.azm(557782) + Environment.NewLine;
                sSql += ed.azm(489666) + Environment.NewLine;
                var cmd = ConnexionManager.PlmMain.GetCommand(sSql);

                ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(557790), DbType.Int32, msgStdId);
                mDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                dt.TableName = ed.azm(557242);
                tableMSG = new MessageStandard_Table(dt);
            }
            catch
            {
                tableMSG = null;
            }

            return tableMSG;
        }

        /// <summary>
        /// Chooses the query text only by whether itemType is set; itemId does not affect the
        /// choice.
        /// </summary>
        private static string GetStringQuery(MessageTypeEx? itemType = null, int itemId = -1)
        {
            if (itemType != null)
            {
                return GetStringWithCriteria(itemType, itemId);
            }
            return GetStringWithoutCriteria();
        }

        private static string GetStringWithCriteria(MessageTypeEx? itemType = null, int itemId = -1)
        {
            StringBuilder strSql = new StringBuilder();            
            strSql.AppendLine(ed.azm(557182));
            strSql.AppendLine(ed.azm(559687));
            return strSql.ToString(); 
        }

        private static string GetStringWithoutCriteria()
        {
            StringBuilder strSql = new StringBuilder();            
            strSql.AppendLine(ed.azm(559560));
            return strSql.ToString();
        }
    }
}
