/*
 * Describes a transformation step that records which quadrant a part sits in, Default unless set.
 * It does not override GetTransformation, so it yields the base identity transformation.
 */
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.Cam3DItemData
{
	[DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.type}, Quadrant={this.quadrant}]")]
	public class Cam3DItemQuadrant : Cam3DItemTransformation
	{
		private QuadrantType quadrant;

		public QuadrantType Quadrant
		{
			get { return quadrant; }
			set { quadrant = value; }
		}

		public Cam3DItemQuadrant()
		{
			type = TransformationType.Quadrant;
			quadrant = QuadrantType.Default;
		}

		public Cam3DItemQuadrant(QuadrantType quadrant)
			: this()
		{
			this.quadrant = quadrant;
		}

		public Cam3DItemQuadrant(Cam3DItemQuadrant clone)
			: base(clone)
		{
			quadrant = clone.Quadrant;
		}

		public override object Clone()
		{
			return new Cam3DItemQuadrant(this);
		}

		/// <summary>
		/// Delegates to Cam3DItemOrigin so both classes use one quadrant-to-origin mapping.
		/// </summary>
		public static OriginType GetOriginByQuadrant(OriginType baseOrigin, QuadrantType quandrant)
		{
			return Cam3DItemOrigin.GetOriginByQuadrant(baseOrigin, quandrant);
		}
	}
}
