/*
 * Describes a transformation step holding a rotation choice, None by default; GetTransformation
 * asks Cam3DHelper to build the transformation from that value alone, without the profile item.
 */
using System.Diagnostics;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.Cam3DItemData
{
	[DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.type}, Rotation={this.rotation}]")]
	public class Cam3DItemRotation : Cam3DItemTransformation
	{
		private RotationType rotation;

		public RotationType Rotation
		{
			get { return rotation; }
			set { rotation = value; }
		}

		public Cam3DItemRotation()
		{
			type = TransformationType.Rotation;
			rotation = RotationType.None;
		}

		public Cam3DItemRotation(RotationType rotation)
			: this()
		{
			this.rotation = rotation;
		}

		/// <summary>
		/// Chains to the base copy constructor, which copies the type, so the default constructor
		/// is not run.
		/// </summary>
		public Cam3DItemRotation(Cam3DItemRotation clone)
			: base(clone)
		{
			rotation = clone.Rotation;
		}

		public override Transformation3D GetTransformation()
		{
			return Cam3DHelper.GetPartRotationTransformation(rotation);
		}

		public override object Clone()
		{
			return new Cam3DItemRotation(this);
		}
	}
}
