/*
 * Converts database rows and tables from the data layer into the API's shipment, package, carriage
 * and site models. Each row mapper creates a fresh model and copies a column only when it holds a
 * real value, so a missing column leaves that property at the model's default instead of failing.
 * Each table mapper walks its table in order and hands every row to the matching row mapper,
 * gathering the results into a new list. Dates are stored on the models as tick counts, which
 * Utils.ConvertLongToDateTime can turn back into a DateTime.
 */
using System;
using Data = NormeLin;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;

namespace Jalvavel.Rest.FeedbackMobile.Ancillary
{
    /// <summary>
    /// Mappers data from <code>Dbs</code>to session components
    /// </summary>
    public partial class ShippingMappers
    {
        #region ShipmentStatus

        /// <summary>
        /// Builds a ShipmentStatus from one row; the row itself must not be null, because its
        /// columns are read without a null check on the row.
        /// </summary>
        public static ShipmentStatus ShipmentStatusRowToStatus(Data.Plm.Ship.ShipmentStatus.ShipmentStatus_Row shipmentStatusRow)
        {
            var ss = new ShipmentStatus();
            // Each column is tested against both null and DBNull.Value before conversion. For
            // example, a row with SHP_ID 5 and SHS_STA set to DBNull gives ShipmentId 5, and
            // ShipmentStatusId keeps its default.
            if (shipmentStatusRow.SHP_ID != null && shipmentStatusRow.SHP_ID != DBNull.Value)
                ss.ShipmentId = shipmentStatusRow.SHP_ID.ToInt32();
            if (shipmentStatusRow.SHS_STA != null && shipmentStatusRow.SHS_STA != DBNull.Value)
                ss.ShipmentStatusId = shipmentStatusRow.SHS_STA.ToInt32();
            if (shipmentStatusRow.SHS_STA_TXT != null && shipmentStatusRow.SHS_STA_TXT != DBNull.Value)
                ss.ShipmentStatusLabel = shipmentStatusRow.SHS_STA_TXT.ToString();
            if (shipmentStatusRow.EMP_ID != null && shipmentStatusRow.EMP_ID != DBNull.Value)
                ss.ShipmentEmployeeId = shipmentStatusRow.EMP_ID.ToInt32();
            if (shipmentStatusRow.EMP_NAME != null && shipmentStatusRow.EMP_NAME != DBNull.Value)
                ss.ShipmentEmployeeName = shipmentStatusRow.EMP_NAME.ToString();
            if (shipmentStatusRow.EMP_REG_NUM != null && shipmentStatusRow.EMP_REG_NUM != DBNull.Value)
                ss.ShipmentEmployeeNum = shipmentStatusRow.EMP_REG_NUM.ToString();
            if (shipmentStatusRow.EMP_1ST_NAME != null && shipmentStatusRow.EMP_1ST_NAME != DBNull.Value)
                ss.ShipmentEmployeeFirstName = shipmentStatusRow.EMP_1ST_NAME.ToString();
            // Only the Ticks of the converted date are kept, so callers receive a long rather than
            // a DateTime.
            if (shipmentStatusRow.SHS_DAT != null && shipmentStatusRow.SHS_DAT != DBNull.Value)
                ss.ShipmentStatusDate = shipmentStatusRow.SHS_DAT.ToDateTime(true).Ticks;
            return ss;
        }

        #endregion ShipmentStatus

        #region PackageStatus

        /// <summary>
        /// A null table returns an empty list rather than null, so callers can enumerate the result
        /// without a null check.
        /// </summary>
        public static List<PackageStatus> PackageStatusTableToStatus(Data.Plm.Ship.PackageStatus.PackageStatus_Table packageStatusTable)
        {
            var pkgSts = new List<PackageStatus>();
            if (packageStatusTable != null)
            {
                // Rows are mapped in table order, one model per row, so the list's order and count
                // match the table's.
                foreach (var packageStatusRow in packageStatusTable)
                {
                    var item = PackageStatusRowToStatus(packageStatusRow);
                    pkgSts.Add(item);
                }
            }

            return pkgSts;
        }

        /// <summary>
        /// Uses the same guarded copy as the shipment mapper, but reads the PKG_ and PKS_ columns;
        /// it is called once per row by PackageStatusTableToStatus.
        /// </summary>
        public static PackageStatus PackageStatusRowToStatus(Data.Plm.Ship.PackageStatus.PackageStatus_Row packageStatusRow)
        {
            var pt = new PackageStatus();
            if (packageStatusRow.PKG_ID != null && packageStatusRow.PKG_ID != DBNull.Value)
                pt.PackageId = packageStatusRow.PKG_ID.ToInt32();
            if (packageStatusRow.PKS_STA != null && packageStatusRow.PKS_STA != DBNull.Value)
                pt.PackageStatusId = packageStatusRow.PKS_STA.ToInt32();
            if (packageStatusRow.PKS_STA_TXT != null && packageStatusRow.PKS_STA_TXT != DBNull.Value)
                pt.PackageStatusLabel = packageStatusRow.PKS_STA_TXT.ToString();
            if (packageStatusRow.EMP_ID != null && packageStatusRow.EMP_ID != DBNull.Value)
                pt.PackageEmployeeId = packageStatusRow.EMP_ID.ToInt32();
            if (packageStatusRow.EMP_NAME != null && packageStatusRow.EMP_NAME != DBNull.Value)
                pt.PackageEmployeeName = packageStatusRow.EMP_NAME.ToString();
            if (packageStatusRow.EMP_REG_NUM != null && packageStatusRow.EMP_REG_NUM != DBNull.Value)
                pt.PackageEmployeeNum = packageStatusRow.EMP_REG_NUM.ToString();
            if (packageStatusRow.EMP_1ST_NAME != null && packageStatusRow.EMP_1ST_NAME != DBNull.Value)
                pt.PackageEmployeeFirstName = packageStatusRow.EMP_1ST_NAME.ToString();
            // The package status date is also stored as ticks, matching the shipment and carriage
            // models.
            if (packageStatusRow.PKS_DAT != null && packageStatusRow.PKS_DAT != DBNull.Value)
                pt.PackageStatusDate = packageStatusRow.PKS_DAT.ToDateTime(true).Ticks;
            return pt;
        }

