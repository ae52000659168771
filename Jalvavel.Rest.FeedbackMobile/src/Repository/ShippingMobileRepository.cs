/*
 * Serves the shipping side of a mobile feedback API: a company's shipping configuration, the
 * shipping workstations an employee may use, reading shipments and creating them. Every method
 * works through the inherited sqlConnection and the data-layer factories. The read methods pass
 * raw table rows, plus address rows for the shipments' projects, to ShippingMappers to build the
 * API models. GetCompanyConfiguration sets the current company and loads its parameters before it
 * reads any Param value. CreateShipment saves a new row, then copies the stored id and name back
 * onto the caller's model and adds client data looked up by project.
 */
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Customer;
using NormeLin.Base.Param;
using NormeLin.Base.Project;
using NormeLin.Base.Project_Address;
using NormeLin.Plm.Ship.Shipment;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using System;
using System.Collections.Generic;
using System.Linq;
using Param = ValvoNia.Base.Param;
using Data = NormeLin;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class ShippingMobileRepository : BaseRepository
    {
        public ShippingMobileRepository(string token = null) : base(token)
        {
        }
        /// <summary>
        /// Fills the configuration from the company's own parameters when cpyId is positive and the
        /// session employee has that company, and from the Param values otherwise. If that company
        /// has no parameters, only Contract and DocumentManagement, which always come from Param,
        /// get set.
        /// </summary>
        public ConfigurationFbk GetCompanyConfiguration(int cpyId)
        {
            ConfigurationFbk erg = new ConfigurationFbk();
            SetCurrentCompany(cpyId);
            LoadCompanyParameters(cpyId);
            Param_Factory.InitParamCompany(sqlConnection);
            // For example, cpyId 0 takes the else branch and returns CompanyId 0 with every field
            // taken from Param.
            if ( cpyId > 0 && (empSession.Employee.HasCompany(cpyId)))
            {
                Company cpy = empSession.Employee.Companies.First(c => c.Id == cpyId);
                if (cpy != null && cpy.HasParameters())
                {
                    erg.CompanyId = cpyId;
                    erg.PackageManagement = cpy.Parameters.PackageManagement;
                    erg.PriorityMode = cpy.Parameters.ProdPriorityMode.ToString();
                    erg.CarriageAutoNum = cpy.Parameters.CarriageAutoNum;
                    erg.PackageAuto = cpy.Parameters.PackageAutoNumMode.ToString();
                    erg.PackageComponentsView = cpy.Parameters.PackageComponentsView.ToString();
                    // PackageComponent and PackageComponentsView both receive the same
                    // PackageComponentsView parameter, here and in the else branch.
                    erg.PackageComponent = cpy.Parameters.PackageComponentsView.ToString();
                }
            }
            else
            { 
                erg.CompanyId = cpyId;            
                erg.PriorityMode = Param.ProdPriorityMode.ToString();
                erg.PackageComponentsView= Param.PackageComponentsView.ToString();
                erg.PackageComponent = Param.PackageComponentsView.ToString();
                erg.PackageAuto = Param.PackageAutoNumMode.ToString();
                erg.PackageManagement = Param.PackageManagement;
                erg.CarriageAutoNum = Param.CarriageAutoNum;
            }
            erg.Contract = Param.Contract;
            erg.DocumentManagement = Param.ElectronicDocumentManagement;
            return erg;
        }
        /// <summary>
        /// Lists the employee's expedition-tool workstations in the company. Each workstation's
        /// feedback and operation rights come from the employee-workstation row for that
        /// workstation, or else for its nearest ancestor that has one.
        /// </summary>
        public List<Workstation> GetWorkstationShippingByEmployeeIdCompanyId(int employeeId, int cpyId)
        {
            List<Workstation> erg = new List<Workstation>();
            NormeLin.Plm.Ws.Ws_Table tWs = NormeLin.Plm.Ws.Ws_Factory.GetByEmployeeIdAndCompanyIdAndTool(employeeId, cpyId, (int)ValvoNia.Base.Enums.Usinage.Expedition, sqlConnection);
            NormeLin.Plm.EmpWs.EmpWs_Table tEmpWs = NormeLin.Plm.EmpWs.EmpWs_Factory.GetByEmpId(employeeId, sqlConnection);
            tWs.CheckTableDatas();
            foreach (NormeLin.Plm.Ws.Ws_Row wsRow in tWs)
            {
                NormeLin.Plm.Ws.Ws_Row wsRowToCheck = wsRow;
                // A match needs both the workstation id and the tool id to be equal.
                NormeLin.Plm.EmpWs.EmpWs_Row ewRow = tEmpWs.FirstOrDefault(ew => ew.WS_ID.Equals(wsRowToCheck.WS_ID) && ew.TOO_ID.Equals(wsRowToCheck.TOO_ID));
                // The id is taken from the original row before any walk up the parents, so an
                // inherited right never changes which workstation is returned.
                int wsId = wsRow.WS_ID.ToInt32();
                while(ewRow == null && wsRowToCheck.WS_PID != DBNull.Value)
                {
                    // Each pass steps up one level and then checks that parent row, so the top
                    // ancestor is checked too.
                    wsRowToCheck = NormeLin.Plm.Ws.Ws_Factory.GetById(wsRowToCheck.WS_PID.ToInt32(), sqlConnection).FirstOrDefault();
                    ewRow = tEmpWs.FirstOrDefault(ew => ew.WS_ID.Equals(wsRowToCheck.WS_ID) && ew.TOO_ID.Equals(wsRowToCheck.TOO_ID));
                }
                Workstation ws = new Workstation();
                ws.Id = wsId;
                ws.Name = (string)wsRow.WS_NAM;
                ws.CompanyId = (int)wsRow.CPY_ID;
                if (wsRow.WS_DES != DBNull.Value)
                {
                    ws.Description = (string)wsRow.WS_DES;
                }
                ws.IsScheduleWorkstation = wsRow.WS_SCH.ToBoolean();
                ws.EmpId = employeeId;
                ws.FbkRight = ewRow.EMW_FBK.ToBoolean();
                ws.OpeRight = ewRow.EMW_OPE.ToBoolean();
                // The last activity is fetched with one separate call per workstation.
                ws.LastWorkstationActivity = Data.Plm.WsActivity.WsActivity_Factory.GetLastWorkstationActivity(wsId);

                erg.Add(ws);
            }
            return erg;
        }
        /// <summary>
        /// Returns the company's shipments that are not yet delivered, with their addresses.
        /// </summary>
        public List<Jalvavel.Rest.FeedbackMobile.Model.Shipping.Shipment> GetShipmentsForEmployeeCompany(int cpyId)
        {
            Shipment_Table shpTable = Shipment_Factory.GetNotDeliveredByCpyId(cpyId, true, sqlConnection);

            // The HashSet removes repeated project ids, so the address lookup runs once over
            // distinct ids: shipments on projects 5, 5 and 8 query {5, 8}.
            Project_Address_Table adrViewTable = Project_Address_Factory.GetAddressViewByComId(new HashSet<int>(shpTable.Select(shp => shp.COM_ID.ToInt32()).ToList()), sqlConnection);
            return ShippingMappers.ShipmentTableToShipments(sqlConnection, shpTable, null, adrViewTable, cpyId);
        }

        /// <summary>
        /// The company id passed to the mapper comes from the shipment's project row, not from the
        /// caller. First() throws when the shipment or project query returns no rows.
        /// </summary>
        public Jalvavel.Rest.FeedbackMobile.Model.Shipping.Shipment GetShipmentById(int shpId)
        {
            Shipment_Table shpTable= Shipment_Factory.GetById(shpId, true, sqlConnection);
            shpTable.CheckTableDatas();
            NormeLin.Plm.Ship.Shipment.Shipment_Row shpRow = shpTable.First();
            Project_Row prjRow = Project_Factory.GetById(shpRow.COM_ID.ToInt32(), sqlConnection, false, false).First();
            Project_Address_Table adrTable = Project_Address_Factory.GetAddressViewByComId(new HashSet<int>() { shpRow.COM_ID.ToInt32() }, sqlConnection);
            return ShippingMappers.ShipmentTableToShipments(sqlConnection, shpTable, null, adrTable, prjRow.CPY_ID.ToInt32()).First();
        }

        /// <summary>
        /// A shipment without ComId is not saved and is returned unchanged. Otherwise one row is
        /// inserted and the same object comes back with its id, name and client fields set.
        /// </summary>
        public Jalvavel.Rest.FeedbackMobile.Model.Shipping.Shipment CreateShipment(Jalvavel.Rest.FeedbackMobile.Model.Shipping.Shipment shipment)
        {
            if (shipment.ComId != null)
            {
                Shipment_Table shpTable = Shipment_Factory.GetEmptyTable(sqlConnection);
                NormeLin.Plm.Ship.Shipment.Shipment_Row shpRow = new Data.Plm.Ship.Shipment.Shipment_Row(shpTable.GetTable());
                // WS_ID is only set for a positive workstation id, and ADR_ID only when an address
                // is given.
                if (shipment.WorkstationId > 0)
                {
                    shpRow.WS_ID = shipment.WorkstationId;
                }
                if (shipment.Address != null)
                {
                    shpRow.ADR_ID = shipment.Address.AddressId;
                }
                shpRow.CAR_ID = shipment.CarriageId;
                shpRow.COM_ID = shipment.ComId.Value;
                shpRow.SHP_CMT1 = shipment.ShipmentComment1;
                shpRow.SHP_CMT2 = shipment.ShipmentComment2;
                shpRow.SHP_CMT3 = shipment.ShipmentComment3;
                shpRow.SHP_NET_WGT = shipment.ShipmentNetWeight;
                shpRow.SHP_GRS_WGT = shipment.ShipmentGrossWeight;
                // A blank or whitespace name is replaced by the next shipment number for the
                // project.
                if (!string.IsNullOrWhiteSpace(shipment.ShipmentName))
                {
                    shpRow.SHP_NAM = shipment.ShipmentName;
                }
                else
                {
                    shpRow.SHP_NAM = Shipment_Factory.GetShipmentNextNum((int) shipment.ComId);
                }

                // The row has to be added to the table before the save, or the save has nothing to
                // write.
                shpTable.NewRow(shpRow);
                try
                {
                    Shipment_Factory.Save(shpTable, sqlConnection);
                }
                catch (SP_SQLDatabaseException e)
                {
                    // A duplicate-name error from the save procedure becomes a business error; any
                    // other database error of this type is rethrown.
                    if (e.Message.Equals(Constants.SQL_SERVICE_PROCEDURE_DUPLICATION))
                    {
                        throw new SpFeedbackMobileBusinessException(ERROR_CSTS.DUPLICATE_NAME);
                    }
                    throw;
                }
                // The id and name are read back from the row after the save, so a generated name
                // is returned to the caller too.
                shipment.ShipmentId = shpRow.SHP_ID.ToInt32();
                shipment.ShipmentName = shpRow.SHP_NAM.ToString();

                // When the project has one or more customer rows, the client comes from the first
                // of them, with its code trimmed. With none, the client fields keep whatever the
                // caller sent.
                Customer_Table customerTableByComId = Customer_Factory.GetByComId(shipment.ComId.ToInt32());
               
                if (customerTableByComId.Count > 0)
                {
                    shipment.ClientId = customerTableByComId[0].CLI_ID.ToInt32();
                    shipment.ClientName = customerTableByComId[0].CLI_COD.ToString().Trim();
                }

            }
            return shipment;
        }
    }
}
