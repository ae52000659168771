/*
 * Base for one transformation step: each step is itself a list of ICam3DItem, carries a
 * TransformationType, and yields an identity transformation unless a subclass overrides it.
 */
using System;
using System.Diagnostics;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.Cam3DItemData
{
	[DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.type}]")]
	public abstract class Cam3DItemTransformation : Cam3DList<ICam3DItem>
	{
		protected TransformationType type;

		public TransformationType Type
		{
			get { return type; }
			set { type = value; }
		}

		public Cam3DItemTransformation()
		{
			type = TransformationType.Default;
		}

		public Cam3DItemTransformation(Cam3DItemTransformation clone)
			: base(clone)
		{
			type = clone.Type;
		}

		public virtual Transformation3D GetTransformation()
		{
			return new Identity3D();
		}

		public ValvoNia.Cad.Cam3D.ProfileItems.ProfileItem GetProfileItem()
		{
			// The parent is cast through object to Cam3DItemTransformations, so a parent of
			// another type throws InvalidCastException; with no parent the result is null.
			if(ItemParent != null)
				return ((Cam3DItemTransformations)(object)ItemParent).GetProfileItem();
			else
				return null;
		}
	}
}
