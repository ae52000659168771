using NormeLin.Plm.Analysis.GadgetFilter;

namespace NormeLin.Plm.Analysis.Gadget
{
	/// <summary>
	/// Typed table over PRIROBEX_GADGET. Each gadget owns its filter rows through GAD_ID.
	/// </summary>
	public class Gadget_Table : Table<Gadget_Row>
	{
		public Gadget_Table(SP_DataTable dt)
			: base(dt)
		{
		}

		public Gadget_Table()
		{
		}

		protected override void SetDescription()
		{
			nomTable = "PRIROBEX_GADGET";
			base.CreateStandardColumn("GAD_ID", "GAD_DNS", "GAD_NOM", "GAD_SEQ");
			base.CreateColumn("CPY_ID", "U_ID", "USR_DNS", "GAD_NOM_ENG", "GAD_DAT_MODIF");
			// GAD_ID is both the key and the id field, unlike the filter table.
			base.CreateKey("GAD_ID");
			sChampId = "GAD_ID";
		}

		protected override void GoFactorySave()
		{
			Gadget_Factory.Save(this);
		}
		
	}
}
