using System;
using System.Collections;
using QuavoRio.Api.Model.Welding;
using Tekla.Structures.Model.Welding;

namespace QuavoRio.V2023.Model.Welding
{
	/// <summary>
	/// Read-only geometry of a weld. Unlike the other wrappers, this type is not marked
	/// Serializable.
	/// </summary>
	public class TWeldGeometry : QuavoRio.Api.Model.Welding.TWeldGeometry
	{
		#region Public Properties
		/// <summary>
		/// Returns the Tekla list itself, so changes made to it go to the wrapped object; the
		/// fallback is null rather than an empty list.
		/// </summary>
		public override ArrayList Polygons
		{
			get
			{
				if(this.obj != null)
					return ((WeldGeometry)obj).Polygons;
				else
					return null;
			}
		}
		public override WeldSeamPositionEnum Position
		{
			get
			{
				if(this.obj != null)
					return (WeldSeamPositionEnum)Enum.Parse(typeof(WeldSeamPositionEnum), Enum.GetName(typeof(WeldSeamPositionEnum), ((WeldGeometry)obj).Position));
				else
					return WeldSeamPositionEnum.SEAM_ABOVE;
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Leaves obj unset, so all reads return their fallbacks.
		/// </summary>
		public TWeldGeometry() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance that wraps an existing weld geometry object.
		/// </summary>
		/// <param name="obj"> The wrapped weld geometry object</param>
		public TWeldGeometry (Object obj)
		{
			this.obj = obj;
		}
		#endregion
	}
}
