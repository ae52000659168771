/*
 * Describes a transformation step that places a part's origin at a named position, Default unless
 * set. GetTransformation hands Cam3DHelper both this item and the profile item found through the
 * parent chain.
 */
using System;
using System.Diagnostics;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.Cam3DItemData
{
	[DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.type}, Origin={this.origin}]")]
	public class Cam3DItemOrigin : Cam3DItemTransformation
	{
		private OriginType origin;

		public OriginType Origin
		{
			get { return origin; }
			set { origin = value; }
		}

		public Cam3DItemOrigin()
		{
			type = TransformationType.Origin;
			origin = OriginType.Default;
		}

		public Cam3DItemOrigin(OriginType origin)
			: this()
		{
			this.origin = origin;
		}

		public Cam3DItemOrigin(Cam3DItemOrigin clone)
			: base(clone)
		{
			origin = clone.Origin;
		}

		public override object Clone()
		{
			return new Cam3DItemOrigin(this);
		}

		public override Transformation3D GetTransformation()
		{
			// GetProfileItem returns null when the item has no parent, so the helper can then
			// receive a null profile item.
			return Cam3DHelper.GetPartOriginTransformation(GetProfileItem(), this);
		}

		public static OriginType GetOriginByQuadrant(OriginType baseOrigin, QuadrantType quandrant)
		{
			// For TopRight, a top origin maps to the bottom one in the same column and back, e.g.
			// TopLeft gives BottomLeft; any other origin or quadrant returns the base origin
			// unchanged.
			if(quandrant == QuadrantType.TopRight)
			{
				switch(baseOrigin)
				{
					case OriginType.TopLeft:
						return OriginType.BottomLeft;

					case OriginType.TopMiddle:
						return OriginType.BottomMiddle;

					case OriginType.TopRight:
						return OriginType.BottomRight;

					case OriginType.BottomLeft:
						return OriginType.TopLeft;

					case OriginType.BottomMiddle:
						return OriginType.TopMiddle;

					case OriginType.BottomRight:
						return OriginType.TopRight;
				}
			}
			else if(quandrant == QuadrantType.TopLeft)
			{
				return baseOrigin;
			}

			return baseOrigin;
		}
	}
}
