/*
 * Converts data-access rows and tables for fab jobs, addresses, project addresses, carriages and
 * vehicle classes into the mobile API's model objects, and copies an address model back onto an
 * address row. The row-to-model mappers copy a column only when it is neither null nor DBNull, so
 * missing columns leave the model's default. CarriageTableToCarriages is the main path: it loads
 * the address, country, vehicle and vehicle-class tables once, then for each carriage row resolves
 * its vehicle or class, address and path. Project addresses combine a lookup in the address table
 * with the name and description from the project row.
 */
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Address;
using NormeLin.Base.Country;
using NormeLin.Base.Project_Address;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.VehicleClass;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Web.Http;

namespace Jalvavel.Rest.FeedbackMobile.Ancillary
{
    public partial class ShippingMappers
    {
        #region Fabjobs

        /// <summary>
        /// Builds one Fabjob per row in table order, taking the id through ToInt32 and the name
        /// through ToString; an empty table gives an empty list.
        /// </summary>
        public static List<Fabjob> FabjobTableToFabjob(Fabjob_Table fabjobs)
        {
            Fabjob fabjob;
            var fabjobList = new List<Fabjob>();

            foreach (Fabjob_Row fabRow in fabjobs)
            {
                fabjob = new Fabjob();
                fabjob.FabjobId = fabRow.MEF_ID.ToInt32();
                fabjob.FabjobName = fabRow.MEF_NAM.ToString();
                fabjobList.Add(fabjob);
            }

            return fabjobList;
        }

        #endregion

        #region === Address ===

        /// <summary>
        /// Writes every model field onto the row passed in, including AddressId and CountryId, and
        /// returns that same row instance; CountryName, AddressName and AddressDescr are not
        /// copied.
        /// </summary>
        public static Address_Row AddressToAddressRow(Address_Row addressRow, Address address)
        {
            addressRow.ADR_AD1 = address.AddressAd1;
            addressRow.ADR_AD2 = address.AddressAd2;
            addressRow.ADR_CIT = address.AddressCity;
            addressRow.ADR_CNT = address.AddressContact;
            addressRow.ADR_EML = address.AddressEmail;
            addressRow.ADR_FAX = address.AddressFax;
            addressRow.ADR_ID = address.AddressId;
            addressRow.ADR_STA = address.AddressState;
            addressRow.ADR_TEL = address.AddressTel;
            addressRow.ADR_ZIP = address.AddressZip;
            addressRow.CTY_ID = address.CountryId;

            return addressRow;
        }

        /// <summary>
        /// addressRow must not be null, since its columns are read directly, while countryTable is
        /// optional and only used when the row carries no country name.
        /// </summary>
        public static Address AddressRowToAddress(Address_Row addressRow, Country_Table countryTable = null)
        {
            var address = new Address();

            if (addressRow.ADR_AD1 != null && addressRow.ADR_AD1 != DBNull.Value)
                address.AddressAd1 = (string)addressRow.ADR_AD1;

            if (addressRow.ADR_AD2 != null && addressRow.ADR_AD2 != DBNull.Value)
                address.AddressAd2 = (string)addressRow.ADR_AD2;

            if (addressRow.ADR_CIT != null && addressRow.ADR_CIT != DBNull.Value)
                address.AddressCity = (string)addressRow.ADR_CIT;

            if (addressRow.ADR_CNT != null && addressRow.ADR_CNT != DBNull.Value)
                address.AddressContact = (string)addressRow.ADR_CNT;

            if (addressRow.ADR_EML != null && addressRow.ADR_EML != DBNull.Value)
                address.AddressEmail = (string)addressRow.ADR_EML;

            if (addressRow.ADR_FAX != null && addressRow.ADR_FAX != DBNull.Value)
                address.AddressFax = (string)addressRow.ADR_FAX;

            // The (int) casts unbox, so ADR_ID and CTY_ID must hold boxed int values when present;
            // another numeric type fails the cast.
            if (addressRow.ADR_ID != null && addressRow.ADR_ID != DBNull.Value)
                address.AddressId = (int)addressRow.ADR_ID;

            if (addressRow.ADR_STA != null && addressRow.ADR_STA != DBNull.Value)
                address.AddressState = (string)addressRow.ADR_STA;

            if (addressRow.ADR_TEL != null && addressRow.ADR_TEL != DBNull.Value)
                address.AddressTel = (string)addressRow.ADR_TEL;

            if (addressRow.ADR_ZIP != null && addressRow.ADR_ZIP != DBNull.Value)
                address.AddressZip = (string)addressRow.ADR_ZIP;

            if (addressRow.CTY_ID != null && addressRow.CTY_ID != DBNull.Value)
                address.CountryId = (int)addressRow.CTY_ID;

            if (addressRow.CTY_NAM != null && addressRow.CTY_NAM != DBNull.Value)
            {
                address.CountryName = (string)addressRow.CTY_NAM;
            }
            else
            {
                // Fallback lookup by CTY_ID, used only when CTY_NAM is null or DBNull. Example:
                // CTY_NAM is DBNull and CTY_ID is 3, so the first country row with id 3 supplies
                // the name; with no table or no match, CountryName stays unset.
                if (countryTable != null)
                {
                    var countryRow = countryTable.FirstOrDefault((country) => country.CTY_ID.ToInt32() == addressRow.CTY_ID.ToInt32());
                    if (countryRow != null)
                        address.CountryName = (string)countryRow.CTY_NAM;
                }
            }

            return address;
        }

