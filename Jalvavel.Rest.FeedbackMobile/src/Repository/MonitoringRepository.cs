/*
 * Serves workstation monitoring data and shipping-detail control rows. MonitoringRepository
 * creates a WorkstationMonitorReader per call, answers its load events with lambdas that fetch
 * workstations and the session company, runs it with the employee and company ids, and disposes
 * it. ShipmentDetControl_Factory fills ShipmentDetControl_Table from stored procedures or from a
 * query on SHIPPING_DET joined to SHIPPING. Every load overwrites one static data adapter that
 * Save later reuses.
 */
using NormeLin;
using NormeLin.Plm;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Workstation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public class MonitoringRepository : BaseRepository
    {
        public MonitoringRepository(string token = null) : base(token)
        {

        }

        /// <summary>
        /// Returns the reader's MonitoringResults list, or null when Run returns null.
        /// </summary>
        public List<MonitoringWorkstationItem> GetMonitoringWorkstationsByEmployeeIdCompanyId(int empId, int cpyId)
        {
            List<MonitoringWorkstationItem> monitoringItems = null;
            // The reader, with its event handlers attached, is disposed when the block ends.
            using (WorkstationMonitorReader reader = new WorkstationMonitorReader())
            {
                // The reader raises this event when it needs workstations and receives the
                // lambda's return value, built from the ids carried in the event args.
                reader.WMWorkstationsLoadRequired += (object sender, WMWorkstationsLoadEventArgs e) =>
                {
                    return GetWorkshopMonitoringWorkstations(e.EmpId, e.CpyId, false);
                };

                WorkstationMonitorReaderArgs args = new WorkstationMonitorReaderArgs();

                args.EmpId = empId;
                args.CpyId = cpyId;

                WorkstationMonitorReaderResult result = reader.Run(args);

                monitoringItems = result?.MonitoringResults;
            }

            return monitoringItems;
        }

        /// <summary>
        /// Follows the same flow as the list method, but also sets WsId and Language and returns
        /// only the first result. It returns null when Run returns null or the list is empty.
        /// Language defaults to FRANCAIS.
        /// </summary>
        public MonitoringWorkstationItem GetMonitoringWorkstationItemByWsId(int empId, int cpyId, int wsId, ValvoNia.Base.Enums.Langue language = ValvoNia.Base.Enums.Langue.FRANCAIS)
        {
            MonitoringWorkstationItem item = null;

            using (WorkstationMonitorReader reader = new WorkstationMonitorReader())
            {
                // Définis la méthde à appeller pour récupérer les workstations
                reader.WMWorkstationsLoadRequired += (object sender, WMWorkstationsLoadEventArgs e) =>
                {
                    return GetWorkshopMonitoringWorkstations(e.EmpId, e.CpyId, false);
                };

                // Définis la méthde à appeller pour récupérer la company
                reader.CompanyLoadRequired += (object sender, CompanyLoadEventArgs e) =>
                {
                    // Stays null when the session employee has no companies or none of them has
                    // the requested id.
                    Company cmp = null;

                    if (empSession.Employee.Companies != null && empSession.Employee.Companies.Count > 0)
                    {
                        cmp = empSession.Employee.Companies.FirstOrDefault(cpy => cpy.Id == e.CpyId);

                        if (cmp != null)
                        {
                            // Parameters are loaded only for a company that has none yet.
                            // LoadCompanyParameters receives the method's cpyId argument, not
                            // e.CpyId from the event.
                            if (!cmp.HasParameters())
                            {
                                LoadCompanyParameters(cpyId);
                            }
                        }
                    }

                    return cmp;
                };

                WorkstationMonitorReaderArgs args = new WorkstationMonitorReaderArgs();

                args.EmpId = empId;
                args.CpyId = cpyId;
                args.WsId = wsId;
                args.Language = language;

                WorkstationMonitorReaderResult result = reader.Run(args);

                item = result?.MonitoringResults?.FirstOrDefault();
            }

            return item;
        }
    }

    public class ShipmentDetControl_Table : Table<ShipmentDetControl_Row>
    {
        public ShipmentDetControl_Table(SP_DataTable dt) : base(dt) { }
        public ShipmentDetControl_Table() { }

        /// <summary>
        /// Declares the table name ShipmentDetControl and its columns, and makes SHIP_DET_ID both
        /// the key and the id field sChampId.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "ShipmentDetControl";
            base.CreateColumn("SHIP_DET_ID", "SHP_ID", "PCE_ID", "PRF_ID", "DWG_ID", "ASS_ID", "PCE_NAM", "PCE_REV", "STD_NUM", "STD_REV", "PCE_QTY", "SHP_QTY", "SHP_QTY_TOT", "SHIP_DET_ST");
            base.CreateStandardColumn("PCE_LEN", "PCE_WDT", "PCE_WEI", "PCE_DES");
            base.CreateKey("SHIP_DET_ID");
            sChampId = "SHIP_DET_ID";
        }

        protected override void GoFactorySave()
        {
            ShipmentDetControl_Factory.Save(this);
        }
    }
    public static class ShipmentDetControl_Factory
    {
        /// <summary>
        /// One adapter is shared by all the load methods, so whichever ran last decides what Save
        /// writes through.
        /// </summary>
        static System.Data.Common.DbDataAdapter da;

        public static ShipmentDetControl_Table GetAll()
        {
            return new ShipmentDetControl_Table(NormeLin.ConnexionManager.PlmMain.GetSPAll("sp_ShipmentDetControl_Sel_All", ref da));
        }

        public static ShipmentDetControl_Table GetById(int iIdShipmentDetControl)
        {
            return new ShipmentDetControl_Table(NormeLin.ConnexionManager.PlmMain.GetSPById("sp_ShipmentDetControl_Sel_ById", "iIdShipmentDetControl", iIdShipmentDetControl, ref da));
        }

        public static ShipmentDetControl_Table GetByShpId(int shpId, ConnectionMsSql cnxObject = null)
        {
            string sql = "";

            if(cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            SP_DataTable dtTable = null;           

            // Returns every SHIPPING_DET column plus SHP_QTY_TOT and SHIP_DET_ST from SHIPPING,
            // one row per detail of shipment shpId. The result is empty if the shipment has no
            // details.
            sql = "select spd.*, s.SHP_QTY_TOT, s.SHIP_DET_ST from SHIPPING_DET spd inner join SHIPPING s on spd.SHP_ID = s.SHP_ID where s.SHP_ID = @SHP_ID";

            System.Data.Common.DbCommand cmdCommand = cnxObject.GetCommand(sql);

            cnxObject.AddParameter(cmdCommand, "@SHP_ID", System.Data.DbType.Int32, shpId);

            // Fills dtTable through the ref argument and replaces the shared adapter.
            da = cnxObject.GetSPTableEtDataAdapter(cmdCommand, ref dtTable);

            return new ShipmentDetControl_Table(dtTable);
        }

        public static void DeleteAll()
        {
            // Removes every row of [dbo].[ShipmentDetControl], with no filter.
            NormeLin.ConnexionManager.PlmMain.DeleteAll("[dbo].[ShipmentDetControl]");
        }

        public static int NbEnregistrement()
        {
            // Counts the rows of the same table through GetRowCount.
            return NormeLin.ConnexionManager.PlmMain.GetRowCount("[dbo].[ShipmentDetControl]");
        }

        /// <summary>
        /// Saves through the adapter from the most recent load, whichever table that load returned,
        /// so a load method must run first.
        /// </summary>
        public static void Save(ShipmentDetControl_Table tbl, ConnectionMsSql cnxObject = null)
        {

            if (cnxObject == null)
            {
                cnxObject = NormeLin.ConnexionManager.PlmMain;
            }

            cnxObject.SaveTable(da, tbl);
        }
    }

    /// <summary>
    /// Extends ShipmentDet_Row with a read-write PRF_ID, plus the two SHIPPING columns that
    /// GetByShpId joins in.
    /// </summary>
    public class ShipmentDetControl_Row : NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row
    {
        public System.Object PRF_ID
        {
            get
            {
                return this["PRF_ID"];
            }
            set
            {
                this["PRF_ID"] = value;
            }
        }

        public System.Object SHP_QTY_TOT
        {
            get
            {
                return this["SHP_QTY_TOT"];
            }
            set
            {
                this["SHP_QTY_TOT"] = value;
            }
        }

        public System.Object SHIP_DET_ST
        {
            get
            {
                return this["SHIP_DET_ST"];
            }
            set
            {
                this["SHIP_DET_ST"] = value;
            }
        }

        public ShipmentDetControl_Row(System.Data.DataRow dtRow) : base(dtRow)
        {

        }

        public ShipmentDetControl_Row(System.Data.DataTable dt) : base(dt)
        {

        }
    }
}
