/*
 * Reads, counts, deletes and saves vehicle classes through the PLM main connection's helpers, or
 * through a passed connection for GetAll. As with package types, each load replaces the one static
 * data adapter and Save writes through it, so Save belongs after a load of the table being saved.
 */
using System.Data.SqlClient;
using System.Data.Common;

namespace NormeLin.Plm.Ship.VehicleClass
{
	static public class VehicleClass_Factory
	{
		#region Variables
		static DbDataAdapter dataAdapter;
		#endregion

		#region Methodes de classe
		static public VehicleClass_Table GetAll(ConnectionMsSql cnxObject = null)
        {
			if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            return new VehicleClass_Table(cnxObject.GetSPAll("spVehicleClassSelectAll", ref dataAdapter));
		}

		static public VehicleClass_Table GetById(int iIdVehicleClass)
		{
							return new VehicleClass_Table(ConnexionManager.PlmMain.GetSPById("spVehicleClassSelectById", "PLM_SHIP_VEHICLE_CLASS", iIdVehicleClass, ref dataAdapter, ""));
					}


		static public void SetAll(SOLVEVAN_Table tbl)
		{
			tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("spVehicleClassSelectAll", ref dataAdapter));
		}

		static public void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("spVehicleClassDeleteAll");
		}

		static public int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("spVehicleClassCountAll");
		}

		/// <summary>
		/// Uses whatever adapter the latest GetAll, GetById or SetAll stored.
		/// </summary>
		static public void Save(VehicleClass_Table tblVehicleClass)
		{
			ConnexionManager.PlmMain.SaveTable(dataAdapter, tblVehicleClass);
		}
		#endregion
	}
}
