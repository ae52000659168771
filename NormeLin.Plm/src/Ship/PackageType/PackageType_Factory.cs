/*
 * Reads, counts, deletes and saves package types through the connection's helpers or its own SQL
 * text, on the PLM main connection unless one is passed, and checks mode compatibility. Each
 * loader keeps the data adapter it gets in one static field, and Save writes back through that
 * field, so a save uses the adapter left by the latest package type load.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace NormeLin.Plm.Ship.PackageType
{
	static public class PackageType_Factory
	{
		#region Variables
		static DbDataAdapter dataAdapter;
		#endregion

		#region Methodes de classe
		static public PackageType_Table GetAll(ConnectionMsSql cnxObject = null)
        {
			if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            return new PackageType_Table(cnxObject.GetSPAll("spPackageTypeSelectAll", ref dataAdapter));
		}

		static public PackageType_Table GetById(int iIdPackageType)
		{
							return new PackageType_Table(ConnexionManager.PlmMain.GetSPById("spPackageTypeSelectById", "PLM_SHIP_PACKAGE_TYPE", iIdPackageType, ref dataAdapter, ""));
					}


        /// <summary>
        /// Returns null rather than throwing if the query fails. The shared adapter then keeps its
        /// previous value, because the assignment is never reached.
        /// </summary>
        static public PackageType_Table GetByCpyId(Int32 cpyId, ConnectionMsSql cnxObject = null)
        {
            DbCommand cmd = null;
			if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            SP_DataTable dt = null;
            String txt = "SELECT ";
            
            try
            {
                txt += "PKG_TYP_ID, PKG_TYP_NAM, PKG_TYP_MOD, CPY_ID, VHC_CLS_ID, PKG_TYP_LEN, PKG_TYP_WID, PKG_TYP_HGT, FCY_DLT, FCY_HDT, FCY_HSP, FCY_HFC, PLM_RWS_MOD_RWS_ID, PLM_RWS_CRT_RWS_ID, " + System.Environment.NewLine;
                txt += "PKG_DATA_UPDATE_DATE, CMPY_DLVR_START, CMPY_DLVR_END, CROSSDOCK, HUB " + System.Environment.NewLine;
                txt += "FROM PLM_SHIP_PACKAGE_TYPE " + System.Environment.NewLine;
                txt += "WHERE CPY_ID = @C1;" + System.Environment.NewLine;

                cmd = cnxObject.GetCommand(txt);
                cnxObject.AddParameter(cmd, "@C1", DbType.Int32, cpyId);
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
                
                return new PackageType_Table(dt);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Only builds the text, sorted by name, without running it. An int puts just digits and
        /// perhaps a minus sign into the text.
        /// </summary>
        static public string sRequetePackageTypeForCompany(int iIdCompany)
        {
            return "SELECT * FROM PLM_SHIP_PACKAGE_TYPE WHERE CPY_ID = " + iIdCompany.ToString() + " ORDER BY PKG_TYP_NAM";
        }


		static public void SetAll(SOLVEVAN_Table tbl)
		{
			tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("spPackageTypeSelectAll", ref dataAdapter));
		}

		static public void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("spPackageTypeDeleteAll");
		}

		static public int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("spPackageTypeCountAll");
		}

		static public void Save(PackageType_Table tblPackageType)
		{
			ConnexionManager.PlmMain.SaveTable(dataAdapter, tblPackageType);
		}

        /// <summary>
        /// Reads packageMode's decimal digits from the left as flags, indexed by carriageMode, and
        /// counts a negative value on either side as compatible. For packageMode 101, carriageMode
        /// 0 or 2 finds '1' and gives true, 1 finds '0' and gives false, and 3 is past the digits
        /// and gives false.
        /// </summary>
        static public bool IsCompatibleMode(int carriageMode, int packageMode)
        {
            if (carriageMode < 0 || packageMode < 0) return true;
            if (packageMode.ToString().Length > carriageMode)
            {
                if (carriageMode >= 0) return packageMode.ToString()[carriageMode] == '1';
            }
            return false;
        }

        #endregion

    }
}
