/*
 * Wraps a Tekla Chamfer and exposes its X, Y, DZ1 and DZ2 values and its chamfer type, each read
 * by casting the inherited obj field. When obj is null, getters return 0.0 or CHAMFER_NONE and
 * setters do nothing. The three constructors create an empty Tekla chamfer, build one from X, Y
 * and a type, or adopt an existing object.
 */
using System;
using System.Xml.Serialization;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TChamfer : QuavoRio.Api.Model.TChamfer
	{
		[field: XmlIgnore]
		public override double DZ1
		{
			get
			{
				if (obj == null)
				{
					return 0.0;
				}
				return ((global::Tekla.Structures.Model.Chamfer)obj).DZ1;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Chamfer)obj).DZ1 = value;
				}
			}
		}

		[field: XmlIgnore]
		public override double DZ2
		{
			get
			{
				if (obj == null)
				{
					return 0.0;
				}
				return ((global::Tekla.Structures.Model.Chamfer)obj).DZ2;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Chamfer)obj).DZ2 = value;
				}
			}
		}

		[field: XmlIgnore]
		public override global::QuavoRio.Api.Model.TChamfer.ChamferTypeEnum Type
		{
			get
			{
				if (obj == null)
				{
					return global::QuavoRio.Api.Model.TChamfer.ChamferTypeEnum.CHAMFER_NONE;
				}
				// The Tekla type's underlying number is looked up among the QuavoRio enum's
				// members, and the name found is parsed back into a value. A number without a
				// match makes Parse throw on the null name.
				return (QuavoRio.Api.Model.TChamfer.ChamferTypeEnum)Enum.Parse(
					typeof(QuavoRio.Api.Model.TChamfer.ChamferTypeEnum),
					Enum.GetName(typeof(QuavoRio.Api.Model.TChamfer.ChamferTypeEnum), ((global::Tekla.Structures.Model.Chamfer)obj).Type));
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Chamfer)obj).Type = (global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum)Enum.Parse(
						typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum),
						Enum.GetName(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), value));
				}
			}
		}

		[field: XmlIgnore]
		public override double X
		{
			get
			{
				if (obj == null)
				{
					return 0.0;
				}
				return ((global::Tekla.Structures.Model.Chamfer)obj).X;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Chamfer)obj).X = value;
				}
			}
		}

		[field: XmlIgnore]
		public override double Y
		{
			get
			{
				if (obj == null)
				{
					return 0.0;
				}
				return ((global::Tekla.Structures.Model.Chamfer)obj).Y;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Chamfer)obj).Y = value;
				}
			}
		}

		public TChamfer() { obj = new global::Tekla.Structures.Model.Chamfer(); }
		/// <summary>
		/// The type is translated to the Tekla enum by number before the Tekla constructor runs. A
		/// failed mapping therefore throws here, and obj is not assigned.
		/// </summary>
		public TChamfer(double X, double Y, global::QuavoRio.Api.Model.TChamfer.ChamferTypeEnum Type)
		{
			obj = new global::Tekla.Structures.Model.Chamfer(
				X,
				Y,
				(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum)Enum.Parse(
					typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum),
					Enum.GetName(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Type)));
		}
		public TChamfer(object obj) : base(obj) { }
	}
}
