/*
 * Describes the PART_CONTOUR table and reads and saves its rows through ConnexionManager.PlmMain.
 * Each factory read stores its adapter in a static field. Save and the table's GoFactorySave write
 * through that field, so a save uses the adapter of the most recent read. Rows are converted to
 * and from CAM3D PartContour objects.
 */
using Microsoft.SqlServer.Server;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cn;
using NormeLin.Plm.Part;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace NormeLin.Plm.PartContour
{
	public class PartContour_Table : Table<PartContour_Row>
	{
		public const string Name = "PART_CONTOUR";
		public PartContour_Table(SP_DataTable dt) : base(dt) { }
		public PartContour_Table() : base() { }

		protected override void SetDescription()
		{
			// The key PKEY_3 is on the identity column PCE_ID. PTR_ID is an INT marked "LIEN", and
			// PAR_C is NVARCHAR(255).
			nomTable = "PART_CONTOUR";

			base.CreateKey(
				"PKEY_3",								"PCE_ID");

			base.CreateStandardColumn(
				"PCE_ID",								"IDENT",			"NOT_NULL",		"IDNT");

			base.CreateColumn(
				"PTR_ID",								"INT",				"LIEN",
				"PAR_C",								"NVARCHAR(255)");
		}

        /// <summary>
        /// Table saves go through the factory, so they depend on its last stored adapter.
        /// </summary>
        protected override void GoFactorySave()
		{
			PartContour_Factory.Save(this);
		}
	}

	public static class PartContour_Factory
	{
		static System.Data.Common.DbDataAdapter dataAdapter;


		public static void Save(PartContour_Table ctrTable)
		{
			ConnexionManager.PlmMain.SaveTable(dataAdapter, ctrTable);
		}

		public static int NbRows()
		{
			return ConnexionManager.PlmMain.GetRowCount(Sps.Data_Get_PartContour);
		}

		public static void DeleteById(int pceId)
		{
			ConnexionManager.PlmMain.DeleteById(Sps.Data_PartContour_DeleteById, PartContour_Table.Name, pceId);
		}

		/// <summary>
		/// retourne une ligne de la table existante pour les parametres entree
		/// </summary>
		public static PartContour_Row GetDataRow(SOLVEVAN_Table tbl, Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartContour partContour)
		{
			// The row is created against tbl's DataTable so it carries that table's columns, then
			// it is filled from the part and the contour.
			PartContour_Row dr = new PartContour_Row((DataTable)tbl.GetTable());

			dr.SetFromCAM3D(partRow, partContour);

			return dr;
		}

		public static ValvoNia.Cad.Cam3D.Toolings.PartContour GetCam3D(PartContour_Row row)
		{
			// The cast throws InvalidCastException if ToCam3D returns any other type.
			return (ValvoNia.Cad.Cam3D.Toolings.PartContour)row.ToCam3D();
		}

		public static PartContour_Table GetEmptyTable()
		{
			// Gives a row-less PART_CONTOUR table and sets the adapter that a later Save will use
			// for rows added to it.
			return new PartContour_Table(ConnexionManager.PlmMain.GetEmptyDataTable(PartContour_Table.Name, out dataAdapter));
		}

		public static PartContour_Table GetAll()
		{
			return new PartContour_Table(ConnexionManager.PlmMain.GetSPAll(Sps.Data__PartContour_GetAll, out dataAdapter));
		}

		public static PartContour_Table GetById(int pceId)
		{
			return new PartContour_Table(ConnexionManager.PlmMain.GetSPById(Sps.Data_PartContour_Get_ById, "dbo.TM__SP_PartContour_GetById", pceId, out dataAdapter));
		}

		/// <summary>
		/// La liste des contour des pieces sont stockees dans une db
		/// Lorsque l'on souhaite retrouver les contours, on passe une liste de recorder comprenant les IDs des elements a recherches
		/// </summary>
		public static PartContour_Table GetFromParts(List<SqlDataRecord> partList)
		{
			System.Data.Common.DbCommand cmd;
			PartContour_Table tbl;
			SP_DataTable ds = null;

			try
			{
				string sqlcmd = String.Empty;
				sqlcmd += Sps.Data_GetPartContour_ByPartList + Environment.NewLine;

				cmd = ConnexionManager.PlmMain.GetCommand(sqlcmd);
				// The list is sent as the table-valued parameter @PartIds of SQL type dbo.PartId,
				// with each SqlDataRecord carrying one part id.
				ConnexionManager.PlmMain.AddTableParameter(cmd, "@PartIds", partList, "dbo.PartId");

				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out ds);
				tbl = new PartContour_Table(ds);
			}
			catch (Exception ex)
			{
				// Unlike the FPI reads, which return null, failures here are rethrown unchanged.
				throw;
			}

			return tbl;
		}
	}

}