        #endregion PackageStatus

        #region Carriage Status

        /// <summary>
        /// Like the package table mapper, this returns an empty list for a null table and otherwise
        /// one CarriageStatus per row.
        /// </summary>
        public static List<CarriageStatus> CarriageStatusTableToStatus(Data.Plm.Ship.CarriageStatus.CarriageStatus_Table carriageStatusTable)
        {
            var crgStatuses = new List<CarriageStatus>();
            if (carriageStatusTable != null)
            {
                foreach (var carriageStatusRow in carriageStatusTable)
                {
                    CarriageStatus item = CarriageStatusRowToStatus(carriageStatusRow);
                    crgStatuses.Add(item);
                }
            }

            return crgStatuses;
        }

        /// <summary>
        /// Reads the CAR_ and CAS_ columns along with the shared employee columns, copying each one
        /// only when it is neither null nor DBNull.
        /// </summary>
        public static CarriageStatus CarriageStatusRowToStatus(Data.Plm.Ship.CarriageStatus.CarriageStatus_Row carriageStatusRow)
        {
            var cs = new CarriageStatus();
            if (carriageStatusRow.CAR_ID != null && carriageStatusRow.CAR_ID != DBNull.Value)
                cs.CarriageId = carriageStatusRow.CAR_ID.ToInt32();
            if (carriageStatusRow.CAS_STA != null && carriageStatusRow.CAS_STA != DBNull.Value)
                cs.CarriageStatusId = carriageStatusRow.CAS_STA.ToInt32();
            if (carriageStatusRow.CAS_STA_TXT != null && carriageStatusRow.CAS_STA_TXT != DBNull.Value)
                cs.CarriageStatusLabel = carriageStatusRow.CAS_STA_TXT.ToString();
            if (carriageStatusRow.EMP_ID != null && carriageStatusRow.EMP_ID != DBNull.Value)
                cs.CarriageEmployeeId = carriageStatusRow.EMP_ID.ToInt32();
            if (carriageStatusRow.EMP_NAME != null && carriageStatusRow.EMP_NAME != DBNull.Value)
                cs.CarriageEmployeeName = carriageStatusRow.EMP_NAME.ToString();
            if (carriageStatusRow.EMP_REG_NUM != null && carriageStatusRow.EMP_REG_NUM != DBNull.Value)
                cs.CarriageEmployeeNum = carriageStatusRow.EMP_REG_NUM.ToString();
            if (carriageStatusRow.EMP_1ST_NAME != null && carriageStatusRow.EMP_1ST_NAME != DBNull.Value)
                cs.CarriageEmployeeFirstName = carriageStatusRow.EMP_1ST_NAME.ToString();
            if (carriageStatusRow.CAS_DAT != null && carriageStatusRow.CAS_DAT != DBNull.Value)
                cs.CarriageStatusDate = carriageStatusRow.CAS_DAT.ToDateTime(true).Ticks;
            return cs;
        }
        #endregion Carriage Status

        #region Site

        /// <summary>
        /// Declaring the loop variable as Ws_Row casts each element the table yields to that type
        /// as it is read.
        /// </summary>
        public static List<Site> WsTableToSites(Data.Plm.Ws.Ws_Table wsTable)
        {
            var sites = new List<Site>();
            if (wsTable != null)
            {
                foreach (Data.Plm.Ws.Ws_Row wsRow in wsTable)
                {
                    Site item = WsRowToSite(wsRow);
                    sites.Add(item);
                }
            }

            return sites;
        }

        /// <summary>
        /// Only the id and the name are copied from a site row; any other column in the row is
        /// ignored.
        /// </summary>
        public static Site WsRowToSite(Data.Plm.Ws.Ws_Row wsRow)
        {
            var ws = new Site();
            if (wsRow.WS_ID != null && wsRow.WS_ID != DBNull.Value)
                ws.Id = wsRow.WS_ID.ToInt32();
            if (wsRow.WS_NAM != null && wsRow.WS_NAM != DBNull.Value)
                ws.Name = wsRow.WS_NAM.ToString();
            return ws;
        }

        #endregion Site
    }
}
