/*
 * Loads MATPROFUPD rows, either filtered by one id column or unfiltered, and saves them back. It
 * also runs the per-entity update stored procedures, builds plate weight procedure commands
 * without running them, and reports whether rows are pending and how their MPU_CNT totals split by
 * the sign of MPU_PDS. Each loader falls back to ConnexionManager.Default and stores its adapter
 * in the shared static field that Save reuses, while the procedure and query helpers go through
 * ConnexionManager.PlmMain. GroupKey carries the company, entity type and entity id that
 * UpdateForGroup turns into a procedure name and parameters.
 */
using ValvoNia.Base;
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Matprofupd
{
    public static class Matprofupd_Factory
    {
        /// <summary>
        /// Like the other GetBy methods, a null connection means ConnexionManager.Default; the
        /// column name and id go to GetSPById, which also fills the shared adapter later used by
        /// Save.
        /// </summary>
        public static Matprofupd_Table GetByMatId(int matId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return new Matprofupd_Table(cnxObject.GetSPById("Matprofupd", "MAT_ID", matId , ref pi, ""));
        }

        public static Matprofupd_Table GetByPrfId(int prfId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return new Matprofupd_Table(cnxObject.GetSPById("Matprofupd", "PRF_ID", prfId, ref pi, ""));
        }
 
        public static Matprofupd_Table GetByPrdId(int prdId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return new Matprofupd_Table(cnxObject.GetSPById("Matprofupd", "PRD_ID", prdId , ref pi, ""));
        }

        public static Matprofupd_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return new Matprofupd_Table(cnxObject.GetSPAll("SELECT * FROM Matprofupd", ref pi));
        }

        public static Matprofupd_Table GetByCpyId(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return new Matprofupd_Table(cnxObject.GetSPById("Matprofupd", "CPY_ID", cpyId, ref pi, ""));
        }

        public static bool UpdateForGroup(GroupKey key)
        {
            if (key == null)
                throw new ArgumentNullException("key");

            // Only the three types that have a slot in the procedure name are accepted; anything
            // else throws before a command is built.
            if (key.EntityType != MatprofupdType.Material && key.EntityType != MatprofupdType.Profile && key.EntityType != MatprofupdType.Product)
                throw new ArgumentOutOfRangeException("key.EntityType", "Unsupported entity type");

            // The entity word lands in one of three slots separated by underscores. Assuming each
            // If(...).Else("") yields its word only when its condition holds, Trim then removes
            // the trailing space and newline. Material gives Sp_Matprofupd_UpdateMaterial__,
            // Profile gives Sp_Matprofupd_Update_Profile_, and Product gives
            // Sp_Matprofupd_Update__Product.
            string query = "Sp_Matprofupd_Update" + "Material".If(key.EntityType == MatprofupdType.Material).Else("") + "_" + "Profile".If(key.EntityType == MatprofupdType.Profile).Else("") + "_" + "Product".If(key.EntityType == MatprofupdType.Product).Else("") + " " +
                            Environment.NewLine;

            DbCommand cmd;

            cmd = ConnexionManager.PlmMain.GetCommand(query.Trim());
            cmd.CommandType = CommandType.StoredProcedure;

            ConnexionManager.PlmMain.AddIntParameter(cmd, "CompanyId", key.CompanyId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "EntityId", key.EntityId);

            // Success means a reported count of exactly one affected row; zero, several or any
            // other value returned by ExecuteNonQuery gives false.
            if (cmd.ExecuteNonQuery() == 1)
                return true;

            return false;
        }

        /// <summary>
        /// Builds the Sp_PlateWeight_Recalcul call without executing it, so the caller must run the
        /// returned command; a null company id is sent as -1.
        /// </summary>
        public static DbCommand GetEndRecalculPoids(int? cpyId)
        {
            string query = "Sp_PlateWeight_Recalcul";
            DbCommand cmd;

            cmd = ConnexionManager.PlmMain.GetCommand(query);
            cmd.CommandType = CommandType.StoredProcedure;

            ConnexionManager.PlmMain.AddParameter(cmd, "CPY_ID", DbType.Int32, cpyId.HasValue ? cpyId.Value : -1);

            return cmd;
        }

        /// <summary>
        /// Returns an unexecuted command whose text is the procedure name plus a newline, with
        /// CommandType left at its default rather than set to StoredProcedure.
        /// </summary>
        public static DbCommand UpdatePlateExactWeigth()
        {
            string query = "Sp_UpdatePlateExactWeigth " + Environment.NewLine;
            DbCommand cmd;

            cmd = ConnexionManager.PlmMain.GetCommand(query);

            return cmd;
        }

        /// <summary>
        /// Shared by every loader and by Save, so saving a table uses the adapter from whichever
        /// load ran last, on whichever connection that load used.
        /// </summary>
        static DbDataAdapter pi;
        /// <summary>
        /// Save
        /// </summary>
        /// <param name="tblMaterial"></param>
        public static void Save(Matprofupd_Table tblMaterial, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            cnxObject.SaveTable(pi, tblMaterial);
        }

        /// <summary>
        /// This always filters by company, since CurrentCompany.ID is passed as a plain int and
        /// never as null.
        /// </summary>
        public static bool EnAttentePourCompanyCourante()
        {
            int cpyId = CurrentCompany.ID;

            return EnAttente(cpyId);
        }

        /// <summary>
        /// SELECT (0) yields one row per MATPROFUPD record, so HasRows is true once any record
        /// exists for the given company, or anywhere in the table when cpyId is null. Any exception
        /// yields false instead of propagating.
        /// </summary>
        public static bool EnAttente(int? cpyId = null)
        {
            bool flag = false;
            DbDataReader drMatprofupd = null;
            string query = "";
            
            DbCommand cmd;
            
            try
            {
                query += "SELECT (0)" + System.Environment.NewLine;
                query += "FROM Matprofupd" + System.Environment.NewLine;
                if (cpyId.HasValue)
                    query += "WHERE CPY_ID = @CPY_ID" + System.Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                if (cpyId.HasValue)
                    ConnexionManager.PlmMain.AddIntParameter(cmd, "CPY_ID", cpyId.Value);

                try
                {
                    drMatprofupd = ConnexionManager.PlmMain.GetReader(cmd);
                    if (drMatprofupd.HasRows)
                        flag = true;
                }
                finally
                {
                    drMatprofupd.Close();
                    drMatprofupd.Dispose();
                }
            }
            catch
            {
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// Returns one row per owning company with its designer and CPY_USED values and a label
        /// chosen from CPY_USED, where unlisted codes fall to the ELSE label. MPU_CNT is summed by
        /// the sign of MPU_PDS: negative into NbrToProcess, zero into NbrInProcess and positive
        /// into TOTAL. For example, rows (MPU_PDS, MPU_CNT) of (-2, 3), (0, 2) and (7, 4) for one
        /// owner give 3, 2 and 4.
        /// </summary>
        public static DataTable WaitingForCompany(int cpyId = -1)
        {
            string query = "";
            SP_DataTable T_Matprofupd = null;

            query = "SELECT CPY_DESIGNER,CPY_USED,CPY_OWNER" + Environment.NewLine;
            query += ",CASE WHEN CPY_USED = 9 THEN 'Affaires'" + Environment.NewLine;
            query += "		WHEN CPY_USED = 4 THEN 'Immeubles'" + Environment.NewLine;
            query += "		WHEN CPY_USED = 3 THEN 'Décorations'" + Environment.NewLine;
            query += "		WHEN CPY_USED = 2 THEN 'Catalogues Norvane'" + Environment.NewLine;
            query += "		WHEN CPY_USED = 1 THEN 'Inconnu'" + Environment.NewLine;
            query += "		WHEN CPY_USED = 0 THEN 'Mes Produits'" + Environment.NewLine;
            query += "		ELSE 'Inconnu' END AS COMPANY_NAME" + Environment.NewLine;
            query += ",SUM(CASE WHEN MPU_PDS < 0" + Environment.NewLine;
            query += "	THEN MPU_CNT ELSE 0 END)" + Environment.NewLine;
            query += "AS NbrToProcess" + Environment.NewLine;
            query += ",SUM(CASE WHEN MPU_PDS = 0" + Environment.NewLine;
            query += "	THEN MPU_CNT ELSE 0 END)" + Environment.NewLine;
            query += "AS NbrInProcess" + Environment.NewLine;
            query += ",SUM(CASE WHEN MPU_PDS > 0" + Environment.NewLine;
            query += "	THEN MPU_CNT ELSE 0 END)" + Environment.NewLine;
            query += "AS TOTAL" + Environment.NewLine;
            query += "FROM MATPROFUPD" + Environment.NewLine;
            query += "INNER JOIN COMPANY ON CPY_OWNER = COMPANY.CPY_ID" + Environment.NewLine;
            // The default -1, or any id of zero or less, skips the WHERE and covers every company.
            // A positive id is appended as integer text and filters on the MATPROFUPD company, not
            // on the joined owner.
            if (cpyId > 0)
                query += " WHERE MATPROFUPD.CPY_ID = " + cpyId.ToString() + System.Environment.NewLine;

            query += "GROUP BY CPY_OWNER,CPY_DESIGNER,CPY_USED" + Environment.NewLine;

            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(query, ref T_Matprofupd);
            return T_Matprofupd;
        }

    }

    /// <summary>
    /// Identifies a group by company, entity type and entity id. Equality and hash code both come
    /// from the wrapped Tuple, so keys with the same three values are equal and hash alike, which
    /// suits dictionary or set use.
    /// </summary>
    public class GroupKey
    {
        Tuple<int, MatprofupdType, int> _Key;

        public int CompanyId => _Key.Item1;

        public MatprofupdType EntityType => _Key.Item2;

        public int EntityId => _Key.Item3;

        public GroupKey(int companyId, MatprofupdType entityType, int entityId)
        {
            _Key = new Tuple<int, MatprofupdType, int>(companyId, entityType, entityId);
        }

        public override int GetHashCode()
        {
            return _Key.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Null or any object that is not a GroupKey compares unequal.
            var dst = obj as GroupKey;
            if (dst == null)
                return false;
            return _Key.Equals(dst._Key);
        }
    }

}
