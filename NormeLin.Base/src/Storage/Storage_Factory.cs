using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin.Base.Filter;
using System.Data.Common;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Storage
{
	/// <summary>
	/// Static factory for STORAGE rows. Every read stores its data adapter in a shared field, so
	/// Save always uses the adapter from the most recent read.
	/// </summary>
	public static class Storage_Factory
	{
		/// <summary>
		/// This is the adapter from the last read. Save passes it to SaveTable, so a read of
		/// another shape between load and save changes which adapter is used.
		/// </summary>
		private static DbDataAdapter da;

		/// <summary>
		/// Returns SQL text only. The company id is formatted straight into the WHERE clause. The
		/// join is on STR_ID, so there is one row per usergroup link of each storage of that company.
		/// </summary>
		public static string RequestStorageForCompany(int idCompany)
		{
			return "SELECT   STORAGE_USERGROUP.STR_ID " + Environment.NewLine + ", STORAGE.STR_NAM " + Environment.NewLine + ", STORAGE.CPY_ID " + Environment.NewLine + ", STORAGE.STR_MAX_LEN " + Environment.NewLine + " FROM STORAGE_USERGROUP  INNER JOIN STORAGE STORAGE ON  STORAGE.STR_ID =  STORAGE_USERGROUP.STR_ID " + Environment.NewLine + " WHERE STORAGE.CPY_ID=" + idCompany.ToString();
		}

		/// <summary>
		/// Returns null rather than throwing when the procedure call fails for any reason.
		/// </summary>
		public static Storage_Table GetAll()
		{
			Storage_Table result;
			try
			{
				string sql = "[SP_GET_DEPOT_ALL]";
				result = new Storage_Table(ConnexionManager.PlmMain.GetSPAll(sql, ref da));
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Unlike GetAll, a failure here propagates to the caller.
		/// </summary>
		public static Storage_Table GetById(int idStorage)
		{
			return new Storage_Table(ConnexionManager.PlmMain.GetSPById("[SP_GET_DEPOT_BY_ID]", "@STR_ID", idStorage, ref da));
		}

		/// <summary>
		/// Returns null for a null or empty id set. It throws when the connection is not an MS SQL
		/// one, because only that flavour offers the multi-id call.
		/// </summary>
		public static Storage_Table GetByIds(HashSet<int> strIds, ConnectionFlavorBase cnxObject = null)
		{
			ConnectionFlavorBase connectionFlavorBase = (cnxObject == null) ? ConnexionManager.Default : cnxObject;
			if (strIds != null)
			{
				if (strIds.Any<int>())
				{
					ConnectionMsSqlBase connectionMsSqlBase = connectionFlavorBase as ConnectionMsSqlBase;
					if (connectionMsSqlBase == null)
					{
						throw new ArgumentOutOfRangeException("ConnectionFlavor NOT imlemented");
					}
					string spName = "[SP_GET_DEPOT_BY_ID]";
					string outputParam = "@STR_ID";
					return new Storage_Table(connectionMsSqlBase.GetSPByIds(spName, outputParam, strIds, ref da, ""));
				}
			}
			return null;
		}

		/// <summary>
		/// Builds a table with the schema of the by-id procedure and no rows, and keeps its adapter
		/// so new rows can be saved.
		/// </summary>
		public static Storage_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
		{
			ConnectionFlavorBase connectionFlavorBase = (cnxObject == null) ? ConnexionManager.Default : cnxObject;
			return new Storage_Table(connectionFlavorBase.GetEmptyDataTable("[SP_GET_DEPOT_BY_ID]", ref da));
		}

		public static Storage_Table GetForCompany(int idCompany)
		{
			return new Storage_Table(ConnexionManager.PlmMain.GetSPById("[SP_STR_GET_BY_CPYID]", "@CPY_ID", idCompany, ref da));
		}

		/// <summary>
		/// This is the same procedure as GetAll, but it builds the command and adapter in two
		/// steps. On any failure it returns null.
		/// </summary>
		public static Storage_Table GetAllSorted()
		{
			Storage_Table result;
			try
			{
				string sql = "[SP_GET_DEPOT_ALL]";
				DbCommand command = ConnexionManager.PlmMain.GetCommand(sql);
				SP_DataTable table = null;
				da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);
				result = new Storage_Table(table);
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Falls back to PlmMain, not Default as the id-set methods do. It returns null on failure.
		/// </summary>
		public static Storage_Table GetByCompanyId(int cpyId, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			SP_DataTable table = null;
			try
			{
				string spName = "[SP_STR_GET_BY_CPYID]";
				DbCommand command = cnxObject.GetCommand(spName);
				cnxObject.AddIntParameter(command, "@CPY_ID", cpyId);
				da = cnxObject.GetSPTableEtDataAdapter(command, ref table);
			}
			catch
			{
				return null;
			}
			Storage_Table tbl = new Storage_Table(table);
			// The table comes back marked unchanged, so a save right after loading has nothing to
			// write.
			tbl.PendingChanges = false;
			return tbl;
		}

		/// <summary>
		/// Builds the table-valued-parameter delete without running it, so the caller can run it
		/// inside its own transaction. A null id set throws in ToArray.
		/// </summary>
		public static DbCommand GetDeleteByIdsCommand(HashSet<int> storageIds, ConnectionFlavorBase cnxObject = null)
		{
			ConnectionFlavorBase connectionFlavorBase = (cnxObject == null) ? ConnexionManager.Default : cnxObject;
			ConnectionMsSqlBase connectionMsSqlBase = connectionFlavorBase as ConnectionMsSqlBase;
			if (connectionMsSqlBase == null)
			{
				throw new ArgumentOutOfRangeException("ConnectionFlavor NOT imlemented");
			}
			string sProcName = "[SP_DELETE_DEPOT_BY_IDS]";
			string sTypeParam = "@DEPOTID_TABLE";
			int[] arrayIds = storageIds.ToArray<int>();
			return connectionMsSqlBase.GetDeleteByIdsCommand(sProcName, sTypeParam, arrayIds);
		}

		/// <summary>
		/// Returns null when the command cannot be built. The error is logged, not thrown. CPY_ID
		/// is returned as an empty string and STR_MAX_LEN as 0, so these columns are only
		/// placeholders for list display.
		/// </summary>
		public static DbCommand GetCommandForCpyIdList(int cpyId)
		{
			DbCommand sqlCmd = null;
			string query = "";
			query += "SELECT   DEPOT.STR_ID as 'DEPOT.STR_ID' ,        DEPOT.STR_NAM as 'DEPOT.STR_NAM' ,        '' as 'DEPOT.CPY_ID' ,        0 as 'DEPOT.STR_MAX_LEN' " + Environment.NewLine;
			query += " FROM    STORAGE DEPOT " + Environment.NewLine;
			query += " WHERE DEPOT.CPY_ID=@CPY_ID" + Environment.NewLine;
			try
			{
				// The command comes from Default but the parameter is added through PlmMain. Both
				// must accept the same command type.
				DbCommand sqlCmd2 = ConnexionManager.Default.GetCommand(query);
				ConnexionManager.PlmMain.AddIntParameter(sqlCmd2, "@CPY_ID", cpyId);
				sqlCmd = sqlCmd2;
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "Create SQL select command", "", false);
				sqlCmd = null;
			}
			return sqlCmd;
		}

		/// <summary>
		/// Relies on the adapter from the last read in this class, whatever table that read
		/// produced.
		/// </summary>
		public static void Save(Storage_Table tblStorage)
		{
			ConnexionManager.PlmMain.SaveTable(Storage_Factory.da, tblStorage);
		}

		/// <summary>
		/// Filters on the current company's ID. It is read each time the method is called, not
		/// passed in.
		/// </summary>
		public static string GetRequestNameAndId()
		{
			return "SELECT   DEPOT.STR_ID " + Environment.NewLine + ",        DEPOT.STR_NAM " + Environment.NewLine + ",        DEPOT.CPY_ID " + Environment.NewLine + ",        DEPOT.STR_MAX_LEN " + Environment.NewLine + " FROM    STORAGE DEPOT WHERE DEPOT.CPY_ID =  " + Environment.NewLine + CurrentCompany.ID.ToString();
		}

		/// <summary>
		/// Returns storages linked to a product type through T_TYPE_STORAGE. The id is formatted
		/// straight into the SQL.
		/// </summary>
		public static string GetRequestByProduct(int idProduct)
		{
			return "SELECT   DEPOT.STR_ID " + Environment.NewLine + ",        DEPOT.STR_NAM " + Environment.NewLine + ",        DEPOT.CPY_ID " + Environment.NewLine + ",        DEPOT.STR_MAX_LEN " + Environment.NewLine + " FROM    STORAGE DEPOT " + Environment.NewLine + " INNER JOIN T_TYPE_STORAGE ON T_TYPE_STORAGE.STR_ID = DEPOT.STR_ID " + Environment.NewLine + "WHERE  T_TYPE_STORAGE.TYP_ID = " + idProduct.ToString();
		}

		public static double GetStorageMaxLength(int strId)
		{
			DbCommand command = ConnexionManager.PlmMain.GetCommand("SELECT MAX(TLG_MAX_NUMBER_IN + TLG_MAX_NUMBER_OUT) " + Environment.NewLine);
			ConnexionManager.PlmMain.AddIntParameter(command, "@STR_ID", strId);
			return command.ExecuteScalar().ToDouble(0.0);
		}

		/// <summary>
		/// Runs the delete right away and returns the count reported by the connection. The
		/// preconditions are the same as GetDeleteByIdsCommand.
		/// </summary>
		public static int DeleteByIds(HashSet<int> storageIds, ConnectionFlavorBase cnxObject = null)
		{
			ConnectionFlavorBase connectionFlavorBase = (cnxObject == null) ? ConnexionManager.Default : cnxObject;
			ConnectionMsSqlBase connectionMsSqlBase = connectionFlavorBase as ConnectionMsSqlBase;
			if (connectionMsSqlBase == null)
			{
				throw new ArgumentOutOfRangeException("ConnectionFlavor NOT imlemented");
			}
			string sProcName = "[SP_DELETE_DEPOT_BY_IDS]";
			string sTypeParam = "@DEPOTID_TABLE";
			int[] arrayIds = storageIds.ToArray<int>();
			return connectionMsSqlBase.DeleteByIds(sProcName, sTypeParam, arrayIds);
		}
	}


	/// <summary>
	/// Classe représentant un Ligne de la table Storage
	/// </summary>
	public class Storage_Row : Row
	{
		/// <summary>
		/// The sort order starts at 1 for every row. It lives only in memory and is not a table
		/// column.
		/// </summary>
		private int priority = 1;

		/// <summary>
		/// Propriété Read-only de type int 
		/// Correspond au Champ STR_ID de la table STORAGE
		/// </summary>
		public object STR_ID
		{
			get
			{
				return base["STR_ID"];
			}
		}

		/// <summary>
		/// Propriété de type string 
		/// Correspond au Champ STR_NAM de la table STORAGE
		/// </summary>
		public object STR_NAM
		{
			get
			{
				return base["STR_NAM"];
			}
			set
			{
				base["STR_NAM"] = value;
			}
		}

		/// <summary>
		/// Propriété de type int 
		/// Correspond au Champ CPY_ID de la table STORAGE
		/// </summary>
		public object CPY_ID
		{
			get
			{
				return base["CPY_ID"];
			}
			set
			{
				base["CPY_ID"] = value;
			}
		}

		/// <summary>
		/// Propriété de type int 
		/// Correspond au Champ STR_MAX_LEN de la table STORAGE
		/// </summary>
		public object STR_MAX_LEN
		{
			get
			{
				return base["STR_MAX_LEN"];
			}
			set
			{
				base["STR_MAX_LEN"] = value;
			}
		}

		/// <summary>
		/// Propriété de type int pour savoir l'ordre de tri
		/// </summary>
		public int Priority
		{
			get
			{
				return this.priority;
			}
			set
			{
				this.priority = value;
			}
		}

		/// <summary>
		/// Constructeur de la class avec fournit la ligne a pointer
		/// </summary>
		/// <param name="dtRow">Ligne de la base de données</param>
		public Storage_Row(System.Data.DataRow dtRow) : base(dtRow)
		{
		}

		/// <summary>
		/// Constructeur de la classe avec fourni la table dans laquelle rajouter la nouvelle ligne
		/// </summary>
		/// <param name="dt">Datatable</param>
		public Storage_Row(DataTable dt) : base(dt)
		{
		}

		/// <summary>
		/// Affecte la valeur par défaut de chacune des colonnes de la table
		/// </summary>
		public override void SetDefaultValue()
		{
			// Defaults for a new row. CPY_ID is -1, which marks the row as not yet assigned to a
			// company.
			this.STR_NAM = string.Empty;
			this.STR_MAX_LEN = 0;
			this.CPY_ID = -1;
		}
	}

}
