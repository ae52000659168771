/*
 * Exposes a Tekla BoltHoleAttributes object through the QuavoRio API type. The object is kept in
 * the inherited obj field and cast back on every property access. The default constructor creates
 * a fresh Tekla object, while the object constructor adopts the one passed in. When obj is null,
 * getters return a fixed fallback (0.0 or HOLE_TYPE_OVERSIZED) and setters do nothing, so writes
 * to an empty wrapper are silently lost.
 */
using System;
using System.Xml.Serialization;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TBoltHoleAttributes : QuavoRio.Api.Model.TBoltHoleAttributes
	{
		[field: XmlIgnore]
		public override global::QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum HoleType
		{
			get
			{
				if (obj == null)
				{
					return QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED;
				}
				// Hole types cross between the two enums by number. GetName finds the member of
				// the target enum with the same underlying value, and Parse turns that name back
				// into a value. A number with no member in the target makes GetName return null,
				// and Parse then throws.
				return (QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum)Enum.Parse(
					typeof(QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum),
					Enum.GetName(typeof(QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum), ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).HoleType));
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltHoleAttributes)obj).HoleType = (global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum)Enum.Parse(
						typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum),
						Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum), value));
				}
			}
		}

		[field: XmlIgnore]
		public override double LongHoleX
		{
			get
			{
				if (obj == null)
				{
					return 0.0;
				}
				return ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).LongHoleX;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltHoleAttributes)obj).LongHoleX = value;
				}
			}
		}

		[field: XmlIgnore]
		public override double LongHoleY
		{
			get
			{
				if (obj == null)
				{
					return 0.0;
				}
				return ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).LongHoleY;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltHoleAttributes)obj).LongHoleY = value;
				}
			}
		}

		[field: XmlIgnore]
		public override double SlotOffsetX
		{
			get
			{
				if (obj == null)
				{
					return 0.0;
				}
				return ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).SlotOffsetX;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltHoleAttributes)obj).SlotOffsetX = value;
				}
			}
		}

		[field: XmlIgnore]
		public override double SlotOffsetY
		{
			get
			{
				if (obj == null)
				{
					return 0.0;
				}
				return ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).SlotOffsetY;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltHoleAttributes)obj).SlotOffsetY = value;
				}
			}
		}

		public TBoltHoleAttributes() { obj = new global::Tekla.Structures.Model.BoltHoleAttributes(); }
		public TBoltHoleAttributes(object obj) : base(obj) { }
	}
}
