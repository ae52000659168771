/*
 * Compares a reference tool list with a new one by key and stamps each tool's State as Delete,
 * Insert, Equal or Update. It can also pad each list with dummy clones of the other list's
 * unmatched tools. Compare sorts and changes the lists given to the constructor in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Fnc.Tools
{
	public class FncToolListComparer
	{
		List<FncTool> referenceList = null;
		List<FncTool> newList = null;

		List<FncTool> inserts = null;
		List<FncTool> deletes = null;
		List<FncTool> intersection = null;

		public List<FncTool> ReferenceList
		{
			get
			{
				return this.referenceList;
			}
		}

		public List<FncTool> NewList
		{
			get
			{
				return this.newList;
			}
		}

		public FncToolListComparer(List<FncTool> referenceList, List<FncTool> newList)
		{
			this.referenceList = referenceList;
			this.newList = newList;
		}

		public bool Compare(bool insertDummies = false)
		{
			var res = false;

			// Except and Intersect keep the order of their first sequence, so sorting here makes
			// deletes, inserts and the intersection come out sorted.
			this.referenceList.Sort();
			this.newList.Sort();

			// Triage des différences
			this.deletes = this.referenceList.Except(this.newList, new FncToolKeyComparer()).ToList();
			this.deletes.ForEach(t => { t.State = FncToolState.Delete; res = true; });

			this.inserts = this.newList.Except(this.referenceList, new FncToolKeyComparer()).ToList();
			this.inserts.ForEach(t => { t.State = FncToolState.Insert; res = true; });

			// Each set operation yields one tool per key, so when a list holds several tools with
			// one key, only the first is marked.
			this.intersection = this.referenceList.Intersect(this.newList, new FncToolKeyComparer()).ToList();

			foreach (var current in this.intersection)
			{
				var other = this.newList.FirstOrDefault(t => t.KeyEquals(current));

				if (other != null)
				{
					// == checks every compared field. Same TS, COD and DN with a different Speed
					// gives Update on both tools and makes Compare return true.
					if (other == current)
					{
						other.State = FncToolState.Equal;
						current.State = FncToolState.Equal;
						continue;
					}
					else
					{
						other.State = FncToolState.Update;
						current.State = FncToolState.Update;
						res = true;
						continue;
					}
				}

				current.State = FncToolState.Delete;
			}

			// Dummies are added only after all states are set. Re-sorting places each dummy at its
			// key's position, so both lists end up holding every key.
			if (insertDummies)
			{
				foreach (var t in this.deletes)
				{
					this.newList.Add(t.Clone(true));
				}

				this.newList.Sort();

				foreach (var t in this.inserts)
				{
					this.referenceList.Add(t.Clone(true));
				}

				this.referenceList.Sort();
			}

			return res;
		}

		/// <summary>Saves the compared list (053's workstation screen calls it after a successful compare; another version's member, whose work no part shows).</summary>
		public void Save()
		{
		    throw new NotImplementedException("FncToolListComparer.Save: the saving of a compared tool list is in no part.");
		}
	}
}
