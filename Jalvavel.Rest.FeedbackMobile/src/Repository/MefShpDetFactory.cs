/*
 * Loads the links between MANUF_REQ rows and SHIPPING_DET rows for one car id into a typed table,
 * and saves changes to that table back. GetForCarId builds one SQL batch, runs it and keeps the
 * data adapter in a static field. Save, called directly or through the table's GoFactorySave,
 * hands that same adapter to SaveTable. Save therefore needs a prior GetForCarId, and each new
 * load replaces the adapter that every later save uses.
 */
using NormeLin;
using NormeLin.Plm.Ship.Commons;
using System;
using System.Data.Common;
using System.Linq;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public class MefShpDet_Table : Table<MefShpDet_Row>
    {
        /// <summary>
        /// Column-name constants matching the four properties of MefShpDet_Row.
        /// </summary>
        public const String MEF_ID = "MEF_ID";
        public const String LMF_ID = "LMF_ID";
        public const String SHP_DET_ID = "SHP_DET_ID";
        public const String PKG_DET_ID = "PKG_DET_ID";

        public MefShpDet_Table(SP_DataTable dt) : base(dt) { }
        public MefShpDet_Table() { }
        protected override void GoFactorySave()
        {
            MefShpDet_Factory.Save(this);
        }
    }

    public static class MefShpDet_Factory
    {
        /// <summary>
        /// Shared by every call: GetForCarId sets it and Save reads it.
        /// </summary>
        static DbDataAdapter da;

        public static MefShpDet_Table GetForCarId(int carId, ConnectionMsSql cnxObject = null)
        {
            string sql = "";

            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            SP_DataTable dtTable = null;

            // The text from Cte.GetCarPceForMefAssociation goes before the select, so both run as
            // one command with the same @CAR_ID parameter.
            sql += Cte.GetCarPceForMefAssociation();
            sql += "select mef.MEF_ID, shdet.SHP_ID, shdet.SHP_DET_ID, mef.LMF_ID, shdet.PCE_ID, shdet.PRF_ID, pkgdet.PKG_DET_ID, shdet.SHIP_DET_ST" + Environment.NewLine;
            sql += "from SHIPPING_DET shdet " + Environment.NewLine;
            sql += "inner join MANUF_REQ_DET mefdet ON shdet.SHP_ID = mefdet.SHP_ID and shdet.PKG_ID = mefdet.PKG_ID" + Environment.NewLine;
            sql += "inner join MANUF_REQ mef ON mefdet.MEF_ID = mef.MEF_ID" + Environment.NewLine;
            // Left join, so PKG_DET_ID comes back empty for shipping details that have no package
            // detail row.
            sql += "left join PACKAGE_DET pkgdet on shdet.PKG_DET_ID = pkgdet.PKG_DET_ID" + Environment.NewLine;
            sql += "WHERE CAR_ID = @CAR_ID" + Environment.NewLine;
            sql += "order by mef.ITM_ID ; " + Environment.NewLine;

            System.Data.Common.DbCommand cmdCommand = cnxObject.GetCommand(sql);

            cnxObject.AddParameter(cmdCommand, "@CAR_ID", System.Data.DbType.Int32, carId);

            // Fills dtTable through the ref argument and returns the adapter that Save will reuse.
            da = cnxObject.GetSPTableEtDataAdapter(cmdCommand, ref dtTable);

            return new MefShpDet_Table(dtTable);
        }

        public static void Save(MefShpDet_Table mefShpDet_Table, ConnectionFlavorBase cnxObject = null)
        {
            // Falls back to ConnexionManager.Default, not the PlmMain connection that GetForCarId
            // uses by default.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.SaveTable(da, mefShpDet_Table);
        }

    }

    /// <summary>
    /// Gives read-write access to the four columns named by the table's constants. Other selected
    /// columns, such as SHP_ID or PCE_ID, are reachable only through the indexer.
    /// </summary>
    public class MefShpDet_Row : Row
    {
        public System.Object MEF_ID
        {
            get
            {
                return (System.Object)this["MEF_ID"];
            }
            set
            {
                this["MEF_ID"] = value;
            }
        }

        public System.Object LMF_ID
        {
            get
            {
                return (System.Object)this["LMF_ID"];
            }
            set
            {
                this["LMF_ID"] = value;
            }
        }

        public System.Object SHP_DET_ID
        {
            get
            {
                return (System.Object)this["SHP_DET_ID"];
            }
            set
            {
                this["SHP_DET_ID"] = value;
            }
        }

        public System.Object PKG_DET_ID
        {
            get
            {
                return (System.Object)this["PKG_DET_ID"];
            }
            set
            {
                this["PKG_DET_ID"] = value;
            }
        }

        public MefShpDet_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        public MefShpDet_Row(System.Data.DataTable dt) : base(dt)
        {
        }

    }
}
