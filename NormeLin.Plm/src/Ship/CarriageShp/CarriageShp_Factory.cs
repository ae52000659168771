/*
 * Loads, saves and deletes rows of the CAR_SHP table, which pairs CAR_ID with SHP_ID, through the
 * main connection or a supplied one. Each query method builds a parameterised SELECT, fills a
 * CarriageShp_Table and stores the adapter that produced it in the shared static field. Save
 * writes back through whichever adapter was stored last, so a table should be saved before another
 * query replaces that adapter. Query failures are caught and reported as a null result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ship.Shipment;

namespace NormeLin.Plm.Ship.CarriageShp;

public static class CarriageShp_Factory
{
	/// <summary>
	/// Shared by the fill methods and by Save: each fill replaces it, so it holds the adapter of
	/// the most recent query.
	/// </summary>
	private static DbDataAdapter dataAdapter;

	public static CarriageShp_Table GetAll()
	{
		// Passes the shared adapter by reference so the stored procedure call can replace it.
		return new CarriageShp_Table(ConnexionManager.PlmMain.GetSPAll("SPPCTY0001", ref dataAdapter));
	}

	public static CarriageShp_Table GetByCpyId(int cpyId)
	{
		DbCommand cmd = null;
		CarriageShp_Table DataSet;
		try
		{
			SP_DataTable dt = null;
			string SQL = "Select CAR_SHP.* " + Environment.NewLine;
			// Joins to the shipment table because the company id is read from SHP, not from
			// CAR_SHP.
			SQL = SQL + $"from {SP_TableList.Table[typeof(CarriageShp_Table)].SQLName} inner join {SP_TableList.Table[typeof(Shipment_Table)].SQLName} on CAR_SHP.SHP_ID=SHP.SHP_ID " + Environment.NewLine;
			SQL = SQL + "where SHP.COM_ID = @COM_ID" + Environment.NewLine;
			cmd = ConnexionManager.PlmMain.GetCommand(SQL);
			ConnexionManager.PlmMain.AddParameter(cmd, "@COM_ID", DbType.Int32, cpyId);
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
			DataSet = new CarriageShp_Table(dt);
		}
		catch
		{
			// Any failure while building or running the query yields null instead of an exception,
			// so callers must check the result.
			DataSet = null;
		}
		return DataSet;
	}

	public static CarriageShp_Table GetByCarId(int carId, ConnectionMsSql cnxObject = null)
	{
		DbCommand cmd;
		CarriageShp_Table DataSet;
		// Without a supplied connection the main one is used.
		if (cnxObject is null)
			cnxObject = ConnexionManager.PlmMain;
		SP_DataTable dt = null;
		try
		{
			string SQL = "Select CAR_SHP.* " + Environment.NewLine;
			SQL = SQL + $"from {SP_TableList.Table[typeof(CarriageShp_Table)].SQLName}" + Environment.NewLine;
			SQL = SQL + "where CAR_ID = @CAR_ID" + Environment.NewLine;
			cmd = cnxObject.GetCommand(SQL);
			cnxObject.AddParameter(cmd, "@CAR_ID", DbType.Int32, carId);
			// The shared adapter now belongs to this query, so a later Save goes through it.
			dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
			DataSet = new CarriageShp_Table(dt);
		}
		catch
		{
			DataSet = null;
		}
		return DataSet;
	}

	/// <summary>
	/// Same filter as GetByCpyId, but with SHP named directly and COM_ID unqualified, which relies
	/// on only one of the joined tables having a COM_ID column.
	/// </summary>
	public static CarriageShp_Table GetByComId(int comId)
	{
		DbCommand cmd = null;
		CarriageShp_Table DataSet;
		try
		{
			SP_DataTable dt = null;
			string SQL = "Select CAR_SHP.* " + Environment.NewLine;
			SQL = SQL + $"from {SP_TableList.Table[typeof(CarriageShp_Table)].SQLName}" + Environment.NewLine;
			SQL = SQL + "inner join SHP ON CAR_SHP.SHP_ID = SHP.SHP_ID" + Environment.NewLine;
			SQL = SQL + "where [COM_ID] = @COM_ID" + Environment.NewLine;
			cmd = ConnexionManager.PlmMain.GetCommand(SQL);
			ConnexionManager.PlmMain.AddParameter(cmd, "@COM_ID", DbType.Int32, comId);
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
			DataSet = new CarriageShp_Table(dt);
		}
		catch
		{
			DataSet = null;
		}
		return DataSet;
	}

	public static CarriageShp_Table GetByCliId(int cliId)
	{
		DbCommand cmd = null;
		CarriageShp_Table DataSet;
		try
		{
			SP_DataTable dt = null;
			string SQL = "Select CAR_SHP.* " + Environment.NewLine;
			SQL = SQL + $"from {SP_TableList.Table[typeof(CarriageShp_Table)].SQLName}" + Environment.NewLine;
			SQL = SQL + "INNER JOIN SHP ON CAR_SHP.SHP_ID = SHP.SHP_ID" + Environment.NewLine;
			SQL = SQL + "WHERE SHP.CLI_ID = @CLI_ID" + Environment.NewLine;
			// ORDER BY may use a column that is not selected; the result still holds only CAR_SHP
			// columns.
			SQL = SQL + "ORDER BY CLI_NAME_1" + Environment.NewLine;
			cmd = ConnexionManager.PlmMain.GetCommand(SQL);
			ConnexionManager.PlmMain.AddParameter(cmd, "@CLI_ID", DbType.Int32, cliId);
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
			DataSet = new CarriageShp_Table(dt);
		}
		catch
		{
			DataSet = null;
		}
		return DataSet;
	}

	public static CarriageShp_Table GetBySupId(int supId)
	{
		DbCommand cmd = null;
		CarriageShp_Table DataSet;
		try
		{
			SP_DataTable dt = null;
			string SQL = "Select CAR_SHP.* " + Environment.NewLine;
			SQL = SQL + $"from {SP_TableList.Table[typeof(CarriageShp_Table)].SQLName}" + Environment.NewLine;
			SQL = SQL + "inner join SHP ON CAR_SHP.SHP_ID = SHP.SHP_ID" + Environment.NewLine;
			SQL = SQL + "where SUP_ID = @SUP_ID" + Environment.NewLine;
			cmd = ConnexionManager.PlmMain.GetCommand(SQL);
			ConnexionManager.PlmMain.AddParameter(cmd, "@SUP_ID", DbType.Int32, supId);
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
			DataSet = new CarriageShp_Table(dt);
		}
		catch
		{
			DataSet = null;
		}
		return DataSet;
	}

	/// <summary>
	/// Keeps only links whose shipment has the given MEF_ID, SHP_PRT equal to Package.None and a
	/// non-empty release date, and whose carriage is not yet referenced by any SHM row.
	/// </summary>
	public static CarriageShp_Table GetByMefId(int mefId)
	{
		DbCommand cmd = null;
		CarriageShp_Table DataSet;
		try
		{
			SP_DataTable dt = null;
			string SQL = "Select CAR_SHP.* " + Environment.NewLine;
			SQL = SQL + $"from {SP_TableList.Table[typeof(CarriageShp_Table)].SQLName}" + Environment.NewLine;
			SQL = SQL + "inner join SHP ON CAR_SHP.SHP_ID = SHP.SHP_ID" + Environment.NewLine;
			SQL = SQL + "WHERE MEF_ID = @MEF_ID" + Environment.NewLine;
			SQL = SQL + "AND SHP_PRT ='" + Package.None + "'";
			SQL = SQL + "AND SHP_RLS_DAT IS NOT NULL AND SHP_RLS_DAT <> ''" + Environment.NewLine;
			// The IS NOT NULL in the subquery matters: one NULL inside NOT IN would make every
			// comparison unknown and return no rows.
			SQL = SQL + "AND CAR_ID NOT IN (SELECT SHM_CAR_ID FROM SHM WHERE SHM_CAR_ID IS NOT null) " + Environment.NewLine;
			// DESC applies only to SHP_NAM; SHP_TYP sorts ascending.
			SQL = SQL + "ORDER BY SHP_TYP,SHP_NAM DESC" + Environment.NewLine;
			cmd = ConnexionManager.PlmMain.GetCommand(SQL);
			ConnexionManager.PlmMain.AddParameter(cmd, "@MEF_ID", DbType.Int32, mefId);
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
			DataSet = new CarriageShp_Table(dt);
		}
		catch
		{
			DataSet = null;
		}
		return DataSet;
	}

	public static void SetAll(SOLVEVAN_Table tbl)
	{
		// Fills a table of another type from SPPCTY0003, and also replaces the shared adapter used
		// by Save.
		tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("SPPCTY0003", ref dataAdapter));
	}

	/// <summary>
	/// Sends all carriage ids as one list parameter to SPPCTY0006 and collects the SHP_ID column of
	/// each returned row.
	/// </summary>
	public static List<int> GetShpIdsByCarIds(List<int> carIds)
	{
		List<int> bradavanRes = new List<int>();
		DbCommand cmd;
		string SQL = "";
		SQL = SQL + "EXEC SPPCTY0006 @SHP_IDs" + Environment.NewLine;
		cmd = ConnexionManager.PlmMain.GetCommand(SQL);
		ConnexionManager.PlmMain.AddIntListParameter(cmd, "@SHP_IDs", carIds.ToArray());
		using DbDataReader dr = ConnexionManager.PlmMain.GetReader(cmd);
		try
		{
			// A read error is swallowed, so the ids read before it are still returned.
			while (dr.Read())
				bradavanRes.Add(dr["SHP_ID"].ToInt32());
		}
		catch
		{
		}
		finally
		{
			dr.Close();
		}
		return bradavanRes;
	}

	public static void DeleteAll()
	{
		// Deletes every CAR_SHP row directly in the database, regardless of any loaded table.
		ConnexionManager.PlmMain.DeleteAll("CAR_SHP");
	}

	public static int NbEnregistrement()
	{
		return ConnexionManager.PlmMain.GetRowCount("CAR_SHP");
	}

	public static void Save(CarriageShp_Table tblPackage)
	{
		// Writes tblPackage back through the adapter left by the most recent query, so the table
		// should come from that query.
		ConnexionManager.PlmMain.SaveTable(dataAdapter, tblPackage);
	}

	/// <summary>
	/// Only builds the command; the caller executes it. For carIds 3 and 7 the filter becomes WHERE
	/// CAR_ID in (3,7); an empty list returns null because IN () is not valid SQL, so callers must
	/// check for null.
	/// </summary>
	public static DbCommand GetCommandDeleteByCarIds(List<int> carIds, ConnectionMsSql cnxObject = null)
	{
		if (cnxObject is null)
			cnxObject = ConnexionManager.PlmMain;
		if (carIds.Count > 0)
		{
			string SQL = "";
			SQL = SQL + "DELETE FROM [CAR_SHP] " + Environment.NewLine;
			SQL = SQL + "" + Environment.NewLine;
			SQL = SQL + $"WHERE CAR_ID in ({string.Join(",", carIds.ToArray())})" + Environment.NewLine;
			return cnxObject.GetCommand(SQL);
		}
		return null;
	}
}
