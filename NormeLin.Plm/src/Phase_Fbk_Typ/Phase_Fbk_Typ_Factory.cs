/*
 * Loads and saves phase feedback type rows through one static adapter that all three read methods
 * and Save share. GetAll runs a stored-procedure read. GetByCpyIdWithStat and GetByFasId each
 * build a command with one int parameter, run it on the given connection or on PlmMain, and set a
 * primary key on the result before wrapping it in a Phase_Fbk_Typ_Table. Save always uses PlmMain
 * with the adapter from the most recent query.
 */
using ValvoNia.Base.Data;
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Phase_Fbk_Typ
{
    public static class Phase_Fbk_Typ_Factory
    {
        /// <summary>
        /// Overwritten by every query. Save uses whatever it holds at that moment, and it stays
        /// null until the first query runs.
        /// </summary>
        private static DbDataAdapter _dataAdapter;

        public static Phase_Fbk_Typ_Table GetAll()
        {
            return new Phase_Fbk_Typ_Table(ConnexionManager.PlmMain.GetSPAll(lm.iwe(1143199), out _dataAdapter));
        }

        public static Phase_Fbk_Typ_Table GetByCpyIdWithStat(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            String sqlSelect = String.Empty;
            DbCommand cmd;

            // A null connection falls back to PlmMain, so a caller can read through another
            // connection. Save still writes through PlmMain.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable dt = null;

            // The query text is the lm.iwe pieces in this exact order, each ending with a newline.
            // Some pieces appear more than once and an extra empty line is inserted partway
            // through, so reordering or dropping a piece changes the text that is sent.
            sqlSelect += lm.iwe(1123174) + Environment.NewLine;
            sqlSelect += lm.iwe(1123145) + Environment.NewLine;
            sqlSelect += lm.iwe(1145822) + Environment.NewLine;
            sqlSelect += lm.iwe(1146528) + Environment.NewLine;
            sqlSelect += lm.iwe(1146370) + Environment.NewLine;
            sqlSelect += lm.iwe(1123472) + Environment.NewLine;
            sqlSelect += lm.iwe(1123375) + Environment.NewLine;
            sqlSelect += lm.iwe(1123403) + Environment.NewLine;
            sqlSelect += lm.iwe(1143013) + Environment.NewLine;
            sqlSelect += lm.iwe(1142983) + Environment.NewLine;
            sqlSelect += lm.iwe(1142969) + Environment.NewLine;
            sqlSelect += lm.iwe(1123329) + Environment.NewLine;
            sqlSelect += lm.iwe(1123344) + Environment.NewLine;
            sqlSelect += lm.iwe(1123467) + Environment.NewLine;
            sqlSelect += lm.iwe(1145250) + Environment.NewLine;
            sqlSelect += lm.iwe(1145226) + Environment.NewLine;
            sqlSelect += lm.iwe(1145209) + Environment.NewLine;
            sqlSelect += lm.iwe(1143141) + Environment.NewLine;
            sqlSelect += lm.iwe(1143110) + Environment.NewLine;
            sqlSelect += lm.iwe(1143076) + Environment.NewLine;
            sqlSelect += lm.iwe(1123009) + Environment.NewLine;
            sqlSelect += lm.iwe(1122968) + Environment.NewLine;
            sqlSelect += lm.iwe(1125837) + Environment.NewLine;
            sqlSelect += lm.iwe(1120534) + Environment.NewLine;
            sqlSelect += lm.iwe(1120442) + Environment.NewLine;
            sqlSelect += lm.iwe(1123292) + Environment.NewLine;
            sqlSelect += lm.iwe(1142940) + Environment.NewLine;
            sqlSelect += lm.iwe(1142886) + Environment.NewLine;
            sqlSelect += lm.iwe(1142874) + Environment.NewLine;
            sqlSelect += lm.iwe(1144331) + Environment.NewLine;
            sqlSelect += lm.iwe(1123509) + Environment.NewLine;
            sqlSelect += lm.iwe(1123467) + Environment.NewLine;
            sqlSelect += lm.iwe(1145250) + Environment.NewLine;
            sqlSelect += lm.iwe(1145226) + Environment.NewLine;
            sqlSelect += lm.iwe(1145209) + Environment.NewLine;
            sqlSelect += lm.iwe(1114623) + Environment.NewLine;
            sqlSelect += lm.iwe(1114516) + Environment.NewLine;
            sqlSelect += lm.iwe(1143076) + Environment.NewLine;
            sqlSelect += lm.iwe(1123009) + Environment.NewLine;
            sqlSelect += lm.iwe(1122968) + Environment.NewLine;
            sqlSelect += lm.iwe(1122890) + Environment.NewLine;
            sqlSelect += lm.iwe(1124272) + Environment.NewLine;
            sqlSelect += lm.iwe(1124161) + Environment.NewLine;
            sqlSelect += lm.iwe(1120442) + Environment.NewLine;
            sqlSelect += lm.iwe(1124958) + Environment.NewLine;
            sqlSelect += lm.iwe(1142940) + Environment.NewLine;
            sqlSelect += lm.iwe(1142886) + Environment.NewLine;
            sqlSelect += lm.iwe(1142874) + Environment.NewLine;
            sqlSelect += lm.iwe(1144331) + Environment.NewLine;
            sqlSelect += Environment.NewLine;
            sqlSelect += lm.iwe(1122911) + Environment.NewLine;
            sqlSelect += lm.iwe(1122862) + Environment.NewLine;
            sqlSelect += lm.iwe(1123831) + Environment.NewLine;
            sqlSelect += lm.iwe(1144342) + Environment.NewLine;
            sqlSelect += lm.iwe(1145294) + Environment.NewLine;
            sqlSelect += lm.iwe(1145298) + Environment.NewLine;
            sqlSelect += lm.iwe(1123160) + Environment.NewLine;
            sqlSelect += lm.iwe(1123116) + Environment.NewLine;
            sqlSelect += lm.iwe(1123110) + Environment.NewLine;
            sqlSelect += lm.iwe(1124321) + Environment.NewLine;

            cmd = cnxObject.GetCommand(sqlSelect);
            cnxObject.AddIntParameter(cmd, lm.iwe(1124280), cpyId);

            // dt is set only through the out parameter. The null check below guards only the
            // column and key setup; a null dt is still passed to the table constructor.
            _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out dt);

            if (dt != null)
            {
                // Four columns are made writable so their values can be edited before a save, and
                // the first three of them form the key set just below.
                dt.Columns[lm.iwe(1126135)].ReadOnly = false;
                dt.Columns[lm.iwe(1168684)].ReadOnly = false;
                dt.Columns[lm.iwe(1168736)].ReadOnly = false;
                dt.Columns[lm.iwe(1169888)].ReadOnly = false;

                // Sets a three-column primary key on the loaded DataTable, using the first three
                // of the columns made writable above.
                dt.PrimaryKey = new DataColumn[] { dt.Columns[lm.iwe(1126135)], dt.Columns[lm.iwe(1168684)], dt.Columns[lm.iwe(1168736)] };
            }
            return new Phase_Fbk_Typ_Table(dt);
        }

        public static Phase_Fbk_Typ_Table GetByFasId(int fasId, ConnectionFlavorBase cnxObject = null)
        {
            String sqlSelect = String.Empty;
            DbCommand cmd;

            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable dt = null;

            // Unlike GetByCpyIdWithStat, the whole query is a single lm.iwe value, no columns are
            // made writable, and the key has two columns rather than three.
            sqlSelect = lm.iwe(1170375);

            cmd = cnxObject.GetCommand(sqlSelect);
            cnxObject.AddIntParameter(cmd, lm.iwe(1170285), fasId);

            _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out dt);

            if (dt != null)
            {
                dt.PrimaryKey = new DataColumn[] { dt.Columns[lm.iwe(1171471)], dt.Columns[lm.iwe(1171462)] };
            }
            return new Phase_Fbk_Typ_Table(dt);
        }

        public static void Save(Phase_Fbk_Typ_Table tblPhaseFbkTyp)
        {
            // Always uses PlmMain, even when the table was loaded through another connection
            // passed to a Get method.
            ConnexionManager.PlmMain.SaveTable(_dataAdapter, tblPhaseFbkTyp);
        }
    }
}
