/*
 * Converts shipment rows from the data layer into Shipment models and back, and converts project
 * rows into Project models. ShipmentTableToShipments loads the project, address and country tables
 * once. For each shipment row it picks the matching carriage row and project addresses, then hands
 * off to ShipmentRowToShipment, which copies each populated column and resolves an address name
 * through a chain of fallback lookups. ShipmentToShipmentRow writes only a few editable fields
 * back into an existing row. ProjectTableToProject maps each project row to a Project.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Base.Project;
using NormeLin.Base.Address;
using NormeLin.Base.Country;
using NormeLin.Base.Project_Address;
using NormeLin.Base.Customer_Address;
using NormeLin.Plm.Ship.Shipment;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using ShipmentAddress = Jalvavel.Rest.FeedbackMobile.Model.Shipping.Address;
using ShipmentPackage = Jalvavel.Rest.FeedbackMobile.Model.Shipping.Package;
using Project = Jalvavel.Rest.FeedbackMobile.Model.Project;

#endregion

namespace Jalvavel.Rest.FeedbackMobile.Ancillary
{
    public partial class ShippingMappers
    {
        /// <summary>
        /// Transform shipmentTable to shipments.
        /// </summary>
        public static List<Shipment> ShipmentTableToShipments(ConnectionMsSql sqlConnection, Shipment_Table shipmentTable, Carriage_Table carriageTable = null, Project_Address_Table prjAdresses = null, int? cpyId = null)
        {
            // Declared outside the loop, so it is rebuilt each iteration when prjAdresses is given
            // and stays null otherwise; carriageRow behaves the same way with carriageTable.
            List<ShipmentAddress> address = null;
            var shipments = new List<Shipment>();
            Address_Table addressTable = null;
            Carriage_Row carriageRow = null;
            Country_Table countryTable = null;
            Project_Table projectTable = null;
            // Without a company id every project is loaded; with one, only that company's projects
            // are fetched. ShipmentRowToShipment later looks up each shipment's project by COM_ID
            // in this table.
            if (cpyId == null)
                projectTable = Project_Factory.GetAll(sqlConnection);
            else
                projectTable = Project_Factory.GetByCpyId(cpyId.Value, true, sqlConnection);
            // Address and country tables are read once and shared by every row's mapping, so the
            // per-row work is in-memory searching.
            addressTable = Address_Factory.GetAll(sqlConnection);
            countryTable = Country_Factory.GetAll(sqlConnection);
            foreach (var shipmentRow in shipmentTable)
            {
                if (carriageTable != null)
                    carriageRow = carriageTable.FirstOrDefault(x => x.CAR_ID.ToInt32() == shipmentRow.CAR_ID.ToInt32());

                // The filter is a row-filter expression built from the project id; for COM_ID 12
                // it is "X_COM = 12", selecting that project's address rows.
                if (prjAdresses != null)
                    address = ProjectAddressRowsToAddress(
                                    prjAdresses.Select("X_COM = " + shipmentRow.COM_ID.ToInt32()).ToList(),
                                    addressTable, countryTable);
                
                var shipment = ShipmentRowToShipment(sqlConnection, shipmentRow, carriageRow, projectTable, addressTable, countryTable);
                // When a company id was used to load projects, it is stamped onto every resulting
                // shipment.
                if (cpyId != null)
                {
                    shipment.ShipmentCpyId = cpyId.Value;
                }
                // AddressesProject is only set when project addresses were supplied, leaving the
                // model default otherwise.
                if (address != null)
                    shipment.AddressesProject = address;
                
                shipments.Add(shipment);
            }
            return shipments;
        }

        /// <summary>
        /// Transform shipmentRow to shipment.
        /// </summary>
        public static Shipment ShipmentRowToShipment(ConnectionMsSql sqlConnection, Shipment_Row shipmentRow, Carriage_Row carriageRow, Project_Table projectTable, Address_Table addressTable, Country_Table countryTable)
        {
            var shipment = new Shipment();
            // An address is resolved only for a positive ADR_ID; zero or negative leaves Address
            // unset, and the name lookup below is skipped.
            if (shipmentRow.ADR_ID.ToInt32() > 0)
            {
                // FirstOrDefault yields the first address row with the same id, or null when none
                // matches, and that row is passed as is to AddressRowToAddress.
                shipment.Address = AddressRowToAddress(addressTable.FirstOrDefault(x => x.ADR_ID.ToInt32() == shipmentRow.ADR_ID.ToInt32()), countryTable);
                // Name precedence: the shipment row's own CAD_NAM, then the first project address
                // for the shipment's project, then the customer address of the project's customer,
                // otherwise null.
                if (shipmentRow.CAD_NAM != null && shipmentRow.CAD_NAM != DBNull.Value)
                    shipment.Address.AddressName = (string)shipmentRow.CAD_NAM;
                else
                {
                    string addressName = null;
                    //get address from Project_Address_Table
                    var projectAddress = Project_Address_Factory.GetByComId(shipmentRow.COM_ID.ToInt32(), sqlConnection).FirstOrDefault();
                    if (projectAddress != null)
                    {
                        addressName = (string)projectAddress.CAD_NAM;
                    }
                    else
                    {
                        //search in project table
                        var projectRow = projectTable.FirstOrDefault(x => x.COM_ID.ToInt32() == shipmentRow.COM_ID.ToInt32());
                        if (projectRow.CLI_ID != null && projectRow.CLI_ID != DBNull.Value)
                        {
                            //the name comes from the customer address of the project's customer
                            var customerAddress = Customer_Address_Factory.GetByCliId(projectRow.CLI_ID.ToInt32(), sqlConnection).FirstOrDefault();
                            if (customerAddress != null)
                            {
                                addressName = (string)customerAddress.CUAD_NAM;
                            }
                        }
                    }
                    // Assigned even when no fallback matched, so any name AddressRowToAddress set
                    // is replaced, possibly by null.
                    shipment.Address.AddressName = addressName;
                }
            }
            // Each column below is copied only when it is neither null nor DBNull, so absent
            // columns keep the Shipment defaults. The direct casts unbox and need the stored value
            // to be exactly that type.
            if (shipmentRow.SHP_ID != null && shipmentRow.SHP_ID != DBNull.Value)
                shipment.ShipmentId = (int)shipmentRow.SHP_ID;
            if (shipmentRow.SHP_NAM != null && shipmentRow.SHP_NAM != DBNull.Value)
                shipment.ShipmentName = (string) shipmentRow.SHP_NAM;
            if (shipmentRow.CAR_ID != null && shipmentRow.CAR_ID != DBNull.Value)
                shipment.CarriageId = (int)shipmentRow.CAR_ID;
            // The carriage table's name takes priority; the shipment row's own CAR_NAM is used
            // only when no carriage row or name is available.
            if (carriageRow != null && carriageRow.CAR_NAM != null && carriageRow.CAR_NAM != DBNull.Value)
                shipment.CarriageName = (string)carriageRow.CAR_NAM;
            else if (shipmentRow.CAR_NAM != null && shipmentRow.CAR_NAM != DBNull.Value)
                shipment.CarriageName = (string)shipmentRow.CAR_NAM;
            if (shipmentRow.COM_ID != null && shipmentRow.COM_ID != DBNull.Value)
            {
                shipment.ComId = (int)shipmentRow.COM_ID;
                // The project name comes from projectTable, matched on COM_ID.
                var projectRow = projectTable.FirstOrDefault(x => x.COM_ID.ToInt32() == shipmentRow.COM_ID.ToInt32());
                if (projectRow.COM_NAM != null && projectRow.COM_NAM != DBNull.Value)
                {
                    shipment.ComName = (string)projectRow.COM_NAM;
                }
            }
            if (shipmentRow.SHP_STA != null && shipmentRow.SHP_STA != DBNull.Value)
            {
                // The text is the ToString of the row's ShipmentStatus property, while the id is
                // the raw SHP_STA value, so label and id are stored side by side.
                shipment.ShipmentStatusTxt = shipmentRow.ShipmentStatus.ToString();
                shipment.ShipmentStatus.ShipmentStatusLabel = shipment.ShipmentStatusTxt;
                shipment.ShipmentStatus.ShipmentStatusId = (int)shipmentRow.SHP_STA;
            }

            if (shipmentRow.SHP_TYP != null && shipmentRow.SHP_TYP != DBNull.Value)
                shipment.ShipmentType = (int)shipmentRow.SHP_TYP;
            //goods_logistic
            if (shipmentRow.SHP_GRS_WGT != null && shipmentRow.SHP_GRS_WGT != DBNull.Value)
                shipment.ShipmentGrossWeight = (double)shipmentRow.SHP_GRS_WGT;
            if (shipmentRow.SHP_NET_WGT != null && shipmentRow.SHP_NET_WGT != DBNull.Value)
                shipment.ShipmentNetWeight = (double)shipmentRow.SHP_NET_WGT;

            if (shipmentRow.WS_ID != null && shipmentRow.WS_ID != DBNull.Value)
                shipment.WorkstationId = (int)shipmentRow.WS_ID;
            if (shipmentRow.WS_NAM != null && shipmentRow.WS_NAM != DBNull.Value)
                shipment.WorkstationName = (string)shipmentRow.WS_NAM;
            if (shipmentRow.SHP_CMT1 != null && shipmentRow.SHP_CMT1 != DBNull.Value)
                shipment.ShipmentComment1 = (string)shipmentRow.SHP_CMT1;

            if (shipmentRow.SHP_CMT2 != null && shipmentRow.SHP_CMT2 != DBNull.Value)
                shipment.ShipmentComment2 = (string)shipmentRow.SHP_CMT2;
            if (shipmentRow.SHP_CMT3 != null && shipmentRow.SHP_CMT3 != DBNull.Value)
                shipment.ShipmentComment3 = (string)shipmentRow.SHP_CMT3;

            if (shipmentRow.CLI_ID != null && shipmentRow.CLI_ID != DBNull.Value)
                shipment.ClientId = (int)shipmentRow.CLI_ID;
            if (shipmentRow.CLI_NAM != null && shipmentRow.CLI_NAM != DBNull.Value)
                shipment.ClientName = (string)shipmentRow.CLI_NAM;
            // Delivery dates are exposed as DateTime ticks, which are counts of 100-nanosecond
            // intervals since the DateTime epoch, rather than as DateTime values.
            if (shipmentRow.DWG_LIV != null && shipmentRow.DWG_LIV != DBNull.Value)
                shipment.DrawingDeliveryDate = shipmentRow.DWG_LIV.ToDateTime(true).Ticks;
            if (shipmentRow.ASS_LIV != null && shipmentRow.ASS_LIV != DBNull.Value)
                shipment.AssemblyDeliveryDate = shipmentRow.ASS_LIV.ToDateTime(true).Ticks;
            if (shipmentRow.DWG_LIV_LOC != null && shipmentRow.DWG_LIV_LOC != DBNull.Value)
                shipment.DrawingDeliveryLocation = (string)shipmentRow.DWG_LIV_LOC;
            if (shipmentRow.ASS_LIV_LOC != null && shipmentRow.ASS_LIV_LOC != DBNull.Value)
                shipment.AssemblyDeliveryLocation = (string)shipmentRow.ASS_LIV_LOC;


            //goods logistic
            if (shipmentRow.SHP_CHK != null && shipmentRow.SHP_CHK != DBNull.Value)
                shipment.ShipmentChecking = (int)shipmentRow.SHP_CHK;

            // Unlike the casts above, ToInt32 converts the flag, so non-int numeric storage is
            // accepted.
            if (shipmentRow.SHP_DOC_FLG != null && shipmentRow.SHP_DOC_FLG != DBNull.Value)
                shipment.ShipmentDocumentFlag = shipmentRow.SHP_DOC_FLG.ToInt32();

            return shipment;
        }

        /// <summary>
        /// Transform shipment to shipmentRow to store.
        /// </summary>
        public static Shipment_Row ShipmentToShipmentRow(Shipment shipment, Shipment_Row shipmentRow)
        {
            //get from model
            shipmentRow.SHP_NAM = shipment.ShipmentName;

            //optional field
            if (shipment.Address != null)
                shipmentRow.ADR_ID = shipment.Address.AddressId;
            // The comments are written unconditionally, so null model values overwrite existing
            // row text. ADR_ID above is kept unchanged when the model has no Address.
            shipmentRow.SHP_CMT1 = shipment.ShipmentComment1;
            shipmentRow.SHP_CMT2 = shipment.ShipmentComment2;
            shipmentRow.SHP_CMT3 = shipment.ShipmentComment3;

            // The passed row is mutated in place and returned; the other columns keep their
            // current values.
            shipmentRow.SHP_DOC_FLG = shipment.ShipmentDocumentFlag;

            return shipmentRow;
        }

        /// <summary>
        /// Transform projects to a list of project.
        /// </summary>
        public static List<Project> ProjectTableToProject(Project_Table projects)
        {
            // Produces one Project per row, in table order.
            var projectList = new List<Project>();
            foreach (var projectRow in projects)
            {
                var tmpProject = new Project();
                // Values are converted with ToInt32 and ToString without the null and DBNull
                // checks used in the shipment mapping.
                tmpProject.ClientId = projectRow.CLI_ID.ToInt32();
                tmpProject.ProjectName = projectRow.COM_NAM.ToString();
                tmpProject.ClientName = projectRow.CLI_NAM.ToString();
                tmpProject.ProjectId = projectRow.COM_ID.ToInt32();
                tmpProject.Description = projectRow.COM_DES.ToString();
                projectList.Add(tmpProject);
            }
            return projectList;
        }
    }
}
