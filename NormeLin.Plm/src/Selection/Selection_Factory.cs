/*
 * Loads and saves selection tables through ConnexionManager, keeping one static data adapter
 * shared by every method. GetById and GetAll pass that adapter by ref, and
 * GetLastSelectionSavedOnThisPc assigns it, so Save writes back with whatever adapter the most
 * recent of these calls left in the field; a save should follow the load of that same table.
 */
using System.Data.Common;
using System;
using System.Data;

namespace NormeLin.Plm.Selection
{
	public static class Selection_Factory
	{
		private static DbDataAdapter _dataAdapter;

		public static Selection_Table GetById(int iIdSelection)
		{
			return new Selection_Table(ConnexionManager.PlmMain.GetSPById("PLM_Selection_GetByid", "@iIdSelection", iIdSelection, ref _dataAdapter, ""));
		}

		public static Selection_Table GetAll()
		{
			return new Selection_Table(ConnexionManager.PlmMain.GetSPAll("PLM_Selection_GetAll", ref _dataAdapter));
		}

		public static void Save(Selection_Table tblSelection)
		{
			ConnexionManager.PlmMain.SaveTable(_dataAdapter, tblSelection);
		}

		public static int GetLastSelectionSavedOnThisPc()
		{
			try
			{
				// TOP 1 with a descending SLC_DATE_SAVE order picks this computer's most recently
				// saved selection.
				string sQuery = "Select TOP 1 SLC_ID from PLM_Selections where SLC_COMPUTER = @sComputer ORDER BY SLC_DATE_SAVE DESC ";
				DbCommand dbCommand = ConnexionManager.Default.GetCommand(sQuery);
				DbParameter dbParameter = dbCommand.CreateParameter();
				dbParameter.ParameterName = "@sComputer";
				dbParameter.DbType = DbType.String;
				dbParameter.Value = Environment.MachineName;
				dbCommand.Parameters.Add(dbParameter);

                SP_DataTable dt = null;

                _dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(dbCommand, ref dt);

				if (dt.Rows.Count > 0)
				{
					return ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dt.Rows[0]["SLC_ID"], 0);
				}
			}
			catch
			{
				// Any failure, such as a query error, yields -1, the same result as finding no
				// rows.
				return -1;
			}
			return -1;
		}
	}
}
