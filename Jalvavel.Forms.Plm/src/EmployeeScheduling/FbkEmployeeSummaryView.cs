/*
 * Builds a per-type total of scheduled time from an FbkEmployeeView and keeps it current. Fill
 * makes two passes over the source rows that have a positive ScdId. The first pass collects the
 * type ids found in the seven weekday values into a sorted set. The second pass sums, for each
 * collected id, the time attributed to it across all those days, and adds a row when the sum is
 * positive. The constructor fills once, then subscribes to ListChanged and rebuilds the whole list
 * on item additions, changes and deletions.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;

using ElnoRa.Data.Alridex.FbkEmployee;


namespace Jalvavel.Forms.Plm.EmployeeScheduling
{
	public class FbkEmployeeSummaryView : SortableBindingList<FbkEmployeeSummaryRow>
	{
		private FbkEmployeeView fbkEmployeeView;
        /// <summary>
        /// Filled by SearchFbkTypIds and never cleared by Fill, so ids persist across rebuilds. Its
        /// ordering makes summary rows come out in ascending id order.
        /// </summary>
        private SortedSet<int> idsFbkTyps;

        public FbkEmployeeSummaryView(FbkEmployeeView fbkEmployeeView)
        {
            this.fbkEmployeeView = fbkEmployeeView;
            idsFbkTyps = new SortedSet<int>();
            this.Fill();
            this.fbkEmployeeView.ListChanged += this.fbkEmployeeView_ListChanged;
        }

        private void Fill()
        {
            this.Clear();
            foreach (FbkEmployeeRow fbkEmployeeRow in this.fbkEmployeeView)
            {
                // Rows whose ScdId doesn't convert to a positive number are skipped in both
                // passes.
                if (fbkEmployeeRow.ScdId.ToInt32(0) > 0)
                {
                    this.SearchFbkTypIds(fbkEmployeeRow.Monday);
                    this.SearchFbkTypIds(fbkEmployeeRow.Tuesday);
                    this.SearchFbkTypIds(fbkEmployeeRow.Wednesday);
                    this.SearchFbkTypIds(fbkEmployeeRow.Thursday);
                    this.SearchFbkTypIds(fbkEmployeeRow.Friday);
                    this.SearchFbkTypIds(fbkEmployeeRow.Saturday);
                    this.SearchFbkTypIds(fbkEmployeeRow.Sunday);
                }
            }
            foreach (int current in this.idsFbkTyps)
            {
                double num = 0.0;
                foreach (FbkEmployeeRow fbkEmployeeRow2 in this.fbkEmployeeView)
                {
                    if (fbkEmployeeRow2.ScdId.ToInt32(0) > 0)
                    {
                        num += this.TimeCollection(current, fbkEmployeeRow2.Monday);
                        num += this.TimeCollection(current, fbkEmployeeRow2.Tuesday);
                        num += this.TimeCollection(current, fbkEmployeeRow2.Wednesday);
                        num += this.TimeCollection(current, fbkEmployeeRow2.Thursday);
                        num += this.TimeCollection(current, fbkEmployeeRow2.Friday);
                        num += this.TimeCollection(current, fbkEmployeeRow2.Saturday);
                        num += this.TimeCollection(current, fbkEmployeeRow2.Sunday);
                    }
                }
                // Types with a zero total are left out, for example an id collected on an earlier
                // fill whose days have since been cleared.
                if (num > 0.0)
                {
                    FbkEmployeeSummaryRow fbkEmployeeSummaryRow = new FbkEmployeeSummaryRow(current, num);
                    base.Add(fbkEmployeeSummaryRow);
                }
            }
        }
        /// <summary>
        /// A default value contributes only the first id in FbkTypIds. An explicit value
        /// contributes each entry's id except the view's FirstFdbTypId, so that id is collected
        /// only when it appears as a default's first id.
        /// </summary>
        public void SearchFbkTypIds(FbkTypeEmployeeValue fbkTypeEmployeeValue)
		{
			if (fbkTypeEmployeeValue != null )
			{
				if (!fbkTypeEmployeeValue.IsDefaultValue)
				{
                    foreach (FTEValue ftevalue in fbkTypeEmployeeValue.Values)
					{
						if (ftevalue.IdFbt != this.fbkEmployeeView.FirstFdbTypId)
						{
							this.idsFbkTyps.Add(ftevalue.IdFbt);
						}
					}
				}
				else if (fbkTypeEmployeeValue.FbkTypIds.Count > 0)
				{
					this.idsFbkTyps.Add(fbkTypeEmployeeValue.FbkTypIds.ElementAt<int>(0));
				}
			}
		}

		/// <summary>
		/// Uses the same branching as SearchFbkTypIds: a default value yields MaxTimeDefault when
		/// its first id matches, otherwise the matching entries' Time values are summed. For
		/// example, entries (3, 2.0), (3, 1.5) and (4, 1.0) give 3.5 for id 3. A null value gives
		/// 0.
		/// </summary>
		public double TimeCollection(int fbkTypId, FbkTypeEmployeeValue fbkTypeEmployeeValue)
		{
			double num = 0.0;
			if (fbkTypeEmployeeValue != null )
			{
				if (fbkTypeEmployeeValue.IsDefaultValue)
				{
					if (fbkTypeEmployeeValue.FbkTypIds.Count > 0)
					{
						if (fbkTypeEmployeeValue.FbkTypIds.ElementAt(0) == fbkTypId)
						{
							num += fbkTypeEmployeeValue.MaxTimeDefault;
						}
					}
				}
                else
				{
                    foreach (FTEValue ftevalue in fbkTypeEmployeeValue.Values)
					{
						if (ftevalue.IdFbt == fbkTypId)
						{
							num += ftevalue.Time;
						}
					}
				}
			}
			return num;
		}

		private void fbkEmployeeView_ListChanged(object sender, ListChangedEventArgs e)
		{
			// Other change types, such as a reset or a moved item, don't trigger a rebuild.
			if (e.ListChangedType != ListChangedType.ItemAdded && e.ListChangedType != ListChangedType.ItemChanged && e.ListChangedType != ListChangedType.ItemDeleted)
			{
				return;
			}
			this.Fill();
		}
	}
}
