/*
 * Wraps a native Offset and exposes its Dx, Dy and Dz components; each getter reads 0.0 and each
 * setter does nothing while obj is null, so an unset wrapper reads as a zero offset.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TOffset : Api.Model.TOffset
	{
		public override double Dx
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Offset)obj).Dx;
				}
				return 0.0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Offset)obj).Dx = value;
				}
			}
		}

		public override double Dy
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Offset)obj).Dy;
				}
				return 0.0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Offset)obj).Dy = value;
				}
			}
		}

		public override double Dz
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Offset)obj).Dz;
				}
				return 0.0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Offset)obj).Dz = value;
				}
			}
		}

		/// <summary>
		/// Starts from a new native Offset, so reads and writes reach a real object at once.
		/// </summary>
		public TOffset()
		{
			obj = new global::Tekla.Structures.Model.Offset();
		}

		public TOffset(object obj)
			: base(obj)
		{
		}
	}
}
