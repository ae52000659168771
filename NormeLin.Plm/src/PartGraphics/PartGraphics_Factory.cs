/*
 * Loads, builds and deletes rows of the PART_GRAPHICS table through the shared PlmMain connection,
 * and converts between those rows and CAD graphics objects. Every loader fills a
 * PartGraphics_Table and stores the data adapter it got in one static field, which Save later
 * hands to SaveTable together with the table. So Save writes with the adapter of whichever load
 * ran last: load a table, edit it, then save it before loading another. Deletes go straight to the
 * database and do not touch loaded tables.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.SqlServer.Server;
using ValvoNia.Cad.Graphics.IO;
using ValvoNia.Cad.Graphics.Model;

namespace NormeLin.Plm.PartGraphics
{
    public static class PartGraphics_Factory
    {
        /// <summary>
        /// Shared by every load method and by Save. Each load replaces it, so it always belongs to
        /// the most recent query rather than to any particular table.
        /// </summary>
        private static System.Data.Common.DbDataAdapter dataAdapter;

        /// <summary>
        /// Enregistre les dernières modification faites sur les lignes de la table
        /// </summary>
        /// <param name="pgrTable"></param>
        public static void Save(PartGraphics_Table pgrTable)
        {
            // Relies on dataAdapter having been set by an earlier load, and pgrTable should come
            // from that same load so its changes map to the right commands.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, pgrTable);
        }

        /// <summary>
        /// Pour obtenir le nombre de rangées enregistrées dans la table
        /// </summary>
        public static int NbRows()
        {
            return ConnexionManager.PlmMain.GetRowCount(@"PART_GRAPHICS");
        }

        /// <summary>
        /// Supprimer (effacer) le contenu tel actuellement
        /// </summary>
        public static void DeleteById(int pceId)
        {
            ConnexionManager.PlmMain.DeleteById(@"PART_GRAPHICS", @"PCE_ID", pceId);
        }

        public static void DeleteByComId(int comId)
        {
            // Removes the graphics rows of every part whose PART row carries this COM_ID, found by
            // joining PART_GRAPHICS to PART on PCE_ID; parts with no graphics add nothing.
            const string cmd = "delete PART_GRAPHICS from PART_GRAPHICS inner join PART on PART.PCE_ID = PART_GRAPHICS.PCE_ID WHERE COM_ID = @COM_ID";
            System.Data.Common.DbCommand dbc = null;
            dbc = ConnexionManager.PlmMain.GetCommand(cmd);
            ConnexionManager.PlmMain.AddParameter(dbc, @"@COM_ID", DbType.Int32, comId);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbc, false);
        }

        public static PartGraphics_Row GetDataRow(SOLVEVAN_Table tbl, Part.Part_Base_Row partRow, Jalvavel.Graphics.GraphicsItem graphicsItem)
        {
            // The row takes its columns from tbl's DataTable and is then filled from the part row
            // and the CAM item.
            var r = new PartGraphics_Row(tbl.GetTable());
            r.SetFromCAM3D(partRow, graphicsItem);
            return r;
        }

        public static PartGraphics_Row GetDataRow(SOLVEVAN_Table tbl, Part.Part_Base_Row partRow, GraphicsEntity entity, int ord)
        {
            // A null entity yields null instead of a row, so callers building lists must skip null
            // results.
            if (entity != null)
            {
                PartGraphicsEntity ge;
                ge = new PartGraphicsEntity(entity);
                // Order is set on the wrapper before SetFromEntity reads it, so the stored row
                // carries ord.
                ge.Order = ord;
                var r = new PartGraphics_Row(tbl.GetTable());
                r.SetFromEntity(partRow, ge);
                return r;
            }

            return null;
        }


        /// <summary>
        /// Convertir le row en object Graphiques 3D
        /// </summary>
        public static Jalvavel.Graphics.GraphicsItem GetCam3D(PartGraphics_Row row)
        {
            return row.ToCam3D();
        }

        public static PartGraphics_Table GetEmptyTable()
        {
            // Fetches no data, only the table's column layout. It also replaces dataAdapter, so
            // rows added to this empty table can later be inserted by Save.
            var table = ConnexionManager.PlmMain.GetEmptyDataTable("PART_GRAPHICS", ref dataAdapter);

            return new PartGraphics_Table(table);
        }

        /// <summary>
        /// Liste de tous les PartGraphics
        /// </summary>
        public static PartGraphics_Table GetAll()
        {
            return new PartGraphics_Table(ConnexionManager.PlmMain.GetSPAll("sp_PartGraphics_GetAll", ref dataAdapter));
        }

        /// <summary>
        /// Liste des PartGraphics pour une seule pièce
        /// </summary>
        public static PartGraphics_Table GetById(int pceId)
        {
            return new PartGraphics_Table(ConnexionManager.PlmMain.GetSPById("sp_PartGraphics_GetById", "PARAM_PCE_ID", pceId, ref dataAdapter, "PART_GRAPHICS"));
        }

        /// <summary>
        /// Liste des PartGraphics pour une seul assemblage
        /// </summary>
        public static PartGraphics_Table GetByAssId(int assId)
        {
            System.Data.Common.DbCommand com;
            string cmd = string.Empty;
            // A part listed on several BOM lines of the assembly is joined once per line, so its
            // graphics rows come back once per line. Results are sorted by BOM_CEDULE from highest
            // to lowest.
            cmd += "SELECT PART_GRAPHICS.* FROM PART_GRAPHICS"+ System.Environment.NewLine;
            cmd += "inner join PART on PART.PCE_ID=PART_GRAPHICS.PCE_ID" + System.Environment.NewLine;
            cmd += "inner join BOM on BOM.PCE_ID=PART.PCE_ID" + System.Environment.NewLine;
            cmd += "WHERE ASS_ID = @ASS_ID" + System.Environment.NewLine;
            cmd += "order by BOM.BOM_CEDULE DESC" + System.Environment.NewLine;
            SP_DataTable table = null;
            try
            {
                com = ConnexionManager.PlmMain.GetCommand(cmd);
                ConnexionManager.PlmMain.AddParameter(com, "@ASS_ID", DbType.Int32, assId);
                // The query result becomes the table, and its adapter replaces the shared one used
                // by the next Save.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, out table);
                return new PartGraphics_Table(table);
            }
            catch 
            {
                throw;
            }
        }
        /// <summary>
        /// Liste des PartGraphics pour une seul dessins
        /// </summary>
        public static PartGraphics_Table GetByDwgId(int dwgId)
        {
            System.Data.Common.DbCommand com;
            string cmd = string.Empty;
            cmd += "SELECT PART_GRAPHICS.* FROM PART_GRAPHICS" + System.Environment.NewLine;
            cmd += "inner join PART on PART.PCE_ID=PART_GRAPHICS.PCE_ID" + System.Environment.NewLine;
            // As with assemblies, a part linked to the drawing through several PART_DWG rows
            // returns its graphics once per link.
            cmd += "inner join PART_DWG on PART_DWG.PCE_ID=PART.PCE_ID" + System.Environment.NewLine;
            cmd += "WHERE DWG_ID = @DWG_ID" + System.Environment.NewLine;
            SP_DataTable table = null;
            try
            {
                com = ConnexionManager.PlmMain.GetCommand(cmd);
                ConnexionManager.PlmMain.AddParameter(com, "@DWG_ID", DbType.Int32, dwgId);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, out table);
                return new PartGraphics_Table(table);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Liste des PartGraphics pour une seule commande
        /// </summary>
        public static PartGraphics_Table GetByComId(int comId)
        {
            System.Data.Common.DbCommand com;
            string cmd = string.Empty;
            cmd += "SELECT PART_GRAPHICS.* FROM PART_GRAPHICS" + System.Environment.NewLine;
            cmd += "inner join PART on PART.PCE_ID=PART_GRAPHICS.PCE_ID" + System.Environment.NewLine;
            cmd += "WHERE COM_ID = @COM_ID" + System.Environment.NewLine;
            SP_DataTable table = null;
            try
            {
                com = ConnexionManager.PlmMain.GetCommand(cmd);
                // Raised to 120 seconds for this query only; the other loaders keep the command's
                // default timeout.
                com.CommandTimeout = 120;
                ConnexionManager.PlmMain.AddParameter(com, "@COM_ID", DbType.Int32, comId);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, out table);
                return new PartGraphics_Table(table);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Liste des PartGraphics provenant d'une liste de SQL records.
        /// </summary>
        public static PartGraphics_Table GetFromParts(List<SqlDataRecord> partList)
        {
            System.Data.Common.DbCommand com;
            string cmd = string.Empty;
            cmd += "SELECT P.* FROM PART_GRAPHICS p " + System.Environment.NewLine;
            // The table-valued parameter must supply a PCE_ID column. An empty partList joins
            // nothing and gives an empty table.
            cmd += "inner join @partList list on p.PCE_ID = list.PCE_ID" + System.Environment.NewLine;
            SP_DataTable table = null;
            try
            {
                com = ConnexionManager.PlmMain.GetCommand(cmd);
                // The records are sent as the server type tvpPartIDlist, so their columns must
                // match that type's definition.
                ConnexionManager.PlmMain.AddTableParameter(com, "@partList", partList, "tvpPartIDlist");
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, out table);
                return new PartGraphics_Table(table);
            }
            catch
            {
                throw;
            }
        }
    }
}
