/*
 * Typed table of approval detail rows. SetDescription declares its columns and key, and saving is
 * routed to WelderApprovalDet_Factory.Save, which uses the adapter of the last factory load.
 * Filters from GetEnumFilter select one approval, mode and enumeration, so GetSelectedItems reads
 * exactly the rows that SetSelectedItems replaces.
 */
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using NormeLin.Base.EnumTable;

namespace NormeLin.Plm.WelderApprovalDet
{
	public class WelderApprovalDet_Table : Table<WelderApprovalDet_Row>
	{
		public WelderApprovalDet_Table(SP_DataTable dt): base(dt) {}
        
		public WelderApprovalDet_Table() {}

		protected override void SetDescription()
		{
			this.nomTable = lm.iwe(490687);
			base.CreateStandardColumn(new string[]{lm.iwe(490593),lm.iwe(490598),lm.iwe(490619),lm.iwe(490611)});
			base.CreateKey(new string[]{lm.iwe(490571),lm.iwe(490563),lm.iwe(490588),lm.iwe(490581)});
			base.CreateColumn(new string[]{lm.iwe(490542)});
		}

		protected override void GoFactorySave()
		{
			WelderApprovalDet_Factory.Save(this);
		}

		public void AddDefaultTestTypes(int wappId)
		{
			// Rows are seeded only when the approval has no test-type rows yet, so repeated calls
			// add nothing. Each welding test-type enum row becomes one new row copying its text,
			// id, value and translation.
			if (base.SelectDataRows(WelderApprovalDet_Factory.GetTestTypeFilter(wappId)).Length == 0)
			{
				foreach (Enum_Row eR in Enum_Factory.GetWeldingTestType())
				{
					WelderApprovalDet_Row lr = new WelderApprovalDet_Row(this.GetTable());
					lr.WAPD_TXT = eR.ENUM_TXT;
					lr.WAPD_MOD = (int)WelderApprovalMode.Test;
					lr.WAPP_ID = wappId;
					lr.WAPD_TYP = eR.ENUM_ID;
					lr.WAPD_VAL = eR.ENUM_VAL;
					lr.WAPD_TRAD = eR.ENUM_TRAD;
					this.NewRow(lr);
				}
			}
		}

		public void RemoveByWappIds(List<int> wappIds)
		{
			if (wappIds.Count > 0)
			{
				foreach (int wappId in wappIds)
				{
					// All matches for one id are collected into an array before any removal, so
					// removing rows does not disturb the rows being walked; an empty list does
					// nothing.
					DataRow[] drList = base.SelectDataRows(lm.iwe(490535) + wappId);
					for (int i = 0; i < drList.Length; i++)
					{
						base.RemoveRow(drList[i].ToSpRow<WelderApprovalDet_Row>());
					}
				}
			}
		}       
		
		public EnumItemCollection GetSelectedItems(int wappId, WelderApprovalMode mode, int enumId, bool showText = false)
		{
			string filter = WelderApprovalDet_Factory.GetEnumFilter(wappId, (int)mode, enumId);
			EnumItemCollection eic = null;
			DataRow[] drList = this.SelectDataRows(filter);
			// No match returns null rather than an empty collection, so callers must handle null.
			if (drList.Length != 0)
			{
				eic = new EnumItemCollection(showText);
				DataRow dr;
				for (int i = 0; i < drList.Length; i++)
				{
					dr = drList[i];
					eic.Add(dr.ToSpRow<WelderApprovalDet_Row>());
				}
			}

			return eic;
		}

		public void SetSelectedItems(int wappId, WelderApprovalMode mode, int enumId, EnumItemCollection enumItemCollection)
		{
			string filter = WelderApprovalDet_Factory.GetEnumFilter(wappId, (int)mode, enumId);
			// Setting Filter before Delete(false) limits the deletion to this approval, mode and
			// enumeration. New rows from the collection then replace them. A null or empty
			// collection leaves the matching rows deleted with none added.
			this.Filter = filter;
			base.Delete(false);
			if (enumItemCollection != null && enumItemCollection.Count > 0)
			{
				foreach (IEnumItem eI in enumItemCollection)
				{
					WelderApprovalDet_Row lr = new WelderApprovalDet_Row(this.GetTable());
					lr.WAPD_TXT = eI.Text;
					lr.WAPD_TRAD = eI.Trad;
					lr.WAPD_MOD = (int)mode;
					lr.WAPP_ID = wappId;
					lr.WAPD_TYP = enumId;
					lr.WAPD_VAL = eI.Value;
					this.NewRow(lr);
				}
			}
			// Reached whether or not rows were added, so the filter set above is removed before
			// returning.
			this.RemoveFilter();
		}
	}
}
