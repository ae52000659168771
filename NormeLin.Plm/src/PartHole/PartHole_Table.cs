/*
 * Maps the PART_HOLE table, keyed on PCE_COUR_ID and PCR_RANG, and gives static methods to load,
 * count, delete and save its rows through ConnexionManager.PlmMain. Each load method wraps the
 * returned SP_DataTable in a PartHole_Table and stores the data adapter it produced in one static
 * field. Save reuses that field, so a table has to be loaded before it is saved, and the most
 * recent load decides which adapter writes the changes. Rows are also converted to and from CAM3D
 * PartHole objects.
 */
using Data = NormeLin;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using Core = ValvoNia;

namespace NormeLin.Plm.PartHole
{
    /// <summary>
    /// table PART_HOLE
    /// </summary>
	public class PartHole_Table : Table<PartHole_Row>
	{
		public const string Name = "PART_HOLE";

		
		#region Init
		public PartHole_Table (SP_DataTable dt):base(dt)
		{
		}

		public PartHole_Table (  ): base () { }

		protected override void SetDescription ()
		{
			nomTable = "PART_HOLE";
			// The key has two columns, so one part (PCE_COUR_ID) can hold several holes, one for
			// each PCR_RANG value.
			CreateKey ( "PCE_COUR_ID", "PCR_RANG");
			CreateColumn ( "PCE_COUR_ID", "PCR_ORIENT", "PCR_OFFSET", "PCR_MATR", "PCR_TYPE", "PCR_SENS", "PCR_DIAM", "PCR_NBPERCAT", "PCR_PEFAO", "PCR_PECA", "PCR_PEFP" , "PCR_PVP", "PCR_GROUP_ID", "PCR_HOLE_COUNT", "PCR_TOLERANCE", "PCR_POSI_X", "PCR_POSI_Y", "PCR_DEPTH", "PCR_POSI_Z", "PCR_NANTENNE", "PCR_DESC", "PCR_PARAM1", "PCR_PARAM2", "PCR_PARAM3" , "ID_C", "UTI_C", "DHC_C", "ID_M", "UTI_M", "DHC_M", "ID_S", "ID_D", "COMMENT");
			CreateStandardColumn ( "ID_S", "DHD_D", "DHD_C", "DHD_M");
		}
		#endregion			
		
		protected override void GoFactorySave ()
		{
			// The table saves through the factory, so it uses whatever adapter the factory loaded
			// last.
			PartHole_Factory.Save ( this);
		}
	}
	
	
	
	public static class PartHole_Factory  
	{
		/// <summary>
		/// One adapter is shared by every PartHole_Table, and each load replaces it; loading table
		/// B after table A makes saving A go through B's adapter.
		/// </summary>
		static System.Data.Common.DbDataAdapter dbDataAdapter;

		public static void Save ( PartHole_Table holTable)
		{
			// If no load has run yet, the field is still null when it reaches SaveTable.
			ConnexionManager.PlmMain.SaveTable(dbDataAdapter, holTable);
		}

		public static int NbRows()
		{
			return ConnexionManager.PlmMain.GetRowCount("PART_HOLE");
		}

		public static void DeleteById(int pceId)
		{
			// The value is sent as the @PCR_PEFP parameter, not as PCE_COUR_ID, despite the name
			// pceId.
			ConnexionManager.PlmMain.DeleteById("SP_DeletePartHole", "@PCR_PEFP", pceId);
		}

        /// <summary>
        /// Initialize un row de la table avec les informations du perçage
        /// </summary>
        /// <param name="tbl"></param>
        /// <param name="partRow"></param>
        /// <param name="partHole"></param>
        /// <returns>PartHole_Row</returns>
		public static PartHole_Row GetDataRow (  SOLVEVAN_Table tbl, Data.Plm.Part.Part_Base_Row partRow, Core.Cad.Cam3D.Toolings.PartHole partHole )
		{
			// The new row is built on the schema of tbl.GetTable() and filled from the part row
			// and the CAM3D hole.
			PartHole_Row plmHole = new PartHole_Row ( tbl.GetTable());

			plmHole.SetFromCAM3D ( partRow, partHole);
			return plmHole;
        }