        #endregion

        #region === Project Address ===

        /// <summary>
        /// A null list gives an empty list; otherwise output order follows the project rows, and
        /// each one is joined to addressTable by ADR_ID and converted with countryTable so the
        /// country name can be filled in.
        /// </summary>
        public static List<Address> ProjectAddressRowsToAddress(List<Project_Address_Row> projectAddressRows, Address_Table addressTable, Country_Table countryTable)
        {
            Address address;
            Address projectAddress;
            List<Address> addressList = new List<Address>();
            if (projectAddressRows != null)
            {
                foreach (var projectAddressRow in projectAddressRows)
                {
                    address = AddressRowToAddress(addressTable.FirstOrDefault((adr) => adr.ADR_ID.ToInt32() == projectAddressRow.ADR_ID.ToInt32()), countryTable);
                    projectAddress = ProjectAddressRowToAddress(projectAddressRow);
                    // Only the description and name come from the project mapping; the id and all
                    // other fields come from the matched address row.
                    address.AddressDescr = projectAddress.AddressDescr;
                    address.AddressName = projectAddress.AddressName;
                    addressList.Add(address);
                }
            }

            return addressList;
        }



        /// <summary>
        /// Fills only the id, name and description; CAD_DES goes through ToString instead of a
        /// cast, so a non-string value is accepted.
        /// </summary>
        public static Address ProjectAddressRowToAddress(Project_Address_Row projectAddressRow)
        {
            var address = new Address();

            if (projectAddressRow.ADR_ID != null && projectAddressRow.ADR_ID != DBNull.Value)
                address.AddressId = (int)projectAddressRow.ADR_ID;

            if (projectAddressRow.ADR_NAM != null && projectAddressRow.ADR_NAM != DBNull.Value)
                address.AddressName = (string)projectAddressRow.ADR_NAM;

            if (projectAddressRow.CAD_DES != null && projectAddressRow.CAD_DES != DBNull.Value)
                address.AddressDescr = projectAddressRow.CAD_DES.ToString();

            return address;
        }

        #endregion

        #region === Carriage ===

