/*
 * Base for an ordered list of transformation steps tied to a CAM 3D item id, -1 until set. Derived
 * classes supply the owning item and the profile item that the steps look up.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.Cam3DItemData
{
	[DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, PartId={this.partId}, Cam3DItemTransformations={this.Transformations.Count}]")]
	public abstract class Cam3DItemTransformations : Cam3DList<Cam3DItemTransformation>
	{
		protected int cam3DItemId = -1;

		public override List<Cam3DItemTransformation> Items
		{
			// Returns a new list copy, so changing the result leaves this collection unchanged;
			// Geometries works the same way.
			get { return new List<Cam3DItemTransformation>(this); }
		}

		public int Cam3DItemId
		{
			get { return cam3DItemId; }
			set { cam3DItemId = value; }
		}

		public List<Cam3DItemTransformation> Geometries
		{
			get { return new List<Cam3DItemTransformation>(this); }
		}

		public Cam3DItemTransformations()
			: this(ItemType.Undefined)
		{
		}

		public Cam3DItemTransformations(ItemType itemType)
			: base(itemType)
		{
			cam3DItemId = -1;
		}

		public Cam3DItemTransformations(int itemId)
			: this()
		{
			cam3DItemId = itemId;
		}

		public Cam3DItemTransformations(Cam3DItemTransformations clone)
			: base(clone)
		{
			cam3DItemId = clone.Cam3DItemId;

			// Each step is cloned before adding, so the copy shares no step objects with the
			// source.
			for(int i = 0; i < clone.Count; i++)
				Add((Cam3DItemTransformation)clone[i].Clone());
		}

		public abstract ICam3DItem GetCam3DItem();
		public abstract ValvoNia.Cad.Cam3D.ProfileItems.ProfileItem GetProfileItem();
	}
}
