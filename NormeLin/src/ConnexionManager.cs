using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using FirebirdSql.Data.FirebirdClient;
using ValvoNia.Base;

namespace NormeLin
{
    /// <summary>
    /// Process-wide connection singletons, all created in the static constructor.
    /// </summary>
    public static class ConnexionManager
    {
        public const int DefaultCommandTimeout = 300;

        /// <summary>Marker put before a parameter name in SQL text: every connection here names its parameters "@name".</summary>
        public static string Prefix => "@";

        /// <summary>Put before an object name in SQL text: the connections here name objects without a schema.</summary>
        public static string Schema => "";

        /// <summary>LCID of the program's language (Variables.Langue), under which the global resource texts are read.</summary>
        public static int LCID_global => ValvoNia.Base.Traduction.GetCultureFromLangEnum(ValvoNia.Base.Variables.Langue).LCID;

        /// <summary>
        /// Any package other than "MelvadorPlmPackage" gets the SQL Server main connection; that
        /// package gets the Firebird one.
        /// </summary>
        public static ConnectionFlavorBase Default
        {
            get
            {
                if (ValvoNia.Base.Variables.PackageName != "MelvadorPlmPackage")
                    return PlmMain;
                else
                    return CnMain;
            }
        }
        
        public static ConnectionMsSql PlmMain { get; }
        public static ConnectionMsSql PlmArch { get; }
        /// <summary>
        /// Returns the archive connection when archive is true, otherwise the main one.
        /// </summary>
        public static ConnectionMsSql Plm(bool archive = false) {
            if (!archive)
                return PlmMain;
            else
                return PlmArch;
        }

        public static ConnectionFirebird CnMain { get; }

        /// <summary>
        /// Holds PlmMain and CnMain only; PlmArch is not listed, so the broadcasts below and
        /// ExtractConnectionObject skip it.
        /// </summary>
        public static List<ConnectionFlavorBase> ConnectionList { get; }
        
        public static bool CancelCurrentSaveAction
        {
            get => PlmMain.cancelCurrentSaveAction;
            set
            {
                // PlmMain is also in ConnectionList, so it is set twice; harmless for a plain
                // field.
                PlmMain.cancelCurrentSaveAction = value;
                foreach (var connection in ConnectionList)
                {
                    connection.cancelCurrentSaveAction = value;
                }
            }
        }

        /// <summary>
        /// Replaced with DateTime.Now in the static constructor.
        /// </summary>
        private static DateTime _DateModif = new DateTime();

        public static DateTime DateModif
        {
            get => _DateModif;
            set
            {
                _DateModif = value;
                foreach (var connection in ConnectionList)
                {
                    connection.dtDateModif = value;
                }
            }
        }


        static ConnexionManager()
        {
            ConnectionList = new List<ConnectionFlavorBase>();

            PlmMain = new ConnectionMsSql();
            PlmArch = new ConnectionMsSql(true);
            CnMain = new ConnectionFirebird();
            _DateModif = DateTime.Now;

            ConnectionList.Add(PlmMain);
            ConnectionList.Add(CnMain);
        }

        /// <summary>
        /// Returns null when the command has no connection or it belongs to none of the listed
        /// connections.
        /// </summary>
        public static ConnectionFlavorBase ExtractConnectionObject(DbCommand command)
        {
            if (command.Connection == null)
                return null;

            foreach (var currConnection in ConnectionList)
            {
                if (currConnection.IsConnection(command.Connection))
                {
                    return currConnection;
                }
            }

            return null;
        }

    }
}