        public static List<Carriage> CarriageTableToCarriages(ConnectionMsSql sqlConnection, Carriage_Table carriageTable, int? cpyId = null)
        {
            // The company address is loaded only when cpyId is given, from the first row returned,
            // and is converted without a country table, so its CountryName comes only from
            // CTY_NAM.
            Address cpyAddress = null;
            if (cpyId != null)
            {
                var cpyAddressRow = Address_Factory.GetCompanyAddress(cpyId.Value, sqlConnection).FirstOrDefault();
                if (cpyAddressRow != null)
                    cpyAddress = AddressRowToAddress(cpyAddressRow);
            }
            // Lookup tables are loaded once per call and searched in memory for each carriage,
            // instead of being queried row by row.
            Address_Table addressTable = Address_Factory.GetAll(sqlConnection);
            Country_Table countryTable = Country_Factory.GetAll(sqlConnection);
            // Distinct cities are fetched for all carriage ids in one call and later handed to
            // GetPathAdr for each carriage.
            DataTable citiesTable = QueriesFactory.GetDistinctCities(carriageTable.Select(car => car.CAR_ID.ToInt32()).ToList());

            Vehicle_Table vehicleTable;
            // With a company id, only that company's vehicles are loaded; otherwise all vehicles
            // are loaded.
            if (cpyId != null)
                vehicleTable = Vehicle_Factory.GetByCpyId(cpyId.Value, sqlConnection);
            else
                vehicleTable = Vehicle_Factory.GetAll(sqlConnection);

            VehicleClass_Table vehicleClassTable = VehicleClass_Factory.GetAll(sqlConnection);
            carriageTable.VehicleTable = vehicleTable;
            var carriages = new List<Carriage>();

            // Vehicles and classes are converted once, and the same list instances are assigned to
            // every carriage, so changing one carriage's list changes it for all of them.
            List<VehiculeClass> vehiculeClasses = VehiculeClassTableToVehiculeClasses(vehicleClassTable);
            List<Vehicule> vehicules = VehiculeTableToVehicules(vehicleTable, vehicleClassTable);

            carriageTable.VehicleClassTable = vehicleClassTable;
            foreach (var carriageRow in carriageTable)
            {
                Vehicle_Row vehicleRow = null;
                VehicleClass_Row vehicleClassRow = null;

                // A set VHC_ID takes precedence, and the class is then taken from that vehicle's
                // VHC_CLS_ID; only without a vehicle is the carriage's own VHC_CLS_ID used, and
                // with neither both rows stay null.
                if (carriageRow.VHC_ID != null && carriageRow.VHC_ID != DBNull.Value)
                {
                    vehicleRow = vehicleTable.FirstOrDefault((vhc) => vhc.VHC_ID.ToInt32() == carriageRow.VHC_ID.ToInt32());
                    vehicleClassRow = vehicleClassTable.FirstOrDefault((vhcCls) => vhcCls.VHC_CLS_ID.ToInt32() == vehicleRow.VHC_CLS_ID.ToInt32());
                }
                else
                {
                    if (carriageRow.VHC_CLS_ID != null && carriageRow.VHC_CLS_ID != DBNull.Value)
                    {
                        vehicleClassRow = vehicleClassTable.FirstOrDefault((vhcCls) => vhcCls.VHC_CLS_ID.ToInt32() == carriageRow.VHC_CLS_ID.ToInt32());
                    }
                }

                Carriage carriage = CarriageRowToCarriage(carriageRow, vehicleRow, vehicleClassRow);
                // The address is looked up only for ADR_ID above zero; for 0 the Address set by
                // CarriageRowToCarriage is kept.
                if (carriageRow.ADR_ID.ToInt32() > 0)
                {
                    carriage.Address = AddressRowToAddress(addressTable.FirstOrDefault((adr) => adr.ADR_ID.ToInt32() == carriageRow.ADR_ID.ToInt32()), countryTable);
                }

                carriage.Vehicules = vehicules;
                // CarriageId.Value requires CarriageRowToCarriage to have set the id, because
                // reading Value on an empty nullable throws InvalidOperationException; cpyAddress
                // may still be null here.
                var list = GetPathAdr(citiesTable, carriage.CarriageId.Value, cpyAddress, carriage.Address);
                carriage.Path = list;

                carriage.VehiculeClasses = vehiculeClasses;

                carriages.Add(carriage);
            }

            return carriages;
        }

        /// <summary>
        /// Produces one VehiculeClass per row in table order; an empty table gives an empty list.
        /// </summary>
        public static List<VehiculeClass> VehiculeClassTableToVehiculeClasses(VehicleClass_Table vehiculeClassTable)
        {
            List<VehiculeClass> vehiculeClasses = new List<VehiculeClass>();
            VehiculeClass vehiculeClass;
            
            foreach (var vehiculeClassRow in vehiculeClassTable)
            {
                vehiculeClass = VehiculeClassRowToVehiculeClass(vehiculeClassRow);
                vehiculeClasses.Add(vehiculeClass);
            }

            return vehiculeClasses;
        }

        #endregion
    }
}
