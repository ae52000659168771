/*
 * Wraps an assembly view row as a project item built on its KeyDwg item row, and adds the view's
 * KeyDwg guid row to GuidList when there is one.
 */
using NormeLin.Plm.KeyDwg_Guid;
using NormeLin.Plm.KeyDwg_Item;
using System;

namespace NormeLin.Plm.AssemblyView
{
	public class AssemblyItemRow : ProjectItemRow<KeyDwg_Item_Row,KeyDwg_Guid_Row>
	{
		private AssemblyView_Row assemblyViewRow;

		public AssemblyItemRow(AssemblyView_Row assemblyViewRow)
			: base(assemblyViewRow.GetKeyDwgItemRow())
		{
			if (assemblyViewRow == null) throw new ArgumentNullException("assemblyViewRow");

			this.assemblyViewRow = assemblyViewRow;

			if (this.assemblyViewRow.GetKeyDwgGuidRow() !=null) this.GuidList.Add(this.assemblyViewRow.GetKeyDwgGuidRow());
		}

		public AssemblyView_Row AssemblyViewRow
		{
			get { return this.assemblyViewRow; }
		}
	}
}
