/*
 * Loads bundle rows through static query helpers on the main PLM connection and saves them back,
 * wraps each bundle row in a typed accessor, and describes the transmittal action template table.
 * Every loading method except GetExistAnyBundle passes the shared static dataAdapter field by
 * reference or assigns it. Save writes a table back through whichever adapter was stored last, so
 * a loaded table should be saved before another query replaces that adapter. Bundle_Row reads and
 * writes columns by name through its Row base class, and the template table declares its key and
 * columns in SetDescription and sends its own saves to its factory.
 */
using System;
using System.Data;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;

namespace NormeLin.Plm.Bundle
{
	public static class Bundle_Factory
	{
		public static Bundle_Table GetById(int BDL_ID)
		{
			// The adapter is passed by reference, so a later Save of this table goes through the
			// adapter this call used.
			return new Bundle_Table(ConnexionManager.PlmMain.GetSPById("sp_BDL_Get_BDL_ID", Bundle_Table.Name, BDL_ID, ref Bundle_Factory.dataAdapter, ""));
		}

		public static Bundle_Table GetByNesId(int nesId)
		{
			// On any exception the error is logged under the procedure name and null is returned,
			// so callers must check for null; the shared adapter then keeps whatever value it had
			// before.
			Bundle_Table result;
			try
			{
				string text = "";
				// The nesId value is bound below as an Int32 parameter instead of being written
				// into the command text.
				text = text + "EXEC priroBex_Bundle_GetByNesId" + Environment.NewLine;
				text = text + "@nesId=@nesId" + Environment.NewLine;
				System.Data.Common.DbCommand command = ConnexionManager.PlmMain.GetCommand(text);
				ConnexionManager.PlmMain.AddParameter(command, "@nesId", DbType.Int32, nesId);
				SP_DataTable dt = null;
				Bundle_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dt);
				result = new Bundle_Table(dt);
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "priroBex_Bundle_GetByNesId", "", false);
				result = null;
			}
			return result;
		}

		public static bool GetExistAnyBundle()
		{
			string text = "PriroBex_Bundle_GetExistAnyBdl";
			System.Data.Common.DbCommand command = ConnexionManager.PlmMain.GetCommand(text);
			ConnexionManager.PlmMain.AddParameter(command, "@cpyId", CurrentCompany.ID);
			// A count above zero means the current company has at least one bundle; this method
			// leaves the shared adapter untouched.
			return command.ExecuteScalar().ToInt32(0) > 0;
		}

		public static Bundle_Table GetByMefId(int mefId)
		{
			Bundle_Table result;
			int num = 0;
			// num is written into each WHERE clause as a literal "num=1" test, so without the
			// production scheduling module every branch is false and the query returns no rows.
			if (ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
			{
				num = 1;
			}
			SP_DataTable dt = null;
			try
			{
				string text = "";
				text += "use prodommo\r\n";
				text += "begin\r\n";
				text += "\r\n";
				if (mefId > 0)
				{
					text += " ;with tmpBradavanAll as (\r\n";
					text += " ),ClosedNest as(\r\n";
					text += " ),ClosedNest2 AS(\r\n";
					text += "end\r\n";
				}
				else
				{
					// The three branches are combined with union all, the first 500 PCE_ID rows go
					// into the temp table #tmpBradavanAll, and that table is then selected as the
					// result.
					text += " select top 500 * into #tmpBradavanAll from(\r\n";
					text += " select pocI.PCE_ID\r\n";
					text += " from plmPoc pocI\r\n";
					text += " join PceDorrevik_Hop on PceDorrevik_Hop.PCE_ID_PRV=pocI.PCE_ID\r\n";
					// The CNC mode flag becomes the literal 1 or 0 compared with a string; for
					// example, with CncMode on, this branch tests 1='0' and is empty, the next
					// tests 1='1', and the third tests 1 in ('0','1'), so only the second and
					// third return rows.
					text += " where " + num.ToString() + "=1 and pocI.CPY_ID=" + CurrentCompany.ID.ToString() + string.Format(" and {0}='0'", ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0) + "\r\n";
					text += " group by pocI.PCE_ID\r\n";
					text += " --------\r\n";
					text += " union all\r\n";
					text += " select pocI.PCE_ID\r\n";
					text += " from plmPoc pocI\r\n";
					text += " join PceDorrevik_Hop on PceDorrevik_Hop.PCE_ID_PRV=pocI.PCE_ID\r\n";
					text += " where " + num.ToString() + "=1 and pocI.CPY_ID=" + CurrentCompany.ID.ToString() + string.Format(" and {0}='1'", ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0) + "\r\n";
					text += " group by pocI.PCE_ID\r\n";
					text += " --------\r\n";
					text += " union all\r\n";
					text += " select pocI.PCE_ID\r\n";
					// Only this branch reads plmPoc with the nolock hint, so it does not wait on
					// locks held by other sessions.
					text += " from plmPoc pocI with (nolock)\r\n";
					text += " join PceDorrevik_Hop on PceDorrevik_Hop.PCE_ID_PRV=pocI.PCE_ID\r\n";
					text += " where " + num.ToString() + "=1 and pocI.CPY_ID=" + CurrentCompany.ID.ToString() + string.Format(" and {0} in ('0','1')", ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0) + "\r\n";
					text += " group by pocI.PCE_ID\r\n";
					text += " --------\r\n";
					text += " ) as t; \r\n";
					text += "select * from #tmpBradavanAll\r\n";
					text += "end\r\n";
				}
				System.Data.Common.DbCommand command = ConnexionManager.PlmMain.GetCommand(text);
				ConnexionManager.PlmMain.AddParameter(command, "@mefId", DbType.Int32, mefId);
				Bundle_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dt);
				result = new Bundle_Table(dt);
			}
			catch (Exception ex)
			{
				// Same failure rule as GetByNesId: the error is logged, null is returned and the
				// shared adapter is not reassigned.
				Log.WriteLog(ex, "priroBex_Bundle_GetByMefId", "", false);
				result = null;
			}
			return result;
		}

		public static Bundle_Table GetAll()
		{
			return new Bundle_Table(ConnexionManager.PlmMain.GetSPAll("[sp_BDL_Get_All]", ref Bundle_Factory.dataAdapter));
		}

		public static DataTable GetByPcsId(int pcsId)
		{
			string commandText = null;
			System.Data.Common.DbCommand command = null;
			SP_DataTable dt = null;
			commandText = "EXEC sp_BDL_Get_PCS_ID" + Environment.NewLine;
			// pcsId is formatted straight into the command text; as an int it can only add digits
			// and a sign.
			commandText = commandText + string.Format("@pcsId={0}", pcsId.ToString()) + Environment.NewLine;
			command = ConnexionManager.PlmMain.GetCommand(commandText);
			Bundle_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dt, false);
			return dt;
		}

		public static void Save(Bundle_Table tblBundle)
		{
			// The table is written through the adapter of the most recent load, not necessarily
			// the one that produced tblBundle.
			ConnexionManager.PlmMain.SaveTable(Bundle_Factory.dataAdapter, tblBundle);
		}

		/// <summary>
		/// The one adapter shared by all callers of the factory; each load overwrites it.
		/// </summary>
		private static System.Data.Common.DbDataAdapter dataAdapter;
	}
	/// <summary>
	/// Shows the key, order and nest values when a row is inspected in the debugger.
	/// </summary>
	[DebuggerDisplay("BDL_ID={this.BDL_ID}, BDL_ORD={this.BDL_ORD}, NES_ID={this.NES_ID}")]
	public class Bundle_Row : Row
	{
		/// <summary>
		/// BDL_ID has no setter, so its value only comes from the underlying data row.
		/// </summary>
		public object BDL_ID
		{
			get
			{
				return base.GetPropertyValue("BDL_ID");
			}
		}

		public object BDL_ORD
		{
			get
			{
				return base.GetPropertyValue("BDL_ORD");
			}
			set
			{
				base.SetPropertyValue(value, "BDL_ORD");
			}
		}

		public object NES_ID
		{
			get
			{
				return base.GetPropertyValue("NES_ID");
			}
			set
			{
				base.SetPropertyValue(value, "NES_ID");
			}
		}

		public object BDL_TYP
		{
			get
			{
				return base.GetPropertyValue("BDL_TYP");
			}
			set
			{
				base.SetPropertyValue(value, "BDL_TYP");
			}
		}

		public object BDL_WDT
		{
			get
			{
				return base.GetPropertyValue("BDL_WDT");
			}
			set
			{
				base.SetPropertyValue(value, "BDL_WDT");
			}
		}

		public object BDL_HEI
		{
			get
			{
				return base.GetPropertyValue("BDL_HEI");
			}
			set
			{
				base.SetPropertyValue(value, "BDL_HEI");
			}
		}

		public object BDL_DIM_MAN
		{
			get
			{
				return base.GetPropertyValue("BDL_DIM_MAN");
			}
			set
			{
				base.SetPropertyValue(value, "BDL_DIM_MAN");
			}
		}

		public object PNT_ID
		{
			get
			{
				return base.GetPropertyValue("PNT_ID");
			}
			set
			{
				base.SetPropertyValue(value, "PNT_ID");
			}
		}

		public object TRT_ID
		{
			get
			{
				return base.GetPropertyValue("TRT_ID");
			}
			set
			{
				base.SetPropertyValue(value, "TRT_ID");
			}
		}

		public object BDL_QTY_WDT
		{
			get
			{
				return base.GetPropertyValue("BDL_QTY_WDT");
			}
			set
			{
				base.SetPropertyValue(value, "BDL_QTY_WDT");
			}
		}

		public object BDL_QTY_HEI
		{
			get
			{
				return base.GetPropertyValue("BDL_QTY_HEI");
			}
			set
			{
				base.SetPropertyValue(value, "BDL_QTY_HEI");
			}
		}

		public Bundle_Row(DataRow dtRow) : base(dtRow)
		{
		}

		public Bundle_Row(DataTable dt) : base(dt)
		{
		}

		/// <summary>
		/// A new row starts with type 0 and both quantities 0; the other columns are left to the
		/// Row base class.
		/// </summary>
		public override void SetDefaultValue()
		{
			this.BDL_TYP = 0;
			this.BDL_QTY_HEI = 0;
			this.BDL_QTY_WDT = 0;
		}
	}
}
namespace NormeLin.Plm.TransmittalActionTemplate
{
	public class TransmittalActionTemplate_Table : Table<TransmittalActionTemplate_Row>
	{
		public const string Name = "TRANSMITTAL_ACTION_TEMPLATE";

