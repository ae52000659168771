/*
 * Holds assembly view rows that must each have a parent view row. It keeps flags telling whether
 * any inserted row has a guid row, an internal guid or an external guid. InsertItem only ever sets
 * these flags to true.
 */
using ValvoNia.Base;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.KeyDwg_Guid;
using NormeLin.Plm.KeyDwg_Item;
using System;

namespace NormeLin.Plm.AssemblyView
{
	public class AssemblyViewItemList : ValvoNia.Base.Collections.SortableBindingList<AssemblyView_Row>
	{
		private bool haveGuid;
		private bool haveInternalGuid;
		private bool haveExternalGuid;
		private AssemblyView_Row assemblyViewRowPere;

		internal AssemblyViewItemList()
        {
        }

		internal AssemblyView_Row AssemblyViewRowPere
        {
			get { return assemblyViewRowPere; }
			set 
            {
                // The parent can be assigned only once; later assignments are ignored while it is
                // non-null.
                if (assemblyViewRowPere == null) assemblyViewRowPere = value;
            }
        }

        public bool HaveGuid
        {
            get { return haveGuid; }
            internal set { haveGuid = value; }
        }

        public bool HaveInternalGuid
		{
			get { return haveInternalGuid; }
			internal set { haveInternalGuid = value; }
		}

        public bool HaveExternalGuid
		{
			get { return haveExternalGuid; }
			internal set { haveExternalGuid = value; }
		}

		protected override void InsertItem(int index, AssemblyView_Row item)
		{
			// Rows without a parent are rejected with InvalidOperationException, so a row's parent
			// must be set before the row is added.
			if (item.AssemblyViewRowPere != null)
			{
				if (item.GetKeyDwgGuidRow() != null) this.HaveGuid = true;
				if (item.HaveInternalGuid) this.HaveInternalGuid = true;
				if (item.HaveExternalGuid) this.HaveExternalGuid = true;
				base.InsertItem(index, item);
			}
			else
			{
				throw new InvalidOperationException();
			}
		}
	}
}
