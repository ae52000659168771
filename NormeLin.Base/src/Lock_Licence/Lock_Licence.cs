/*
 * Reads, adds and deletes licence-lock records through a table wrapper and a static factory. Each
 * query method runs a command on ConnexionManager.PlmMain, or on a passed connection in
 * GetLockForModule. It stores the data adapter it gets back in the shared static field pp. Save,
 * reached through the table's FactorySave, writes changes with that same adapter, so a table
 * should be saved before another factory query replaces pp. AddLockLicence fills a new row from
 * the current user, machine and connection and saves it at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Single;
using Jalvavel.Logic.Objects;

namespace NormeLin.Base.Lock_Licence
{
	public class Lock_Licence_Table : Table<Lock_Licence_Row>
	{
		public Lock_Licence_Table(SP_DataTable dt) : base(dt)
		{ }

		public Lock_Licence_Table()
			: base()
		{ }

		/// <summary>
		/// The id field and the single key are set to the same column; the standard columns are
		/// created before any key or data column.
		/// </summary>
		protected override void SetDescription()
		{
			nomTable = ed.azm(128278);
			base.CreateStandardColumn();
			sChampId = ed.azm(127725);
			base.CreateKey(new string[] { ed.azm(127725) });
			base.CreateColumn(new string[] { ed.azm(127698), ed.azm(127706), ed.azm(127709), ed.azm(127652), ed.azm(127665), ed.azm(127673) });
		}

		/// <summary>
		/// Sends FactorySave to the factory, so saving goes through whatever adapter pp holds at
		/// that moment.
		/// </summary>
		protected override void GoFactorySave()
		{
			Lock_Licence_Factory.Save(this);
		}
	}

	public static class Lock_Licence_Factory
	{
		/// <summary>
		/// Adapter from the latest query run by any method below, shared by every table this
		/// factory builds.
		/// </summary>
		static System.Data.Common.DbDataAdapter pp;
		public static Lock_Licence_Table GetAll()
		{
			return new Lock_Licence_Table(ConnexionManager.PlmMain.GetSPAll(ed.azm(125093), ref pp));
		}

		/// <summary>
		/// A null connection falls back to the main one; pp is replaced whichever connection is
		/// used.
		/// </summary>
		public static Lock_Licence_Table GetLockForModule(int modId, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}

			return new Lock_Licence_Table(cnxObject.GetSPById(ed.azm(125069), ed.azm(125086), modId, ref pp, ""));
		}

		/// <summary>
		/// Builds the command text from four lines; any exception while building or reading returns
		/// null instead of throwing, so callers must check for null.
		/// </summary>
		public static Lock_Licence_Table GetOnlyModulesLocks()
		{
			try
			{
				string sReq = ed.azm(125029) + Environment.NewLine;
				sReq += ed.azm(125041) + Environment.NewLine;
				sReq += ed.azm(125005) + Environment.NewLine;
				sReq += ed.azm(124960) + Environment.NewLine;
				var cmd = ConnexionManager.PlmMain.GetCommand(sReq);
				SP_DataTable ptb = null;
				pp = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref ptb);
				return new Lock_Licence_Table(ptb);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Filters by this machine's ID and the module id, both passed as parameters; returns null
		/// on any failure.
		/// </summary>
		public static Lock_Licence_Table GetLockForModuleByOther(int modId)
		{
			try
			{
				string sReq = ed.azm(124944) + Environment.NewLine;
				sReq += ed.azm(125416) + Environment.NewLine;
				sReq += ed.azm(125439) + Environment.NewLine;
				sReq += ed.azm(125357) + Environment.NewLine;
				sReq += ed.azm(125300) + Environment.NewLine;
				var cmd = ConnexionManager.PlmMain.GetCommand(sReq);

				ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(124958), System.Data.DbType.String, ValvoNia.Base.Env.MachineID);
				ConnexionManager.PlmMain.AddIntParameter(cmd, ed.azm(125292), modId);
				SP_DataTable ptb = null;
				pp = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref ptb);
				return new Lock_Licence_Table(ptb);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// modId is stored as given. The row is added and saved immediately, and exceptions from
		/// that save are not caught here.
		/// </summary>
		public static Lock_Licence_Row AddLockLicence(Lock_Licence_Table lockLicenceTable, object modId, string sPrg, int? empId = null, string computer = null, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}

			Lock_Licence_Row r = new Lock_Licence_Row(lockLicenceTable.GetTable());
			r.LLI_DTE = System.DateTime.Now;

			// A user id of 0 or below is stored as DBNull rather than as a number.
			if (CurrentUser.ID > 0)
			{
				r.USR_ID = CurrentUser.ID;
			}
			else
			{
				r.USR_ID = DBNull.Value;
			}

			if (empId != null)
			{
				r.EMP_ID = empId.Value;
			}
			else
			{
				r.EMP_ID = DBNull.Value;
			}

			// A null, empty or whitespace-only computer name falls back to this machine's ID.
			if (!string.IsNullOrWhiteSpace(computer))
			{
				r.LLI_COMPUTER = computer;
			}
			else
			{
				r.LLI_COMPUTER = Env.MachineID;
			}
			r.LLI_PRG = sPrg;
			r.LLI_MODULE = modId;
			// Records which connection holds the lock, taken from cnxObject or, when none is
			// passed, the main connection.
			r.LLI_CNX_GUID = cnxObject.GetConnectionGuid();
			lockLicenceTable.NewRow(r);
			lockLicenceTable.FactorySave();
			return r;
		}

		/// <summary>
		/// The query gains one extra line, and the command one extra parameter, only when the light
		/// feature's OldID is positive. Both checks must stay in step so that the parameters match
		/// the text. Returns the raw table, or null on any failure.
		/// </summary>
		public static SP_DataTable GetLockLicenceForModule(Feature modId, Feature modIdLight)
		{
			try
			{
				string sReq = ed.azm(128711) + Environment.NewLine;
				sReq += ed.azm(128822) + Environment.NewLine;
				if (modIdLight.OldID > 0)
				{
					sReq += ed.azm(128873) + Environment.NewLine;
				}
				sReq += ed.azm(128233) + Environment.NewLine;
				sReq += ed.azm(128202) + Environment.NewLine;
				sReq += ed.azm(128164);
				var cmd = ConnexionManager.PlmMain.GetCommand(sReq);

				ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(128138), System.Data.DbType.Int32, modId.OldID);
				if (modIdLight.OldID > 0)
				{
					ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(128146), System.Data.DbType.Int32, modIdLight.OldID);
				}
				ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(128159), System.Data.DbType.Int32, (int)Variables.Langue);
				SP_DataTable ptb = null;
				pp = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref ptb);

				return ptb;
			}
			catch
			{
				return null;
			}
		}

		public static void Save(Lock_Licence_Table tblLockLicence)
		{
			ConnexionManager.PlmMain.SaveTable(pp, tblLockLicence);
		}

		/// <summary>
		/// The row is removed first; if the save throws, AcceptChanges makes the removal final in
		/// memory although the database was not updated, and the exception is not passed on.
		/// </summary>
		public static void DelLockLicence(Lock_Licence_Table locklicencetable, Lock_Licence_Row lockLicenceRow)
		{
			locklicencetable.Remove(lockLicenceRow);
			try
			{
				locklicencetable.FactorySave();
			}
			catch
			{
				locklicencetable.AcceptChanges();
			}
		}

		/// <summary>
		/// Runs a non-query filtered by this machine's ID and the current module name; exceptions
		/// are not caught here.
		/// </summary>
		public static void DelLockLicenceForWorkstation()
		{
			string sReq = ed.azm(128333) + Environment.NewLine;
			sReq += ed.azm(128306) + Environment.NewLine;
			sReq += ed.azm(127303) + Environment.NewLine;
			var cmd = ConnexionManager.PlmMain.GetCommand(sReq);

			ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(127715), System.Data.DbType.String, Env.MachineID);
			ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(127358), System.Data.DbType.String, Variables.ModuleName);
			ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd);
		}

		/// <summary>
		/// Runs a fixed command text with no parameters as one non-query; exceptions are not
		/// caught.
		/// </summary>
		public static void CleanUp()
		{
			System.Data.Common.DbCommand dcmd = default;
			String req = ed.azm(127325) + System.Environment.NewLine;
			req += System.Environment.NewLine;
			req += ed.azm(130864) + System.Environment.NewLine;
			req += ed.azm(130731) + System.Environment.NewLine;
			req += ed.azm(130838) + System.Environment.NewLine;
			req += ed.azm(130739) + System.Environment.NewLine;
			req += ed.azm(130915) + System.Environment.NewLine;
			req += ed.azm(131006) + System.Environment.NewLine;
			req += ed.azm(131062) + System.Environment.NewLine;
			req += System.Environment.NewLine;
			req += ed.azm(131037) + System.Environment.NewLine;
			req += ed.azm(130283) + System.Environment.NewLine;
			req += ed.azm(130757) + System.Environment.NewLine;
			dcmd = ConnexionManager.PlmMain.GetCommand(req);
			ConnexionManager.PlmMain.ExecDbCommandNonQuery(dcmd);
		}
	}
}
