using System;
using System.Collections;
using QuavoRio.Api.Model;
using QuavoRio.Api.Model.Welding;
 
namespace QuavoRio.V2026.Model.Welding
{
	/// <summary>
	/// Weld geometry documentation.
	/// </summary>
	public class TWeldGeometry : QuavoRio.Api.Model.Welding.TWeldGeometry
	{
		/// <summary>
		/// List of polygons in the weld.
		/// </summary>
		public override ArrayList Polygons
		{
			get
			{
				if (obj != null)
				{
					// The API's own list is returned without copying, so changes the caller makes
					// to it reach the wrapped geometry.
					return ((global::Tekla.Structures.Model.Welding.WeldGeometry)obj).Polygons;
				}
				return null;
			}
		}
		/// <summary>
		/// Seam position information for a selected weld
		/// </summary>
		public override WeldSeamPositionEnum Position
		{
			get
			{
				if (obj != null)
				{
					// Conversion is by name, as in TWeld, so the seam position enums on both sides
					// must keep the same member names.
					return (WeldSeamPositionEnum)Enum.Parse(
						typeof(WeldSeamPositionEnum),
						Enum.GetName(typeof(WeldSeamPositionEnum),
						((global::Tekla.Structures.Model.Welding.WeldGeometry)obj).Position));
				}
				// SEAM_ABOVE is returned only when nothing is wrapped; it is not a real reading.
				return WeldSeamPositionEnum.SEAM_ABOVE;
			}
		}
		/// <summary>
		/// Construct a new instance of WeldGeometry
		/// </summary>
		public TWeldGeometry()
		{
		}
		/// <summary>
		/// Constructs a new instance of this wrapper with defined object
		/// representing the Tekla open API instance of this object.
		/// </summary>
		/// <param name="obj">Tekla Structures API instance of this object.</param>
		public TWeldGeometry(object obj)
		{
			// The parameterless constructor leaves obj null, so every property then returns its
			// fallback value.
			this.obj = obj;
		}
	}
}