        /// <summary>
        /// Initialize un row de la CAM3D avec les informations du perçage
        /// </summary>
        /// <param name="row"></param>
        /// <returns>Core.Cad.Cam3D.Toolings.PartHole</returns>
		public static Core.Cad.Cam3D.Toolings.PartHole GetCam3D ( PartHole_Row row)
		{
			// The cast throws InvalidCastException if ToCam3D returns an object of another type.
			return (Core.Cad.Cam3D.Toolings.PartHole) row.ToCam3D ();
		}


		public static PartHole_Table GetEmptyTable()
		{
			// The table has no rows but has the schema, and the stored adapter lets rows added to
			// it be inserted later.
			return new PartHole_Table(ConnexionManager.PlmMain.GetEmptyDataTable("SP_GetPartHole_SchemaSet", out dbDataAdapter));
		}

		public static PartHole_Table GetAll( )
		{
            return new PartHole_Table(ConnexionManager.PlmMain.GetSPAll("SP_GetPartHole_SchemaSet", out dbDataAdapter));
		}

		public static PartHole_Table GetById (  int pceId )
		{
            return new PartHole_Table(ConnexionManager.PlmMain.GetSPById("SP_GetPartHoleById", "@PCE_COUR_ID", pceId, out dbDataAdapter, ""));
 		}

        /// <summary>
        /// Retourner une table avec les percages des parts existent dans la liste
        /// </summary>
        /// <param name="partList"></param>
        /// <returns></returns>
        public static PartHole_Table GetFromParts(List<Microsoft.SqlServer.Server.SqlDataRecord> partList)
        {
            PartHole_Table tbl = null;
            try
            {
                string sqlQuery = string.Empty;
  
                // PART_HOLE rows are reached by joining INTG to PART_SUIVI on project, cluster and
                // part, then on PART_SUIVI.PART_REF_ID = PCR_PEFP.
                sqlQuery += "SELECT PART_HOLE.* " + "\r\n";
                sqlQuery += "FROM INTG_PART_PART_CLUST INTG,PART_SUIVI,PART_HOLE " + "\r\n";
                sqlQuery += "WHERE INTG.PROJET_ID in (SELECT cast([column1] as int) from  @PROJET_ID) " + "\r\n";
                sqlQuery += "AND INTG.PART_CLUST_ID in (SELECT cast([column1] as int) from  @PART_CLUST_ID )" + "\r\n";
                sqlQuery += "AND INTG.PART_ID in (SELECT cast([column1] as int) from  @PART_ID )" + "\r\n";
                sqlQuery += "AND INTG.PROJET_ID=PART_SUIVI.PROJET_ID" + "\r\n";
                sqlQuery += "AND INTG.PART_CLUST_ID=PART_SUIVI.PART_CLUST_ID" + "\r\n";
                sqlQuery += "AND INTG.PART_ID=PART_SUIVI.PART_ID" + "\r\n";
                sqlQuery += "AND PART_SUIVI.PART_REF_ID=PART_HOLE.PCR_PEFP" + "\r\n";

                System.Data.Common.DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(sqlQuery);
                // The same list fills all three table parameters, and each IN filter reads column1
                // separately; with values 5 and 7, project 5 with part 7 also matches.
                ConnexionManager.PlmMain.AddTableParameter(dbCommand, "@PROJET_ID", partList, "iListOrderRecord");
                ConnexionManager.PlmMain.AddTableParameter(dbCommand, "@PART_CLUST_ID", partList, "iListOrderRecord");
                ConnexionManager.PlmMain.AddTableParameter(dbCommand, "@PART_ID", partList, "iListOrderRecord");

                // If no adapter comes back, the method returns null and the shared adapter field
                // is left null too.
                if ((dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, out SP_DataTable tab, false)) != null)
                {
                    tbl = new PartHole_Table(tab);
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown with its original stack trace.
                throw;
            }
            return tbl;
        }
    }
}
