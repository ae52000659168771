/*
 * Maps the rows returned by the PLM.Report.GetFabdetWay stored procedure into a typed table, and
 * saves them back to the database. The factory fetches either all rows or a set filtered by id,
 * and keeps the data adapter from that fetch in a static field. The table's save hook passes the
 * table back to the factory, which saves through that same adapter. The table description declares
 * a four-column key plus one extra column, and each row property reads or writes one column by the
 * name held in the Edition description class.
 */
using System.Data;
using System.Data.Common;
using Newtonsoft.Json.Linq;
using NormeLin.Plm;
using Jalvavel.Fnc;
using DevComponents.DotNetBar;

namespace NormeLin.Plm.Report.Report_Fabdet_Way
{
    public class Report_Fabdet_Way_Table : NormeLin.Table<Report_Fabdet_Way_Row>
    {
        public Report_Fabdet_Way_Table(NormeLin.SP_DataTable dt) : base(dt) { }
        public Report_Fabdet_Way_Table() { }

        protected override void SetDescription()
        {
            this.nomTable = Edition.ReportFabdetWayDes.TableName;
            // A row is identified by the combination of GUID, LMF_ID, RFW_WAY and RFW_ORD, so two
            // rows with equal values in all four count as duplicates under this key.
            this.CreateKey(new string[] { Edition.ReportFabdetWayDes.GuidColumnName, Edition.ReportFabdetWayDes.LmfIdColumnName, Edition.ReportFabdetWayDes.RfwWayColumnName, Edition.ReportFabdetWayDes.RfwOrdColumnName });
            // WS_ID is declared as a column but is not part of the key.
            this.CreateColumn(new string[] { Edition.ReportFabdetWayDes.GuidColumnName, Edition.ReportFabdetWayDes.LmfIdColumnName, Edition.ReportFabdetWayDes.RfwWayColumnName, Edition.ReportFabdetWayDes.RfwOrdColumnName, Edition.ReportFabdetWayDes.WsIdColumnName });
            this.CreateStandardColumn();
        }

        protected override void GoFactorySave()
        {
            // Delegates to the factory, so the save runs against the adapter kept from the most
            // recent fetch.
            Report_Fabdet_Way_Factory.Save(this);
        }
    }

    public static class Report_Fabdet_Way_Factory
    {
        /// <summary>
        /// Shared by every table this factory returns. Each GetAll or GetTblEmpty call replaces it
        /// through the ref argument, and Save writes through whichever adapter was stored last, so
        /// a fetch must happen before any Save.
        /// </summary>
        static DbDataAdapter dt;
        public static Report_Fabdet_Way_Table GetAll()
        {
            SP_DataTable sp = NormeLin.ConnexionManager.PlmMain.GetSPAll("PLM.Report.GetFabdetWay", ref dt);
            return new Report_Fabdet_Way_Table(sp);
        }

        public static Report_Fabdet_Way_Table GetTblEmpty()
        {
            // Filters on an LMF_ID of -1 to get the procedure's result columns without rows, which
            // relies on no stored row having that id; the returned table is then used to add new
            // records.
            SP_DataTable sp = NormeLin.ConnexionManager.PlmMain.GetSPById("PLM.Report.GetFabdetWay", "LMF_ID", -1, ref dt);
            return new Report_Fabdet_Way_Table(sp);
        }

        public static void Save(Report_Fabdet_Way_Table table)
        {
            ConnexionManager.PlmMain.SaveTable(dt, table); 
        }
    }

    /// <summary>
    /// Each property returns its column value as object, so callers cast it to the column's type
    /// themselves.
    /// </summary>
    public class Report_Fabdet_Way_Row : NormeLin.Row
    {
        public object GUID
        {
            get
            {
                return this[Edition.ReportFabdetWayDes.GuidColumnName];
            }

            set
            {
                this[Edition.ReportFabdetWayDes.GuidColumnName] = value;
            }
        }
        public object LMF_ID
        {
            get
            {
                return this[Edition.ReportFabdetWayDes.LmfIdColumnName];
            }

            set
            {
                this[Edition.ReportFabdetWayDes.LmfIdColumnName] = value;
            }
        }
        public object RFW_WAY
        {
            get
            {
                return this[Edition.ReportFabdetWayDes.RfwWayColumnName];
            }

            set
            {
                this[Edition.ReportFabdetWayDes.RfwWayColumnName] = value;
            }
        }
        public object RFW_ORD
        {
            get
            {
                return this[Edition.ReportFabdetWayDes.RfwOrdColumnName];
            }

            set
            {
                this[Edition.ReportFabdetWayDes.RfwOrdColumnName] = value;
            }
        }
        public object WS_ID
        {
            get
            {
                return this[Edition.ReportFabdetWayDes.WsIdColumnName];
            }

            set
            {
                this[Edition.ReportFabdetWayDes.WsIdColumnName] = value;
            }
        }
        public object RFW_QTY
        {
            get
            {
                return this[Edition.ReportFabdetWayDes.RfwQtyColumnName];
            }

            set
            {
                this[Edition.ReportFabdetWayDes.RfwQtyColumnName] = value;
            }
        }
        public object TOL_ID
        {
            get
            {
                return this[Edition.ReportFabdetWayDes.TolIdColumnName];
            }

            set
            {
                this[Edition.ReportFabdetWayDes.TolIdColumnName] = value;
            }
        }
        public object RFW_TOL_QTY
        {
            get
            {
                return this[Edition.ReportFabdetWayDes.RfwTolQtyColumnName];
            }

            set
            {
                this[Edition.ReportFabdetWayDes.RfwTolQtyColumnName] = value;
            }
        }
        public object RFW_TOL_TIM
        {
            get
            {
                return this[Edition.ReportFabdetWayDes.RfwTolTimColumnName];
            }

            set
            {
                this[Edition.ReportFabdetWayDes.RfwTolTimColumnName] = value;
            }
        }
        public Report_Fabdet_Way_Row(System.Data.DataRow dtRow) : base(dtRow)
        {

        }
        public Report_Fabdet_Way_Row(System.Data.DataTable dt) : base(dt)
        {

        }
    }
}
