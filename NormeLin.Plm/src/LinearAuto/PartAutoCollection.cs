/*
 * Holds the parts of one automatic nesting run, and sorts them in place with comparers set up from
 * a bar length, a flag or a workstation. It also finds the highest category among its parts for a
 * bar length and caches it. Clone gives a new list of cloned parts with the same WsAuto.
 */
using System;
using System.Collections.Generic;

namespace NormeLin.Plm.LinearAuto
{
	public class PartAutoCollection : List<PartAuto>, ICloneable
	{
		public WsAuto WsAuto {
			get {
				return this.wsAuto;
			}
			set {
				this.wsAuto = value;
			}
		}
		public PartAutoCollection()
		{
		}
		public void SortByLength(bool repereMaxi)
		{
			PartAutoComparerLength comparer = new PartAutoComparerLength();
			comparer.RepereMaxi = repereMaxi;
			this.Sort(comparer);
		}
		/// <summary>
		/// The bar length is passed to the comparer, so the sort order can change with it.
		/// </summary>
		public void SortByLength(double lengthBar, bool repereMaxi)
		{
			PartAutoComparerLength partAutoComparerLength = new PartAutoComparerLength();
			partAutoComparerLength.LengthBar = lengthBar;
			partAutoComparerLength.RepereMaxi = repereMaxi;
			this.Sort(partAutoComparerLength);
		}
		public void SortForPacket(LinearAuto linearAuto, int wsId)
		{
			PartAutoComparerForPacket partAutoComparerForPacket = new PartAutoComparerForPacket();
			partAutoComparerForPacket.LinerAuto = linearAuto;
			partAutoComparerForPacket.WsId = wsId;
			this.Sort(partAutoComparerForPacket);
		}
		/// <summary>
		/// The result is cached per bar length and stays the same when parts are added or removed
		/// later; an empty collection gives -1.
		/// </summary>
		public int GetMaxCategory(double lengthBar)
		{
			int result = -1;
			if (!this.maxCategories.TryGetValue(lengthBar, out result)) {
				foreach (PartAuto item in this) {
					if (item.GetCategory(lengthBar) > result) {
						result = item.GetCategory(lengthBar);
					}
				}
				this.maxCategories.Add(lengthBar, result);
			}
			return result;
		}
		/// <summary>
		/// Each part is copied with PartAuto.Clone, so the copies still share their rows and lists.
		/// The new collection starts with an empty maxCategories cache.
		/// </summary>
		public object Clone()
		{
			PartAutoCollection partAutoCollection = new PartAutoCollection();
			partAutoCollection.WsAuto = this.wsAuto;
			foreach (PartAuto item in this) {
				partAutoCollection.Add((PartAuto)item.Clone());
			}
			return partAutoCollection;
		}
		private WsAuto wsAuto;
		private Dictionary<double, int> maxCategories = new Dictionary<double, int>();
	}
}
