/*
 * List of transforms that can be searched by ID, by input bar, or for an existing transform with
 * the same bar, machine and flags. CleanUp drops unconfirmed entries in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
	[Serializable]
	[XmlRoot("Transforms")]
	public class Transforms : List<Transform>
	{
		public Transforms()
		{
		}

		public Transforms(IEnumerable<Transform> collection)
			: base(collection)
		{
		}

		public Transform GetById(string id)
		{
			Transform result = null;
			foreach (Transform item in this)
			{
				if (item.TrfId == id)
				{
					result = item;
					break;
				}
			}
			return result;
		}

		public Transform GetExisting(string barRefId, string machineName, bool passThrough, bool didTransform, bool onlyCutForced)
		{
			return Find((Transform t) => t.InBar.BarRefId == barRefId && t.Machine.MachineName == machineName && t.PassThrough == passThrough && t.DidTransform == didTransform && t.OnlyCutForced == onlyCutForced);
		}

		/// <summary>
		/// Toolings match when both lists are empty or when they are equal item by item, in the
		/// same order, under ToolingComparer.
		/// </summary>
		public Transform GetExisting(string barRefId, string machineName, bool passThrough, bool didTransform, List<(int, int, int, int, bool, bool)> toolings)
		{
			return Find((Transform t) => t.InBar.BarRefId == barRefId && t.Machine.MachineName == machineName && t.PassThrough == passThrough && t.DidTransform == didTransform && ((t.Toolings.Count == 0 && toolings.Count == 0) || toolings.SequenceEqual(t.Toolings, new ToolingComparer())));
		}

		public void CleanUp()
		{
			// The index advances only when an entry is kept, because RemoveAt shifts the next
			// entry into slot i; for confirmed, unconfirmed, unconfirmed, confirmed this leaves
			// two entries.
			for (int i = 0; i < base.Count; )
			{
				if (base[i].Confirmed)
				{
					i++;
				}
				else
				{
					RemoveAt(i);
				}
			}
		}

		public List<Transform> GetByInBarId(string barRefId)
		{
			// Returns a new list, so later changes to this collection do not alter it.
			return new List<Transform>(this.Where((Transform trf) => trf.InBar.BarRefId == barRefId));
		}

		private class ToolingComparer : IEqualityComparer<(int, int, int, int, bool, bool)>
		{
			/// <summary>
			/// An Item1 of -1 on either side reduces the test to Item1 alone, so
			/// (-1,3,0,0,false,false) equals (-1,7,1,1,true,true) while -1 never equals any other
			/// value.
			/// </summary>
			public bool Equals((int, int, int, int, bool, bool) x, (int, int, int, int, bool, bool) y)
			{
				if (x.Item1 != -1 && y.Item1 != -1)
				{
					return x.Item1 == y.Item1
						&& x.Item2 == y.Item2
						&& x.Item3 == y.Item3
						&& x.Item4 == y.Item4
						&& x.Item5 == y.Item5
						&& x.Item6 == y.Item6;
				}
				return x.Item1 == y.Item1;
			}

			public int GetHashCode((int, int, int, int, bool, bool) obj)
			{
				return obj.GetHashCode();
			}
		}
	}
}
