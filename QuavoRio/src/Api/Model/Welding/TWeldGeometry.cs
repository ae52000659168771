using System;
using System.Collections;

namespace QuavoRio.Api.Model.Welding
{
	/// <summary>
	/// 2 dimensional representation of welding geometry at a one section in 3d integer model space.
	///
	/// When the WeldGeometry is created from TWelds, the polygons of all TWeld objects defined by the same logical weld are considered. Generally these are two polygons.
	///
	/// When the model is displayed in a vertical view, e.g.
	///
	/// X = 0 or
	/// Y = 0 or
	/// X + Y = 0,
	///
	/// the polygon points are transformed to 2 dimensions by omitting the coordinate perpendicular to the display plane. In such a case the Z-coordinate is omitted, e.g. point {50, 10, 0} in plane X = 0 is reduced into {10, 0}.
	///
	/// When weld is in a vertical plane and the display plane is horizontal, e.g. Z = 0 or no Cutplane, the Z-coordinate is used as is. In this case Z-values indicate the width of the weld throat or the leg width with fillet welds.
	/// other methods of pakkaa Tekla.Structures.Model.Operations.WeldGeometry
	/// </summary>
	[Serializable]
	public class TWeldGeometry : IWeldGeometry
	{
		/// <summary>
		/// The wrapped object is kept separately from polygons and position, and neither of them is
		/// read from it.
		/// </summary>
		protected object obj;

		/// <summary>
		/// The field is readonly and no constructor here assigns it, so Polygons always returns
		/// null, never an empty list.
		/// </summary>
		private readonly ArrayList polygons;
		/// <summary>
		/// This is also never assigned, so Position is always 0, which lies outside the declared
		/// values of 1 and 2.
		/// </summary>
		private readonly WeldSeamPositionEnum position;

		/// <summary>
		/// Enumerates the positions of a single weld seam
		/// </summary>
		public enum WeldSeamPositionEnum
		{
			/// <summary>
			/// 	Geometry above the seam
			/// </summary>
			SEAM_ABOVE = 1,

			/// <summary>
			/// 	Geometry below the seam
			/// </summary>
			SEAM_BELOW = 2,
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public TWeldGeometry() { }


		public TWeldGeometry(object obj)
		{
			// Only the wrapped reference is kept; polygons and the seam position are not copied
			// from it.
			this.obj = obj;
		}

		/// <summary>
		/// Gets the wrapped object
		/// </summary>
		public object Obj
		{
			get { return this.obj; }
		}

		/// <summary>
		/// Gets the geometry polygons of a section of welds.
		/// </summary>
		public virtual ArrayList Polygons
		{
			// The list instance itself is returned, so anything a caller adds to it would be
			// visible through this object.
			get
			{
				return this.polygons;
			}
		}

		/// <summary>
		/// Gets the seam position of a section of welds.
		/// </summary>
		public virtual WeldSeamPositionEnum Position
		{
			get
			{
				return this.position;
			}
		}
	}
}
