/*
 * Loads and saves EmpWs rows. Each table query names or builds a command, binds any integer
 * parameters, fills an SP_DataTable and wraps it in an EmpWs_Table, in some cases with a
 * two-column primary key. Every such query stores its data adapter in one static field, and Save
 * writes a table back through that adapter. Saving therefore relies on the latest query having
 * produced the adapter that matches the table. Methods taking an optional connection fall back to
 * ConnexionManager.PlmMain on null, and the rest always use PlmMain.
 */
namespace NormeLin.Plm.EmpWs
{
    using System;
    using System.Data;
    using System.Data.Common;

    public static class EmpWs_Factory
    {
        /// <summary>
        /// Every table query here overwrites this field, so a table should be saved before another
        /// query of this factory runs.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        public static EmpWs_Table GetAll()
        {
            return new EmpWs_Table(ConnexionManager.PlmMain.GetSPAll(lm.iwe(0x896c8), ref dataAdapter));
        }

        public static EmpWs_Table GetByEmpId(int empId, ConnectionFlavorBase cnxObject = null)
        {
            // A null connection means the main one. Any connection passed in still replaces the
            // shared adapter below.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            EmpWs_Table table = new EmpWs_Table(cnxObject.GetSPById(lm.iwe(0x896d9), lm.iwe(0x896d0), empId, ref dataAdapter, ""));
            table.SetPrimaryKey(new string[] { lm.iwe(0x896d0), lm.iwe(0x896d7) });
            return table;
        }

        public static EmpWs_Table GetByEmpIDWithWsInfo(int empId, int cpyId = -1, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable dt = null;
            string str = null;
            // For cpyId 0 or -1, str stays null, and C# concatenation treats null as empty, so the
            // middle fragment is left out of the text.
            if (cpyId > 0)
            {
                str = lm.iwe(0x896bc);
            }
            string str2 = lm.iwe(0x89697) + Environment.NewLine;
            str2 = str2 + lm.iwe(0x89628) + str + lm.iwe(0x89ce9);
            cmd = cnxObject.GetCommand(str2);
            cnxObject.AddIntParameter(cmd, lm.iwe(0x89ca4), empId);
            // cpyId is bound even when it is not positive, for example -1, whether or not the text
            // uses it.
            cnxObject.AddIntParameter(cmd, lm.iwe(0x89650), cpyId);
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
            return new EmpWs_Table(dt);
        }

        public static EmpWs_Table GetByEmpIdWsId(int empId, int wsId, ConnectionFlavorBase cnxObject = null)
        {
            string cmdTxt;
            DbCommand cmd;
            EmpWs_Table table;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable dt = null;
            cmdTxt = string.Empty;
            // The command text is six fragments, each ending in a newline.
            cmdTxt = cmdTxt + lm.iwe(0x89f85) + Environment.NewLine;
            cmdTxt = cmdTxt + lm.iwe(0x89c1d) + Environment.NewLine;
            cmdTxt = cmdTxt + lm.iwe(0x89f95) + Environment.NewLine;
            cmdTxt = cmdTxt + lm.iwe(0x89fdf) + Environment.NewLine;
            cmdTxt = cmdTxt + lm.iwe(0x89fac) + Environment.NewLine;
            cmdTxt = cmdTxt + lm.iwe(0x89f79) + Environment.NewLine;
            cmd = cnxObject.GetCommand(cmdTxt);
            cnxObject.AddParameter(cmd, lm.iwe(0x89f8d), DbType.Int32, empId);
            cnxObject.AddParameter(cmd, lm.iwe(0x89f9e), DbType.Int32, wsId);
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
            table = new EmpWs_Table(dt);
            table.SetPrimaryKey(new string[] { lm.iwe(0x89f6c), lm.iwe(0x89f63) });
            return table;
        }

        public static EmpWs_Table GetByCpyIdForVisibleUser(int cpyId = -1)
        {
            string cmdTxt;
            DbCommand cmd;
            EmpWs_Table table;
            SP_DataTable dt = null;
            cmdTxt = string.Empty;
            cmdTxt = cmdTxt + lm.iwe(0x89ea7) + Environment.NewLine;
            cmdTxt = cmdTxt + lm.iwe(0x89ed0) + Environment.NewLine;
            cmdTxt = cmdTxt + lm.iwe(0x89eb0) + Environment.NewLine;
            cmdTxt = cmdTxt + lm.iwe(0x89f12) + Environment.NewLine;
            cmdTxt = cmdTxt + lm.iwe(0x89ee7) + Environment.NewLine;
            // A non-positive company id filters by the current user only when that user is not
            // IsUserSelbeRel; such users with no company see every row.
            if ((cpyId <= 0) && !ValvoNia.Base.CurrentUser.IsUserSelbeRel)
            {
                cmdTxt = cmdTxt + lm.iwe(0x89eb7) + Environment.NewLine;
            }
            // Traced by case: for cpyId 5 the text gets this fragment and the cpyId one below. For
            // cpyId -1 and a user who is not IsUserSelbeRel, it gets the fragment above, this one
            // and the user-id one. For cpyId -1 and an IsUserSelbeRel user, only the five base
            // fragments remain.
            if ((cpyId > 0) || !ValvoNia.Base.CurrentUser.IsUserSelbeRel)
            {
                cmdTxt = cmdTxt + lm.iwe(0x89e72) + Environment.NewLine;
            }
            if (cpyId > 0)
            {
                cmdTxt = cmdTxt + lm.iwe(0x89e4a) + Environment.NewLine;
            }
            else if (!ValvoNia.Base.CurrentUser.IsUserSelbeRel)
            {
                cmdTxt = cmdTxt + lm.iwe(0x89e54);
                // The user's ID is appended as text right after the fragment, so no parameter is
                // added for it.
                cmdTxt = cmdTxt + ValvoNia.Base.CurrentUser.ID;
                cmdTxt = cmdTxt + Environment.NewLine;
            }
            cmd = ConnexionManager.PlmMain.GetCommand(cmdTxt);
            // The parameter is added under the same condition that put its fragment into the text.
            if (cpyId > 0)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(0x89e30), DbType.Int32, cpyId);
            }
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            table = new EmpWs_Table(dt);
            table.SetPrimaryKey(new string[] { lm.iwe(0x89e08), lm.iwe(0x89e0f) });
            return table;
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll(lm.iwe(0x89e05));
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(lm.iwe(0x89e1c));
        }

        /// <summary>
        /// Writes through whichever adapter the most recent table query stored.
        /// </summary>
        public static void Save(EmpWs_Table tblEmpWs)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblEmpWs);
        }

        public static bool HasCheckingProductionEnabled(int empId, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            string text1 = lm.iwe(0x89e13) + Environment.NewLine;
            cmd = cnxObject.GetCommand(text1);
            cnxObject.AddIntParameter(cmd, lm.iwe(0x8a0ac), empId);
            // The scalar is converted to int with 0 as the second argument. Only a result above
            // zero gives true.
            return ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(cmd.ExecuteScalar(), 0) > 0;
        }
    }
}
