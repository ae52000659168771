using ValvoNia.Base.Enums;
using System.Data.Common;

namespace NormeLin.Plm.Analysis.GadgetFilter
{
	/// <summary>
	/// Typed table over PRIROBEX_GADGET_FILTER. Each row is one filter, keyed by gadget and filter
	/// id.
	/// </summary>
	public class GadgetFilter_Table : Table<GadgetFilter_Row>
	{
		public GadgetFilter_Table(SP_DataTable dt)
			: base(dt)
		{
		}

		public GadgetFilter_Table()
		{
		}

		protected override void SetDescription()
		{
			nomTable = "PRIROBEX_GADGET_FILTER";
			base.CreateStandardColumn("Cpy_Id","U_Id");
			// The key is composite, so no single id field is set below.
			base.CreateKey("GAD_ID", "GFL_ID");
			sChampId = string.Empty;
			base.CreateColumn();
		}

		protected override void GoFactorySave()
		{
			GadgetFilter_Factory.Save(this);
		}
		
	}
}
