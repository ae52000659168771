/*
 * Reads vehicle rows into Vehicle_Table objects, through stored procedures or built SQL text, and
 * writes them back over the PLM connection. Each read passes the shared static field da by
 * reference or assigns it, and Save hands that same adapter to SaveTable, so a save works against
 * whichever read ran last. Calls without a connection argument, and those that take none, use
 * ConnexionManager.PlmMain. The sRequete methods only build SQL text for callers to run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Resource;
namespace NormeLin.Plm.Ship.Vehicle
{
	public static class Vehicle_Factory
	{
		/// <summary>
		/// Adapter shared by every read and by Save; each read replaces it, so Save must follow the
		/// read that filled the table being saved.
		/// </summary>
		private static DbDataAdapter da;
		public static Vehicle_Table GetAll(ConnectionMsSql cnxObject = null)
		{
		    // A null connection falls back to the main PLM connection.
		    if (cnxObject == null)
		        cnxObject = ConnexionManager.PlmMain;
			return new Vehicle_Table(cnxObject.GetSPAll("SEL_BUS_VEHICULE", ref da));
		}

		public static Vehicle_Table GetById(int vhcId)
		{
			return new Vehicle_Table(ConnexionManager.PlmMain.GetSPById("SEL_BUS_VEHICLE", "VHC_ID", vhcId, ref da, ""));
		}
		public static Vehicle_Table GetByCpyId(int cpyId, ConnectionMsSql cnxObject = null)
		{
		    if (cnxObject == null)
		        cnxObject = ConnexionManager.PlmMain;

		    DbCommand cmd;
			try
			{
				SP_DataTable tbl = null;
				// The text holds only the EXEC; the company id is attached afterwards as a
				// parameter on the command.
				string sRequete = "EXEC SEL_BUS_VEHICLE_BY_CompanyId " + Environment.NewLine;
				cmd = cnxObject.GetCommand(sRequete);
				{ 
					// The company id goes in as a typed Int32 parameter named @pCpyId, not spliced
					// into the text.
					cnxObject.AddParameter(cmd, "@pCpyId", DbType.Int32, cpyId);
					// tbl is filled through the ref argument, and the returned adapter replaces
					// the shared one that Save will use.
					da = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
					return new Vehicle_Table(tbl);
				}
			}
			catch
			{
                // Any failure while building or running the command gives null rather than an
                // exception, so callers must check for null.
                return null;
			}
		}

        public static Vehicle_Table GetVehicleTractorForCompany(int cpyId, ConnectionMsSql cnxObject = null)
        {
            return new Vehicle_Table(ConnexionManager.PlmMain.GetSP(ref da, sRequeteTractorForCompany(cpyId)));
        }
        
        /// <summary>
        /// Active vehicles (Status=1) of type 1 whose class belongs to the company, leaving out
        /// class 2; the company id is appended as a number.
        /// </summary>
        public static string sRequeteVehiculeForCompany(int cpyId)
        {
            return
            "SELECT VHC.*,VHC_CLS.VHC_CLS_NAM "+ Environment.NewLine
            + "	FROM TBL_VHC_VEHICULE VHC "+ Environment.NewLine
            + "	INNER JOIN TBL_VHC_CLASS VHC_CLS ON VHC.VHC_CLS_ID = VHC_CLS.VHC_CLS_ID "+ Environment.NewLine
            + "	WHERE VHC.VHC_TYP=1 AND VHC.VHC_CLS_ID not in (2) AND VHC_CLS.Company="+cpyId+" and VHC.Status=1" + Environment.NewLine;
        }
        /// <summary>
        /// Same filter as above, but the type comes from VehicleTypesName.Tracteur in slot {1} and
        /// the company id fills slot {0}.
        /// </summary>
        public static string sRequeteTractorForCompany(int cpyId)
        {
            return string.Format(
                "SELECT VHC.VHC_ID, VHC.VHC_NAM, VHC.*, VHC_CLS.VHC_CLS_NAM " + Environment.NewLine
                                                                                      + "FROM TBL_VHC_VEHICULE VHC " + Environment.NewLine
                                                                                      + "INNER JOIN TBL_VHC_CLASS VHC_CLS ON VHC.VHC_CLS_ID = VHC_CLS.VHC_CLS_ID " + Environment.NewLine
                                                                                      + "WHERE VHC.VHC_TYP = {1} AND VHC.VHC_CLS_ID NOT IN (2) AND VHC_CLS.Company = {0} AND VHC.Status = 1" + Environment.NewLine,
                cpyId, (int)VehicleTypesName.Tracteur);
        }
        /// <summary>
        /// Built in two Format passes: the first turns {{0}} and {{1}} into {0} and {1} and puts
        /// the joined ids in place; the final pass fills {0} with cpyId and {1} with the tractor
        /// type for both parts of the query.
        /// </summary>
        public static string sRequeteNoTractorForCompany(int cpyId, List<int> selectedVhcIds = null)
        {
            string sRequete = 
                "SELECT VHC.VHC_ID, VHC.VHC_NAM, VHC.*, VHC_CLS.VHC_CLS_NAM " + Environment.NewLine
                + "FROM TBL_VHC_VEHICULE VHC " + Environment.NewLine
                + "INNER JOIN TBL_VHC_CLASS VHC_CLS ON VHC.VHC_CLS_ID = VHC_CLS.VHC_CLS_ID " + Environment.NewLine
                + "WHERE VHC.VHC_TYP = {1} AND VHC.VHC_CLS_ID IN (8) AND VHC.Status = 1" + Environment.NewLine;
            // The UNION ALL branch is added only for a non-empty list, so null or empty returns
            // just the class 8 rows, whose part does not filter on company.
            if (selectedVhcIds != null && selectedVhcIds.Count > 0)
                sRequete += string.Format("UNION ALL " + Environment.NewLine + "SELECT VHC.VHC_ID, VHC.VHC_NAM, VHC.*, VHC_CLS.VHC_CLS_NAM FROM TBL_VHC_VEHICULE VHC INNER JOIN TBL_VHC_CLASS VHC_CLS ON VHC.VHC_CLS_ID = VHC_CLS.VHC_CLS_ID WHERE VHC.VHC_TYP = {{1}} AND VHC_CLS.Company = {{0}} AND VHC.VHC_ID IN ({0})" + Environment.NewLine,
                    string.Join(", ", selectedVhcIds.Select(id => id.ToString().SingleQuotes())));
            // Example: ids 5 and 7 each pass through SingleQuotes and are joined with ", " inside
            // IN (...), then cpyId and the tractor type are substituted.
            return string.Format(sRequete, cpyId, (int)VehicleTypesName.Tracteur);
        }

        /// <summary>
        /// Loads through the same procedure as GetAll, but into a caller-owned table.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
		{
			tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("SEL_BUS_VEHICULE", ref da));
		}
		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("DEL_BUS_VEHICULE");
		}
		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("BUS_Vehicle");
		}
		/// <summary>
		/// Uses the adapter left by the most recent read in this class.
		/// </summary>
		public static void Save(Vehicle_Table tblVehicule)
		{
			ConnexionManager.PlmMain.SaveTable(da, tblVehicule);
		}
	}
}
