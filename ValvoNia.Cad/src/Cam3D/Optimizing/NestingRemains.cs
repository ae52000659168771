/*
 * Holds a model's nesting remains and finds entries by value.
 */
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.Optimizing
{
	public class NestingRemains : Cam3DList<NestingRemain>
	{
        /// <summary>
        /// Returns a fresh list on each call, so adding to or removing from that list does not
        /// change this collection.
        /// </summary>
        public override List<NestingRemain> Items
        {
			get => new List<NestingRemain>(this);
        }
		
        public NestingRemains() : base(ItemType.NestingRemain)
		{ }

		public NestingRemains(NestingRemains clone) : base(clone)
		{
			for (int i = 0; i < clone.Count; i++) Add((NestingRemain)clone[i].Clone());
		}

		public override object Clone()
		{
			return new NestingRemains(this);
		}

		/// <summary>
		/// Returns the first item that is equal under the NestingRemain operator, so subclass
		/// fields are not compared.
		/// </summary>
		public NestingRemain FindItem(NestingRemain remain)
        {
            foreach (NestingRemain item in this)
			{
				if (item == remain) return item;
			}
			return null;
		}
	}
}
