/*
 * Describes a transformation step that moves a part by a 3D vector, a new Vector3D by default;
 * GetTransformation passes that vector to Cam3DHelper to build the transformation.
 */
using System;
using System.Diagnostics;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.Cam3DItemData
{
	[DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.type}, Offset={this.offset}]")]
	public class Cam3DItemOffset : Cam3DItemTransformation
	{
		private Vector3D offset;

		public Vector3D Offset
		{
			get { return offset; }
			set { offset = value; }
		}

		public Cam3DItemOffset()
		{
			type = TransformationType.Offset;
			offset = new Vector3D();
		}

		/// <summary>
		/// Stores the given vector as passed, after the default constructor has set the type to
		/// Offset.
		/// </summary>
		public Cam3DItemOffset(Vector3D offset)
			: this()
		{
			this.offset = offset;
		}

		public Cam3DItemOffset(Cam3DItemOffset clone)
			: base(clone)
		{
			// Uses the source offset's Clone rather than assigning the source's vector directly.
			offset = (Vector3D)clone.Offset.Clone();
		}

		public override object Clone()
		{
			return new Cam3DItemOffset(this);
		}

		public override Transformation3D GetTransformation()
		{
			return Cam3DHelper.GetPartOffsetTransformation(Offset);
		}
	}
}
