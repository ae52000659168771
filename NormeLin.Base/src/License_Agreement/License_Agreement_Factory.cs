/*
 * Gives static data access to the license agreement table. It can read the whole table or only the
 * rows for one computer's binary SID, count or clear the rows, and write changes back. Both read
 * methods store their adapter in one shared static field, and Save writes through that field. So a
 * table should be saved after the read that produced it and before any other read replaces the
 * adapter.
 */
using System;
using System.Data;
using System.Data.Common;

using ValvoNia.Base;
using ZalneBex.Enums;
namespace NormeLin.Base.License_Agreement
{
    public static  class License_Agreement_Factory
    {
        /// <summary>
        /// Shared by every read method and by Save; each read overwrites it with its own adapter.
        /// </summary>
        static DbDataAdapter adapter;

        #region Méthodes


        #region "All"

        /// <summary>
        /// Retourne la table complete sans filtre
        /// </summary>
        public static License_Agreement_Table GetAll()
        {

            return new License_Agreement_Table(ConnexionManager.PlmMain.GetSPAll(ed.azm(199621), ref adapter));
        }

        #endregion
        #region "ByComputerId"
        /// <summary>
        /// Retourne la table par rapport au SID du poste
        /// </summary>
        /// <param name="sid">SID du poste souhaité</param>
        public static License_Agreement_Table GetByComputerId(Byte[] sid)
        {
            string requete = string.Empty;
            DbCommand comm;
            SP_DataTable dt=null;
            // The SID is sent as a binary parameter rather than joined into the SQL text.
            requete = "SELECT * FROM BAS_LIA_LICENSE_AGREEMENT " + Environment.NewLine;
            requete += "WHERE LIA_SID = @SID" + Environment.NewLine;

            comm = ConnexionManager.PlmMain.GetCommand(requete);
            ConnexionManager.PlmMain.AddParameter(comm, "@SID", DbType.Binary, sid);

            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(comm,ref dt);
            return new License_Agreement_Table(dt);
        }
        #endregion




        public static void DeleteAll()
        {
           
            ConnexionManager.PlmMain.DeleteAll("BAS_LIA_LICENSE_AGREEMENT");
        }

        public static Int32 NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("BAS_LIA_LICENSE_AGREEMENT");
        }

        public static void Save(License_Agreement_Table tblLicense_Agreement)
        {
           
            ConnexionManager.PlmMain.SaveTable(adapter, tblLicense_Agreement);
        }


        #endregion

    }
}
