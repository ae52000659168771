using System;
using System.Data.Common;

namespace NormeLin.Plm.TrackingId
{
    /// <summary>
    /// Classe qui contient les méthodes pour le chargement
    /// et la sauvegarde de la la table TrackingId
    /// </summary>
    public static class TrackingId_Factory
    {
        /// <summary>
        /// Holds the adapter from the most recent load or empty-table call; Save always uses this
        /// shared field, so a save pairs with whichever load ran last across all callers.
        /// </summary>
        static DbDataAdapter _myDbAd;

        /// <summary>
        /// Fonction qui retourne null ou les enregistrements filtrés de la table TrackingId
        /// </summary>
        /// <returns> stong </returns>
        /// Utilisation : NormeLin.Plm.TrackingId.TrackingId_Factory.GetAll();
        public static TrackingId_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null)
            {
                cnxObject = ConnexionManager.Default;
            }

            return new TrackingId_Table(cnxObject.GetSPAll(GetQueryAll(), ref _myDbAd));
        }

        /// <summary>
        /// Fonction qui retourne un nouveau table "strongly typed" contenant uniquement l'enregistrement désiré
        /// </summary>
        /// Utilisation : NormeLin.Plm.TrackingId.TrackingId_Factory.GetById();
        public static TrackingId_Table GetById(Int32 idTrackingId, Boolean isStockPlm, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null)
            {
                cnxObject = ConnexionManager.Default;
            }

            if (isStockPlm == true)
            {
                SP_DataTable myDt = null;
                string querry = "";
                DbCommand myCommand = null;
                // GetQueryAll ends with a newline, so the WHERE clause can be appended directly
                // without a separating space.
                querry = GetQueryAll() + $"WHERE {TrackingId_Table.Fields.TRI_ID} = @{TrackingId_Table.Fields.TRI_ID}";
                myCommand = ConnexionManager.Default.GetCommand(querry);
                ConnexionManager.Default.AddIntParameter(myCommand, TrackingId_Table.Fields.TRI_ID, idTrackingId);
                // This branch ignores cnxObject and always queries ConnexionManager.Default, even
                // when another connection was passed in.
                _myDbAd = ConnexionManager.Default.GetSPTableEtDataAdapter(myCommand, ref myDt);
                return new TrackingId_Table(myDt);

            }
            return new TrackingId_Table(cnxObject.GetSPById(GetQueryAll(), TrackingId_Table.Fields.TRI_ID, idTrackingId,
                ref _myDbAd));
        }


        /// <summary>
        /// Fonction qui retourne un nouveau table "strongly typed" contenant uniquement l'enregistrement désiré
        /// </summary>
        /// Utilisation : NormeLin.Plm.TrackingId.TrackingId_Factory.GetByNumber();
        public static TrackingId_Table GetByNumber(string traNumber)
        {
            SP_DataTable myDt = null;
            string querry = "";
            DbCommand myCommand = null;
            querry = querry + $"SELECT * {Environment.NewLine}";
            querry = querry + $" FROM {TrackingId_Table.Fields.TABLE_NAME}{Environment.NewLine}";
            querry = querry + $"WHERE {TrackingId_Table.Fields.TRI_MAIN_NUMBER} = @{TrackingId_Table.Fields.TRI_MAIN_NUMBER}{Environment.NewLine}";
            // Both conditions reuse the one parameter, so a number matching either the main number
            // or free number 2 returns its row; several rows can come back.
            querry = querry + $" OR {TrackingId_Table.Fields.TRI_FREE_NUMBER_2} = @{TrackingId_Table.Fields.TRI_MAIN_NUMBER}{Environment.NewLine}";
            myCommand = ConnexionManager.Default.GetCommand(querry);
            // Only one parameter is added because the query references the same name twice.
            ConnexionManager.Default.AddStringParameter(myCommand, TrackingId_Table.Fields.TRI_MAIN_NUMBER, traNumber);
            // Always uses ConnexionManager.Default; there is no connection argument on this
            // method.
            _myDbAd = ConnexionManager.Default.GetSPTableEtDataAdapter(myCommand, ref myDt);
            return new TrackingId_Table(myDt);
        }


        /// <summary>
        /// procedure qui efface tous les enregistrements d'une table
        /// </summary>
        //Utilisation : NormeLin.Plm.TrackingId.TrackingId_Factory.DeleteAll();
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // The table is named by a literal here rather than through
            // TrackingId_Table.Fields.TABLE_NAME, so a rename must update this string too.
            cnxObject.DeleteAll(@"TABLE TrackingId");
        }

        /// <summary>
        /// Fonction qui retourne le nombre d'enregistrement selon la requête envoyée
        /// </summary>
        /// <returns> int </returns>
        //Utilisation : NormeLin.Plm.TrackingId.TrackingId_Factory.NbEnregistrement();
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Same literal table name as DeleteAll; keep the two in step with the Fields constant.
            return  cnxObject.GetRowCount("TABLE TrackingId");
        }

        /// <summary>
        /// Procedure qui sauvegarde la table
        /// </summary>
        /// Utilisation : NormeLin.Plm.TrackingId.TrackingId_Factory.Save(TrackingId);
        public static void Save(TrackingId_Table tblTrackingId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null)
            {
                cnxObject = ConnexionManager.Default;
            }


            // Relies on _myDbAd having been set by a prior Get call; without one the adapter
            // passed is null.
            cnxObject.SaveTable(_myDbAd, tblTrackingId);
        }

        /// <summary>
        /// Fonction qui retourne une table "empty" strongly typed basée sur un query sans paramètre
        /// </summary>
        /// Utilisation : NormeLin.Plm.TrackingId.TrackingId_Factory.EmptyTable();
        public static TrackingId_Table GetEmptyTable()
        {
            // The WHERE 1=0 condition yields the column schema with no rows; this uses
            // ConnexionManager.PlmMain rather than Default and replaces the shared adapter.
            return new TrackingId_Table(ConnexionManager.PlmMain.GetEmptyDataTable("SELECTION sortie WHERE 1=0", ref _myDbAd));
        }


        /// <summary>
        /// Fonction qui retourne le query minimum pour faire une requête sur la plm
        /// </summary>
        /// Utilisation : NormeLin.Plm.TrackingId.TrackingId_Factory.GetQueryAll();
        public static string GetQueryAll()
        {
            // The empty interpolated prefix adds nothing to the text; the result is "SELECT * "
            // followed by a newline.
            string querry = $"{""}SELECT * {Environment.NewLine}";
            querry += $" FROM {TrackingId_Table.Fields.TABLE_NAME}{Environment.NewLine}";

            return querry;
        }
    }
}
