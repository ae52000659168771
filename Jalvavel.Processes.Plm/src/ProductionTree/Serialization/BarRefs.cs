/*
 * List of bar references whose lookups scan in order and return the first match or null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
	[Serializable]
	[XmlRoot("Bars")]
	public class BarRefs : List<BarRef>
	{
		public BarRef GetById(string id)
		{
			for (int i = 0; i < base.Count; i++)
			{
				if (base[i].BarRefId == id)
				{
					return base[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Matches only on the first part of each bar and reads InternalBar of every entry it
		/// passes, so each of those entries must be linked.
		/// </summary>
		public BarRef GetByPartId(string id)
		{
			for (int i = 0; i < base.Count; i++)
			{
				BarParts barParts = base[i].InternalBar.BarParts;
				if (barParts != null && barParts.Count > 0 && base[i].InternalBar.BarParts[0].PartId == id)
				{
					return base[i];
				}
			}
			return null;
		}

		/// <summary>
		/// New references start with serializeToolingTimes false and zero times, so only the link
		/// to the bar is carried over.
		/// </summary>
		public void CopyRangeFromInternalBar(IEnumerable<BarRef> collection)
		{
			using (IEnumerator<BarRef> enumerator = collection.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					BarRef current = enumerator.Current;
					BarRef item = new BarRef(current.InternalBar);
					Add(item);
				}
			}
		}
	}
}
