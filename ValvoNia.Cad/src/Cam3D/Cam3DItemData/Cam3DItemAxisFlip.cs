/*
 * Describes a transformation step that flips any mix of the X, Y and Z axes, kept as three
 * separate flags, all false by default. Building the actual 3D transformation is handed to
 * Cam3DHelper, which receives the whole item rather than just the flags.
 */
using System;
using System.Diagnostics;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.Cam3DItemData
{
	[DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.type}, X={this.axisX}, Y={this.axisY}, Z={this.axisZ}]")]
	public class Cam3DItemAxisFlip : Cam3DItemTransformation
	{
		private bool axisX;
		private bool axisY;
		private bool axisZ;

		public bool AxisX
		{
			get { return axisX; }
			set { axisX = value; }
		}

		public bool AxisY
		{
			get { return axisY; }
			set { axisY = value; }
		}

		public bool AxisZ
		{
			get { return axisZ; }
			set { axisZ = value; }
		}

		public Cam3DItemAxisFlip()
		{
			type = TransformationType.Flip;
			axisX = false;
			axisY = false;
			axisZ = false;
		}

		/// <summary>
		/// Chains to the default constructor first, so the type is already Flip before the three
		/// flags are stored.
		/// </summary>
		public Cam3DItemAxisFlip(bool axisX, bool axisY, bool axisZ)
			: this()
		{
			this.axisX = axisX;
			this.axisY = axisY;
			this.axisZ = axisZ;
		}

		/// <summary>
		/// Chains to the base copy constructor, which copies the type from the source, so the
		/// default constructor does not run here.
		/// </summary>
		public Cam3DItemAxisFlip(Cam3DItemAxisFlip clone)
			: base(clone)
		{
			axisX = clone.AxisX;
			axisY = clone.AxisY;
			axisZ = clone.AxisZ;
		}

		public override object Clone()
		{
			return new Cam3DItemAxisFlip(this);
		}

		public override Transformation3D GetTransformation()
		{
			return Cam3DHelper.GetPartAxisFlipTransformation(this);
		}
	}
}
