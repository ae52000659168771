/*
 * Loads MATERIAL_STRICT rows from the PlmMain connection into a Material_Strict_Table and writes
 * changes back. GetByNam and GetAll each store their data adapter in the shared static field. Save
 * hands that field to SaveTable, so a save relies on the adapter from whichever load ran last.
 */
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Base.Material_Strict
{
    public static class Material_Strict_Factory
    {
        /// <summary>
        /// Any exception during the lookup makes this return null instead of throwing, so null
        /// marks a failed query; GetAll has no such catch and lets exceptions through.
        /// </summary>
        public static Material_Strict_Table GetByNam(string MAS_NAM)
        {
            try
            {
                var query = "SELECT * FROM MATERIAL_STRICT WHERE MAS_NAM = @MAS_NAM" + Environment.NewLine;
                DbCommand cmd;

                SP_DataTable blockTable = null;

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "MAS_NAM", DbType.String, MAS_NAM);

                pl = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref blockTable);


                return new Material_Strict_Table(blockTable);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static Material_Strict_Table GetAll()
        {
            return new Material_Strict_Table(ConnexionManager.PlmMain.GetSPAll("SELECT * FROM MATERIAL_STRICT ", ref pl));
        }

        static DbDataAdapter pl;
        public static void Save(Material_Strict_Table tblMaterial_Strict)
        {
            ConnexionManager.PlmMain.SaveTable(pl, tblMaterial_Strict);
        }

    }
}
