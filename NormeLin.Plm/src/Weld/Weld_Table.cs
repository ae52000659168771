/*
 * Describes the weld table and loads and saves it: SetDescription sets the table name and id field
 * and creates 35 columns, a key and four standard columns, and GoFactorySave hands the table to
 * Weld_Factory.Save. Weld_Factory loads either an empty table or the rows for one prsId, and it
 * keeps the adapter from the latest load in a static field that Save uses.
 */
using System;
using System.Data;
using System.Data.Common;
namespace NormeLin.Plm.Weld
{
	public class Weld_Table:Table<Weld_Row>
	{
		public Weld_Table(SP_DataTable dt) : base(dt) {}
		public Weld_Table() { }
		protected override void SetDescription()
		{
			nomTable = lm.iwe(583539);
			sChampId = lm.iwe(608239);
			base.CreateColumn(new string[] { lm.iwe(608192), lm.iwe(608219), lm.iwe(608174), lm.iwe(608188), lm.iwe(608139), lm.iwe(608152), lm.iwe(608149), lm.iwe(608099), lm.iwe(608115), lm.iwe(608066), lm.iwe(608095), lm.iwe(608033), lm.iwe(608049), lm.iwe(608000), lm.iwe(608029), lm.iwe(607978), lm.iwe(607992), lm.iwe(607944), lm.iwe(607943), lm.iwe(607956), lm.iwe(607910), lm.iwe(607926), lm.iwe(607872), lm.iwe(607818), lm.iwe(607768), lm.iwe(607766), lm.iwe(608741), lm.iwe(608756), lm.iwe(608706), lm.iwe(608722), lm.iwe(608686), lm.iwe(608699), lm.iwe(608695), lm.iwe(608669), lm.iwe(608610) });
			// The key is built from the same lm.iwe argument as sChampId.
			base.CreateKey(new string[] { lm.iwe(608239) });
			base.CreateStandardColumn(new string[] { lm.iwe(608230), lm.iwe(608251), lm.iwe(608240), lm.iwe(608200) });
		}
		protected override void GoFactorySave()
		{
			Weld_Factory.Save(this);
		}
	}
	public static class Weld_Factory
	{
		/// <summary>
		/// Shared by all loads and saves: Save uses whichever adapter the last GetWeldEmpty or
		/// GetWeldByPrsId call stored, so load before saving, and save a table before loading
		/// another.
		/// </summary>
		static DbDataAdapter dataAdapter;
		public static Weld_Table GetWeldEmpty() {return new Weld_Table(ConnexionManager.PlmMain.GetSPById(lm.iwe(608502), lm.iwe(608459), -1, ref dataAdapter));}
		public static Weld_Table GetWeldByPrsId(int prsId)
		{
			string str = "";
			str += lm.iwe(609247) + System.Environment.NewLine;
			str += lm.iwe(608259) + System.Environment.NewLine;
			str += lm.iwe(608272) + System.Environment.NewLine;
			str += lm.iwe(608466) + System.Environment.NewLine;
			str += lm.iwe(608334) + System.Environment.NewLine;
			str += lm.iwe(608420) + System.Environment.NewLine;
			str += lm.iwe(609223) + System.Environment.NewLine;
			str += lm.iwe(609263) + System.Environment.NewLine;
			DbCommand dbc= ConnexionManager.PlmMain.GetCommand(str);
			// prsId goes into the command as an Int32 parameter, not as text in the query.
			ConnexionManager.PlmMain.AddParameter(dbc, lm.iwe(608279), System.Data.DbType.Int32, prsId);
			SP_DataTable sp=null;
			dataAdapter=ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbc, ref sp);
			return new Weld_Table(sp);

		}
		public static void Save(Weld_Table tblWeld)
		{
			ConnexionManager.PlmMain.SaveTable(dataAdapter, tblWeld);
		}
	}
}
