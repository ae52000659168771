/*
 * Runs a builder for each group of modified rows when the table is saved. GoFactorySave cuts the
 * modified rows into runs of consecutive rows that share a Name. For each run it calls
 * MefBuilderOperation, which raises INamedMefBuidlerRequired so a subscriber can supply an
 * INamedMefBuilder. Each builder is given the group's name, run and then disposed, and the ids it
 * returns are gathered into BradavanSelect. A handler must be attached before saving, because a
 * group with no builder throws.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.MefBuilder
{
	public class MefBuilderView_Table : Table<MefBuilderView_Row>
	{
		public event INamedMefBuilderRequiredEventHandler INamedMefBuidlerRequired {
			// This is a lock-free subscribe: it combines the handler onto a snapshot and publishes
			// the result only if the field still holds that snapshot, otherwise it retries with
			// the newer value.
			add {
				INamedMefBuilderRequiredEventHandler h2;
				INamedMefBuilderRequiredEventHandler h1 = builderRequired;
				while(true) {
					h2 = h1;
					var h3 = (INamedMefBuilderRequiredEventHandler) Delegate.Combine(h2, value);
					h1 = System.Threading.Interlocked.CompareExchange(ref builderRequired, h3, h2);
					if((object)h1 == (object)h2) {
						break;
					}
				}
			}
			// This uses the same retry loop as add, but with Delegate.Remove.
			remove {
				INamedMefBuilderRequiredEventHandler h2;
				INamedMefBuilderRequiredEventHandler h1 = builderRequired;
				while(true) {
					h2 = h1;
					var h3 = (INamedMefBuilderRequiredEventHandler) Delegate.Remove(h2, value);
					h1 = System.Threading.Interlocked.CompareExchange(ref builderRequired, h3, h2);
					if((object)h1 == (object)h2) {
						break;
					}
				}
			}
		}
		private List<int> selectedIds;
		private MefBuilderLevel mefBuilderLevel;
		private UsinageInfos usinageInfos;
		private INamedMefBuilderRequiredEventHandler builderRequired;

		public MefBuilderLevel MefBuilderLevel { get { return mefBuilderLevel; } set { mefBuilderLevel = value; } }
		public UsinageInfos UsinageInfos { get { return usinageInfos; } set { usinageInfos = value; } }
		public List<int> BradavanSelect {get {return selectedIds;}}
		public MefBuilderView_Table(SP_DataTable dt):base(dt){}
		public MefBuilderView_Table() { }

		protected override void GoFactorySave()
		{
			// Recreated on each save, so BradavanSelect reflects only the latest save.
			selectedIds = new List<int>();
			var bradavanSelect = new List<int>();
			var list = SelectDataRows(string.Empty, "Name", System.Data.DataViewRowState.ModifiedCurrent);
			string name = string.Empty;
			var bradavan = new List<MefBuilderView_Row>();
			for (int i = 0; i < list.Length; i++)
			{
				var r = list[i];
				string nm = r["Name"].ToString();
				// A group ends when the Name changes: rows A, A, B flush [A, A] on reaching the B
				// row, while the very first row only sets name.
				if(name!=string.Empty && name!=nm)
				{
					INamedMefBuilder nmb = MefBuilderOperation(bradavan);

					try
					{
						// No subscriber, or a handler that supplied no builder, leaves nmb null
						// and aborts the whole save with this exception.
						if(nmb == null)
							throw new ArgumentNullException("Builder is null");

						// The MEF_TYP_CST_UTIL group runs with a null MefName.
						nmb.MefName = name != "MEF_TYP_CST_UTIL" ? name : null;
						var result = nmb.Run();
						if(result != null)
							bradavanSelect.AddRange(result.SlcIds);
					}
					finally
					{
						if(nmb != null)
							nmb.Dispose();
					}
					for (int j = 0; j < bradavanSelect.Count; j++)
						selectedIds.Add(bradavanSelect[j]);
					
					
					bradavanSelect.Clear();
					bradavan = new List<MefBuilderView_Row>();
				}

				name = nm;
				bradavan.Add(r.ToSpRow<MefBuilderView_Row>());
			
			}

			// The last group never meets a Name change, so it is flushed here; with no modified
			// rows this still requests a builder for an empty list.
			var nmbu = MefBuilderOperation(bradavan);
			try
			{
				if(nmbu == null)
					throw new ArgumentNullException("Builder is null");

				nmbu.MefName = name != "MEF_TYP_CST_UTIL" ? name : null;
				var resultu = nmbu.Run();
				if(resultu != null)
					bradavanSelect.AddRange(resultu.SlcIds);
			}
			finally
			{
				if(nmbu != null)
					nmbu.Dispose();
			}

			for (int j = 0; j < bradavanSelect.Count; j++)
				selectedIds.Add(bradavanSelect[j]);
		}

		/// <summary>
		/// Raises the event with the group's rows and returns whatever builder the shared args hold
		/// after every handler ran, or null when nothing is subscribed.
		/// </summary>
		private INamedMefBuilder MefBuilderOperation(List<MefBuilderView_Row> bradavan)
		{
			if(builderRequired != null) {
				var args = new INamedMefBuilderRequiredEventArgs(bradavan);
				builderRequired(this, args);
				return args.INamedMefBuilder;
			}

			return null;		
		}

	}
}
