/*
 * Loads and saves rows of MATIERES_COD_MATIERES, each pairing a material code id with a material
 * id, and wraps every result in a Material_Cod_Mat_Table. Each query method builds or names a
 * command, runs it on a connection and stores the returned data adapter in the shared static
 * field. Save then writes through the adapter of whichever query ran last. The hand-written
 * lookups return null when the query throws, and GetByCodId and GetByMaterialIds also log the
 * exception.
 */
namespace NormeLin.Base.Material_Cod_Mat
{
	using ValvoNia.Base;
	using NormeLin.Base.Material_Cod;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.Linq;

	public static class Material_Cod_Mat_Factory
	{
		/// <summary>
		/// Adapter of the most recent query in this class: every read overwrites it and Save reads
		/// it, so any read in between changes what Save writes through.
		/// </summary>
		private static DbDataAdapter da;

		public static Material_Cod_Mat_Table GetAll()
		{
			return new Material_Cod_Mat_Table(ConnexionManager.PlmMain.GetSPAll("SP_MATIERES_COD_MATIERES_GET_ALL", ref da));
		}

		public static Material_Cod_Mat_Table GetById(int iIdMaterial_Cod_Mat)
		{
			return new Material_Cod_Mat_Table(ConnexionManager.PlmMain.GetSPById("SP_MATIERES_COD_MATIERES_GET_BY_ID", "MAT_COD_ID", iIdMaterial_Cod_Mat, ref da));
		}

		public static Material_Cod_Mat_Table GetByCodId(int matCodId)
		{
			try
			{
				var sql = "SELECT * FROM MATIERES_COD_MATIERES" + System.Environment.NewLine;
				DbCommand cmd;
				Material_Cod_Mat_Table retrievedTable;
				SP_DataTable dt = null;
				{
					// Keeps rows whose MAT_COD_ID equals the argument only if that code id appears
					// in MATERIAL_COD_CPY and the row's MAT_ID appears in MATERIAL_CPY; otherwise
					// the table comes back empty.
					sql += "WHERE MAT_COD_ID IN (SELECT MAT_COD_ID FROM MATERIAL_COD_CPY WHERE MATERIAL_COD_CPY.MAT_COD_ID = @MAT_COD_ID)" + System.Environment.NewLine;
					sql += "AND MAT_ID IN (SELECT MAT_ID FROM MATERIAL_CPY WHERE MAT_ID = MATIERES_COD_MATIERES.MAT_ID)" + System.Environment.NewLine;
					cmd = ConnexionManager.PlmMain.GetCommand(sql);
					ConnexionManager.PlmMain.AddParameter(cmd, "@MAT_COD_ID", DbType.Int32, matCodId);
					da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
					retrievedTable = new Material_Cod_Mat_Table(dt);

					return retrievedTable;
				}
			}

			catch (Exception ex)
			{
				Log.WriteLog(ex);
				return null;
			}
		}

		public static Material_Cod_Mat_Table GetByMatId(int matId)
		{
			try
			{
				var sql = "SELECT * FROM MATIERES_COD_MATIERES" + System.Environment.NewLine;
				DbCommand cmd;
				Material_Cod_Mat_Table retrievedTable;
				SP_DataTable dt = null;
				{
					sql += "WHERE MAT_ID = @MAT_ID" + System.Environment.NewLine;
					cmd = ConnexionManager.PlmMain.GetCommand(sql);
					ConnexionManager.PlmMain.AddParameter(cmd, "@MAT_ID", DbType.Int32, matId);
					da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
					retrievedTable = new Material_Cod_Mat_Table(dt);

					return retrievedTable;
				}
			}

			catch
			{
				return null;
			}
		}

		public static Material_Cod_Mat_Table GetByMatIdForCompany(int matId, int cpyId)
		{
			try
			{
				var sql = "SELECT * FROM MATIERES_COD_MATIERES" + System.Environment.NewLine;
				DbCommand cmd;
				Material_Cod_Mat_Table retrievedTable;
				SP_DataTable dt = null;
				{
					sql += "WHERE MAT_ID = @MAT_ID" + System.Environment.NewLine;
					// Both filters must match, so this returns a subset of what GetByMatId returns
					// for the same material.
					sql += "AND CPY_ID = @CPY_ID" + System.Environment.NewLine;
					cmd = ConnexionManager.PlmMain.GetCommand(sql);
					ConnexionManager.PlmMain.AddParameter(cmd, "@MAT_ID", DbType.Int32, matId);
					ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyId);
					da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
					retrievedTable = new Material_Cod_Mat_Table(dt);

					return retrievedTable;
				}
			}

