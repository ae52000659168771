/*
 * Event data for a tooling selection, holding views each mapped to a list of integers. View
 * returns the single entry only when exactly one exists, and Views returns the dictionary only
 * when several do; otherwise each returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Forms.Plm.Drafter
{
    public class PartToolingsSelectionEventArgs : EventArgs
    {

		private Dictionary<IToolingPropertyView, List<int>> views;

		public Tuple<IToolingPropertyView, List<int>> View
		{ 
			get
			{
				if (views != null && views.Count == 1) return new Tuple<IToolingPropertyView, List<int>>(views.Keys.First(), views[views.Keys.First()]);
				return null;
			}
		}

		public Dictionary<IToolingPropertyView, List<int>> Views
		{
			get
			{
				if (views != null && views.Count > 1) return views;
				return null;
			}
		}

		public PartToolingsSelectionEventArgs() 
		{
			views = null;
		}

		public PartToolingsSelectionEventArgs(Dictionary<IToolingPropertyView, List<int>> views)
		{
			this.views = views;
		}

    }
}