		public const string TAT_ID = "TAT_ID";

		public const string CPY_ID = "CPY_ID";

		public const string TAT_NAM = "TAT_NAM";

		public const string TAT_DES = "TAT_DES";

		public const string TAT_REQ_RESP = "TAT_REQ_RESP";

		public const string BST_ID_FROM = "BST_ID_FROM";

		public const string BST_ID_OK = "BST_ID_OK";

		public const string BST_ID_KO = "BST_ID_KO";

		public TransmittalActionTemplate_Table(SP_DataTable dt) : base(dt)
		{
		}

		public TransmittalActionTemplate_Table()
		{
		}

		/// <summary>
		/// The base Table class calls this to persist, which delegates to the factory's Save.
		/// </summary>
		protected override void GoFactorySave()
		{
			TransmittalActionTemplate_Factory.Save(this);
		}

		/// <summary>
		/// Sets the table name and id column, declares TAT_ID as the key, and lists the other
		/// columns separately from the key.
		/// </summary>
		protected override void SetDescription()
		{
			this.nomTable = "TRANSMITTAL_ACTION_TEMPLATE";
			this.sChampId = "TAT_ID";
			base.CreateKey(new string[]
			{
				"TAT_ID"
			});
			base.CreateColumn(new string[]
			{
				"CPY_ID",
				"TAT_NAM",
				"TAT_DES",
				"TAT_REQ_RESP",
				"BST_ID_FROM",
				"BST_ID_OK",
				"BST_ID_KO"
			});
			// The standard columns are a subset of the columns declared above; BST_ID_OK and
			// BST_ID_KO are not among them.
			base.CreateStandardColumn(new string[]
			{
				"TAT_NAM",
				"TAT_DES",
				"BST_ID_FROM",
				"TAT_REQ_RESP"
			});
		}
	}
}