			catch
			{
				return null;
			}
		}

		public static Material_Cod_Mat_Table GetAllWithMaterialCodNam()
		{
			try
			{
				// Reads MAT_COD_MAT rows of the current company together with the code's name and
				// its two ACHETABLE columns from MATIERES_COD; the inner join drops any link whose
				// code has no MATIERES_COD row.
				var sql = "SELECT MAT_COD_MAT.*, MATIERES_COD.MAT_COD_NAM, MATIERES_COD.ACHETABLE, MATIERES_COD.ACHETABLE_SEULEMENT_STANDARD FROM MAT_COD_MAT" + System.Environment.NewLine;
				sql += "JOIN MATIERES_COD ON MAT_COD_MAT.MAT_COD_ID = MATIERES_COD.MAT_COD_ID" + System.Environment.NewLine;
				DbCommand cmd;
				Material_Cod_Mat_Table retrievedTable;
				SP_DataTable dt = null;
				{
					sql += "WHERE CPY_ID = @CPY_ID" + System.Environment.NewLine;
					cmd = ConnexionManager.PlmMain.GetCommand(sql);
					ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, CurrentCompany.ID);
					da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
					retrievedTable = new Material_Cod_Mat_Table(dt);

					return retrievedTable;
				}
			}

			catch
			{
				return null;
			}
		}

		public static Material_Cod_Mat_Table? GetByMaterialIds(HashSet<int> materialIds, ConnectionFlavorBase? cnxObject = null)
		{
			cnxObject = cnxObject ?? ConnexionManager.Default;
			try
			{
				// A null or empty set skips the query and falls through to return null, leaving
				// the shared adapter unchanged.
				if (materialIds is { } && materialIds.Any())
				{
					// One id uses a plain equality parameter: {7} gives "SELECT * FROM
					// MATIERES_COD_MATIERES WHERE MAT_ID=@MAT_ID", while {3, 7} gives "... WHERE
					// MAT_ID IN @MAT_ID_LIST".
					int? singleMaterialId = materialIds is { } && materialIds.Count == 1 ? materialIds.First() : null;

					string sql = "SELECT * FROM MATIERES_COD_MATIERES WHERE MAT_ID";
					sql += singleMaterialId is { } ? "=@MAT_ID" : " IN @MAT_ID_LIST";
					var cmd = cnxObject.GetCommand(sql);
					if (singleMaterialId is { })
					{
						cnxObject.AddIntParameter(cmd, "MAT_ID", singleMaterialId.Value);
					}
					else
					{
						// Only MS SQL connections take an id list here; the exception thrown for
						// any other type is caught below and logged, and the method returns null.
						if (cnxObject is ConnectionMsSqlBase msSqlCnx)
						{
							msSqlCnx.AddIdListParameter(cmd, materialIds, "MAT_ID_LIST");
						}
						else
						{
							throw new ArgumentOutOfRangeException("Type de connexion à la base de données non reconnu!");
						}
					}

					SP_DataTable resultTable = null;
					da = cnxObject.GetSPTableEtDataAdapter(cmd, ref resultTable);
					return new Material_Cod_Mat_Table(resultTable);
				}
			}

			catch (Exception ex)
			{
				Log.WriteLog(ex);
			}

			return null;
		}

		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("Sp_MATIERES_COD_MATIERES_deleteAll");
		}

		/// <summary>
		/// Counts the rows of MATIERES_COD_MATIERES.
		/// </summary>
		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("MATIERES_COD_MATIERES");
		}

		/// <summary>
		/// Pass the table returned by this class's latest query, since the stored adapter belongs
		/// to that query.
		/// </summary>
		public static void Save(Material_Cod_Mat_Table tblMaterial_Cod_Mat)
		{
			ConnexionManager.PlmMain.SaveTable(da, tblMaterial_Cod_Mat);
		}

		public static void AddAllMaterialCodeForMaterial(ConnectionFlavorBase? cnxObject = null)
		{
			cnxObject = cnxObject ?? ConnexionManager.Default;
			string SQL = string.Empty;
			{
				// Runs a SQL script kept in the project resources as a non-query, on the given
				// connection or on the default one.
				SQL += Properties.Resources.SP_MAT_COD_MAT_ADD_ALL_COD_FOR_MAT + System.Environment.NewLine;
				cnxObject.ExecDbCommandNonQuery(SQL, true);
			}
		}
	}
}
