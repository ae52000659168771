/*
 * Maps the TRACKING_ORIGIN table, which pairs a TRK_ID with a TRK_ID_ORIGIN, and provides static
 * data access for it. TrackingOrigin_Factory loads tables through stored procedures, counts and
 * deletes rows, and saves changes through one static data adapter. The two loaders refresh that
 * adapter and Save reuses it. Every factory method falls back to ConnexionManager.Default when no
 * connection is passed, and each TrackingOrigin_Row exposes the two identifiers as untyped,
 * writable cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace NormeLin.Base.TrackingOrigin
{
    public class TrackingOrigin_Table : Table<TrackingOrigin_Row>
    {
        public const string TABLE_NAME = "TRACKING_ORIGIN";
        public const string TRK_ID = "TRK_ID"; //<---[PK] [FK TRACKING (TRK_ID)]
        public const string TRK_ID_ORIGIN = "TRK_ID_ORIGIN";
        public TrackingOrigin_Table(SP_DataTable dt) : base(dt) { }
        public TrackingOrigin_Table() : base() { }

        protected override void SetDescription()
        {
            nomTable = TABLE_NAME;
            sChampId = TrackingOrigin_Table.TRK_ID;
            // No data column is listed; the two identifiers reach the table only through CreateKey
            // below.
            base.CreateColumn();
            
            // The key is the pair, so one TRK_ID can appear on several rows with different
            // origins, for example (5, 2) and (5, 3), while sChampId names TRK_ID alone.
            base.CreateKey(new string[] { TrackingOrigin_Table.TRK_ID, TrackingOrigin_Table.TRK_ID_ORIGIN });
            base.CreateStandardColumn(true, true, false, false);
        }

        protected override void GoFactorySave()
        {
            TrackingOrigin_Factory.Save(this);
        }
    }

    public static class TrackingOrigin_Factory
    {
        /// <summary>
        /// Passed by ref to GetSPAll and GetEmptyDataTable, so it holds whatever the last GetAll or
        /// GetEmptyTable call left there. Save hands that value to SaveTable, and before either
        /// loader has run it is still null.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        public static TrackingOrigin_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            return new TrackingOrigin_Table(cnxObject.GetSPAll("SP_TRACKING_ORIGIN_GetAll", ref dataAdapter));
        }

        public static TrackingOrigin_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return new TrackingOrigin_Table(cnxObject.GetEmptyDataTable("SP_TRACKING_ORIGIN_Select", ref dataAdapter));
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            cnxObject.DeleteAll("TRACKING_ORIGIN");
        }

        public static int NbEnregistrements(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            return cnxObject.GetRowCount(TrackingOrigin_Table.TABLE_NAME);
        }

        public static void Save(TrackingOrigin_Table tblTrackingOrigin, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            cnxObject.SaveTable(dataAdapter, tblTrackingOrigin);
        }

        /// <summary>
        /// Deletes the rows whose TRK_ID_ORIGIN, not TRK_ID, is in trkIds, and returns the count
        /// reported by ExecuteNonQuery. Only an MS SQL connection can bind the list; any other
        /// provider throws ArgumentOutOfRangeException, and the using block still disposes the
        /// command.
        /// </summary>
        public static int DeleteByTrackingIds(HashSet<int> trkIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            using (DbCommand cmd = cnxObject.GetCommand("DELETE FROM TRACKING_ORIGIN WHERE TRK_ID_ORIGIN IN (SELECT * FROM STRING_SPLIT(@trk_ids))"))
            {
                if (cnxObject is ConnectionMsSqlBase cnxMsSql)
                    cnxMsSql.AddIntListParameter(cmd, "@trk_ids", trkIds);
                else
                    throw new ArgumentOutOfRangeException("long list not supported by sql provider");

                return cmd.ExecuteNonQuery();
            }
        }
    }

    #region DataRow

    public class TrackingOrigin_Row : Row
    {
        public object TRK_ID
        {
            get { return this["TRK_ID"]; }
            set { this["TRK_ID"] = value; }
        }
        public object TRK_ID_ORIGIN
        {
            get { return this["TRK_ID_ORIGIN"]; }
            set { this["TRK_ID_ORIGIN"] = value; }
        }

        public TrackingOrigin_Row(DataRow dtRow) : base(dtRow) { }
        public TrackingOrigin_Row(DataTable dt) : base(dt) { }

        public override void SetDefaultValue()
        {
        }
    }

    #endregion
}
