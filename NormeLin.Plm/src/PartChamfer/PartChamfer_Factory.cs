using NormeLin.Plm.Part;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NormeLin.Plm.PartChamfer
{
    public static class PartChamfer_Factory
    {
        /// <summary>
        /// One adapter shared by every call: each Get method replaces it, so Save writes through
        /// whichever query ran last, even if that was for another table instance.
        /// </summary>
        private static System.Data.Common.DbDataAdapter daP;

        /// <summary>
        /// Save the current table
        /// </summary>
        public static void Save(PartChamfer_Table chfTable)
        {
            // Relies on daP having been set by one of the Get methods first; Save before any load
            // passes a null adapter.
            ConnexionManager.PlmMain.SaveTable(daP, chfTable);
        }
        /// <summary>
        /// retrieve the number of the line in SQL table
        /// </summary>
        public static int NbRows()
        {
            return ConnexionManager.PlmMain.GetRowCount("PART_CHAMFER");
        }
        #region ---- GetTable values

        /// <summary>
        /// Delete the chamfers of a part
        /// </summary>
        /// <param name="pceId">Id of the part</param>
        public static void DeleteById(int pceId)
        {
            // The column name carries a trailing space as passed; all chamfers of the part are
            // removed, not a single one.
            ConnexionManager.PlmMain.DeleteById("PART_CHAMFER", "PCE_ID ", pceId);
        }

        #endregion
        #region ---- GetData Row from Genral objects

        /// <summary>
        /// Creates a row bound to tbl's table schema and fills it from the service object; the row
        /// is not added to the table here.
        /// </summary>
        public static PartChamfer_Row GetDataRow(NormeLin.SOLVEVAN_Table tbl, Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartChamfer partChamfer)
        {
            PartChamfer_Row newdr = new PartChamfer_Row(tbl.GetTable());
            newdr.SetFromCAM3D(partRow, partChamfer);
            return newdr;
        }
        public static ValvoNia.Cad.Cam3D.Toolings.PartChamfer GetCam3D(PartChamfer_Row row)
        {
            // The cast holds because ToCam3D always returns a PartChamfer.
            return (ValvoNia.Cad.Cam3D.Toolings.PartChamfer)row.ToCam3D();
        }

        #endregion

        /// <summary>
        /// Used to create an empty table
        /// </summary>       
        public static PartChamfer_Table GetEmptyTable()
        {
            const string tableName = "PART_CHAMFER";
            return new PartChamfer_Table(ConnexionManager.PlmMain.GetEmptyDataTable(tableName, ref daP));
        }



        #region --- Internal Casting functions
        /// <summary>
        /// Retrieve All PART_CHAMFER table
        /// </summary>
        public static PartChamfer_Table GetAll()
        {
            const string tableName = "PART_CHAMFER";
            return new PartChamfer_Table(ConnexionManager.PlmMain.GetSPAll(tableName, ref daP));
        }
        /// <summary>
        /// Retrieve the PART_CHAMFER rows of a part
        /// </summary>
        public static PartChamfer_Table GetById(int pceId)
        {
            const string primaryKey = "PCE_ID";
            const string tableName = "PART_CHAMFER";
            return new PartChamfer_Table(ConnexionManager.PlmMain.GetSPById(tableName, primaryKey, pceId, ref daP));
        }

        /// <summary>
        /// Retrieve all chamfers from parts referenced into partList
        /// </summary>
        public static PartChamfer_Table GetFromParts(
                                    List<Microsoft.SqlServer.Server.SqlDataRecord> partList)//-$-Liste des parts que l'on doit récupérer
        {
            // The part list is sent as a table-valued parameter of SQL type TVP_PIECE_LIST, whose
            // column id is joined to PCE_ID.
            const string listParametre = "@Liste"; //-$-Parametre de la liste
            const string typeLSPListeParam = "TVP_PIECE_LIST"; //-$-type du tableau passé en SQL

            System.Data.Common.DbCommand cmd;
            var txtCmd = string.Empty;

            txtCmd += " select" + Environment.NewLine;
            txtCmd += "   *" + Environment.NewLine;
            txtCmd += " from" + Environment.NewLine;
            txtCmd += "   PART_CHAMFER chf" + Environment.NewLine;
            // An inner join returns only chamfers of listed parts; an empty list gives an empty
            // table.
            txtCmd += "     inner join @Liste as pce" + Environment.NewLine;
            txtCmd += "       on pce.id = chf.PCE_ID" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(txtCmd);

            ConnexionManager.PlmMain.AddTableParameter(cmd, listParametre, partList, typeLSPListeParam);

            SP_DataTable dt = null;
            // Also replaces the shared adapter, so a later Save uses this joined query.
            daP = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return new PartChamfer_Table(dt);
        }
        #endregion --- Internal Casting functions

    } // End PartChamfer_Factory 
}
