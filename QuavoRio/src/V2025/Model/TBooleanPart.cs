/*
 * Wraps a Tekla BooleanPart, adding the operative part and the boolean type on top of TBoolean's
 * Father. When obj is null, property reads return null or BOOLEAN_ADD and writes are dropped. The
 * model methods and SetOperativePart forward to the Tekla object without that check.
 */
using global::QuavoRio.Api.Model;
using global::Tekla.Structures.Model;
using global::Tekla.Structures.Model.UI;
using Newtonsoft.Json;
using QuavoRio.V2025.Model;
using System;

#pragma warning disable CA1711
namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TBooleanPart : TBoolean, IBooleanPart
	{
		public virtual IPart OperativePart
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				// A new TPart wrapper is made on each read.
				return new TPart(((global::Tekla.Structures.Model.BooleanPart)obj).OperativePart);
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BooleanPart)obj).OperativePart = (Part)value.Obj;
				}
			}
		}

		public virtual global::QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum Type
		{
			get
			{
				if (obj == null)
				{
					return global::QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum.BOOLEAN_ADD;
				}
				// Boolean types are matched between the QuavoRio and Tekla enums by underlying
				// number through GetName and Parse. A number the target enum lacks makes Parse
				// throw on the null name.
				return (global::QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum)Enum.Parse(
					typeof(global::QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum),
					Enum.GetName(typeof(global::QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum), ((global::Tekla.Structures.Model.BooleanPart)obj).Type));
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BooleanPart)obj).Type = (global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum)Enum.Parse(
						typeof(global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum),
						Enum.GetName(typeof(global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum), value));
				}
			}
		}

		public TBooleanPart() { obj = new global::Tekla.Structures.Model.BooleanPart(); }
		public TBooleanPart(object obj) : base(obj) { }
		public override bool Delete() =>
			((ModelObject)(global::Tekla.Structures.Model.BooleanPart)obj).Delete();
		public override bool Insert() =>
			((ModelObject)(global::Tekla.Structures.Model.BooleanPart)obj).Insert();
		public override bool Modify() =>
			((ModelObject)(global::Tekla.Structures.Model.BooleanPart)obj).Modify();
		public override bool Select() =>
			((ModelObject)(global::Tekla.Structures.Model.BooleanPart)obj).Select();
		/// <summary>
		/// The part is unwrapped from its Obj, which must be a Tekla Part. Unlike the OperativePart
		/// setter, this runs even when obj is null and then throws.
		/// </summary>
		public virtual bool SetOperativePart(IPart Part) =>
			((global::Tekla.Structures.Model.BooleanPart)obj).SetOperativePart((global::Tekla.Structures.Model.Part)Part.Obj);
	}
}
