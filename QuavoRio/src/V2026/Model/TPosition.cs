/*
 * Exposes a library Position through the Api.Model.TPosition type. Each enum property converts
 * between the library's enum and the Api enum, and each offset passes doubles straight through.
 * With no wrapped object, getters return fixed defaults and setters do nothing.
 */
using System;

namespace QuavoRio.V2026.Model
{
	[Serializable]
	public class TPosition : Api.Model.TPosition
	{
		public override Api.Model.TPosition.DepthEnum Depth
		{
			get
			{
				if (obj == null)
				{
					return Api.Model.TPosition.DepthEnum.BEHIND;
				}
				else
				{
					// Enum.GetName looks up the library value by its underlying number among the
					// Api enum's names, and Parse turns that name into the Api member, so the
					// mapping follows numbers: a library value numbered 2 becomes whichever Api
					// member is numbered 2. A number with no Api name makes GetName return null
					// and Parse throw.
					return (Api.Model.TPosition.DepthEnum)Enum.Parse(typeof(Api.Model.TPosition.DepthEnum), Enum.GetName(typeof(Api.Model.TPosition.DepthEnum), ((global::Tekla.Structures.Model.Position)obj).Depth));
				}
			}
			set
			{
				// The same number-based mapping runs the other way, from the Api value into the
				// library enum, and it throws if the number has no library name.
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Position)obj).Depth = (global::Tekla.Structures.Model.Position.DepthEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Position.DepthEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Position.DepthEnum), value));
				}
			}
		}
		public override double DepthOffset
		{
			get
			{
				if (obj == null)
				{
					// Offsets read as 0.0 when nothing is wrapped, which callers cannot tell apart
					// from a real zero offset.
					return 0.0;
				}
				else
				{
					return ((global::Tekla.Structures.Model.Position)obj).DepthOffset;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Position)obj).DepthOffset = value;
				}
			}
		}
		public override Api.Model.TPosition.PlaneEnum Plane
		{
			get
			{
				if (obj == null)
				{
					return Api.Model.TPosition.PlaneEnum.LEFT;
				}
				else
				{
					return (Api.Model.TPosition.PlaneEnum)Enum.Parse(typeof(Api.Model.TPosition.PlaneEnum), Enum.GetName(typeof(Api.Model.TPosition.PlaneEnum), ((global::Tekla.Structures.Model.Position)obj).Plane));
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Position)obj).Plane = (global::Tekla.Structures.Model.Position.PlaneEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Position.PlaneEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Position.PlaneEnum), value));
				}
			}
		}
		public override double PlaneOffset
		{
			get
			{
				if (obj == null)
				{
					return 0.0;
				}
				else
				{
					return ((global::Tekla.Structures.Model.Position)obj).PlaneOffset;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Position)obj).PlaneOffset = value;
				}
			}
		}
		public override Api.Model.TPosition.RotationEnum Rotation
		{
			get
			{
				if (obj == null)
				{
					return Api.Model.TPosition.RotationEnum.BACK;
				}
				else
				{
					return (Api.Model.TPosition.RotationEnum)Enum.Parse(typeof(Api.Model.TPosition.RotationEnum), Enum.GetName(typeof(Api.Model.TPosition.RotationEnum), ((global::Tekla.Structures.Model.Position)obj).Rotation));
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Position)obj).Rotation = (global::Tekla.Structures.Model.Position.RotationEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Position.RotationEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Position.RotationEnum), value));
				}
			}
		}
		public override double RotationOffset
		{
			get
			{
				if (obj == null)
				{
					return 0.0;
				}
				else
				{
					return ((global::Tekla.Structures.Model.Position)obj).RotationOffset;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Position)obj).RotationOffset = value;
				}
			}
		}

		public TPosition()
		: base()
		{
			// The parameterless base constructor receives no object, so a new library Position is
			// assigned here after it runs.
			obj = new global::Tekla.Structures.Model.Position();
		}

		public TPosition(object obj)
		: base(obj)
		{
		}
	}
}
