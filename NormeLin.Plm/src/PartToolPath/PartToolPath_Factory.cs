/*
 * Loads, converts and saves tool-path rows for parts. Each query method (GetEmptyTable, GetAll,
 * GetById, GetFromParts) wraps its result in a PartToolPath_Table and stores the adapter it
 * received in the shared static _dataAdapter. Save hands that adapter to SaveTable, so a table
 * should be saved after the query that produced it and before another query replaces the adapter.
 * GetDataRow and GetCam3D convert between rows and PartToolPath objects.
 */
using Microsoft.SqlServer.Server;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace NormeLin.Plm.PartToolPath
{
    using PartToolPath = ValvoNia.Cad.Cam3D.Toolings.PartToolPath;
    public static class PartToolPath_Factory
    {
        /// <summary>
        /// Shared by every query and by Save. It starts null, so Save called before any query
        /// passes null to SaveTable, and the last query to run decides which adapter a save uses.
        /// </summary>
        static DbDataAdapter _dataAdapter = null;

        public static void Save(PartToolPath_Table ldcTable)
        {
            ConnexionManager.PlmMain.SaveTable(_dataAdapter, ldcTable);
        }
        public static int NbRows()
        {
            return ConnexionManager.PlmMain.GetRowCount(lm.iwe(1148157));
        }
        public static void DeleteById(int pceId)
        {
            ConnexionManager.PlmMain.DeleteById(lm.iwe(1147909), lm.iwe(1147923), pceId);
        }
        /// <summary>
        /// The row is created against tbl's underlying table and then filled by SetFromCAM3D, which
        /// takes its key from partRow.
        /// </summary>
        public static PartToolPath_Row GetDataRow(SOLVEVAN_Table tbl, NormeLin.Plm.Part.Part_Base_Row partRow
            , PartToolPath partToolPath)
        {
            PartToolPath_Row ptpRow = new PartToolPath_Row(tbl.GetTable());

            ptpRow.SetFromCAM3D(partRow, partToolPath);

            return ptpRow;
        }
        public static PartToolPath GetCam3D(PartToolPath_Row row)
        {
            object[] args = new object[0];
            // The cast throws InvalidCastException if ToCam3D returns any other type.
            PartToolPath result = (PartToolPath)row.ToCam3D(args);

            return result;
        }
        public static PartToolPath_Table GetEmptyTable()
        {
            String sqlSelect = lm.iwe(1148906);

            return new PartToolPath_Table(ConnexionManager.PlmMain.GetEmptyDataTable(sqlSelect, out _dataAdapter));
        }

        public static PartToolPath_Table GetAll()
        {
            return new PartToolPath_Table(ConnexionManager.PlmMain.GetSPAll(lm.iwe(1148920), out _dataAdapter));
        }

        public static PartToolPath_Table GetById(int pceId)
        {
            return new PartToolPath_Table(ConnexionManager.PlmMain.GetSPById(lm.iwe(1148918), lm.iwe(1148829), pceId, out _dataAdapter, ""));
        }
        public static PartToolPath_Table GetFromParts(List<SqlDataRecord> partList)
        {
            try
            {
                // The query text is the lm.iwe pieces joined in this order, each ending with a
                // newline. partList goes in as a table-valued parameter built from SqlDataRecord
                // rows.
                string sqlSelect = string.Empty;

                sqlSelect += lm.iwe(1148652) + Environment.NewLine;
                sqlSelect += lm.iwe(1148774) + Environment.NewLine;
                sqlSelect += lm.iwe(1152978) + Environment.NewLine;
                sqlSelect += lm.iwe(1150548) + Environment.NewLine;
                sqlSelect += lm.iwe(1152899) + Environment.NewLine;

                var cmd = ConnexionManager.PlmMain.GetCommand(sqlSelect);

                ConnexionManager.PlmMain.AddTableParameter(cmd, lm.iwe(1152973), partList, lm.iwe(1152962));

                SP_DataTable dt;

                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

                return new PartToolPath_Table(dt);
            }
            catch
            {
                throw;
            }
        }
    }
}
