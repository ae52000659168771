using System;

namespace QuavoRio.V2021.Model
{
	/// <summary>
	/// BooleanPart presents a boolean operation to operative part. A single boolean operation
	/// is defined for the part in question.
	/// </summary>
	[Serializable]
	public class TBooleanPart : TBoolean, Api.Model.IBooleanPart
	{
		public TBooleanPart() { obj = new global::Tekla.Structures.Model.BooleanPart(); }
		public TBooleanPart(object obj) : base(obj) { }
		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.BooleanPart)obj).Delete();
		}
		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.BooleanPart)obj).Insert();
		}
		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.BooleanPart)obj).Modify();
		}
		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.BooleanPart)obj).Select();
		}
		public virtual bool SetOperativePart(Api.Model.IPart Part)
		{
			// Part must wrap a Tekla Part; a null Part throws here before Tekla is called.
			return ((global::Tekla.Structures.Model.BooleanPart)obj).SetOperativePart((global::Tekla.Structures.Model.Part)Part.Obj);
		}
		/// <summary>
		/// The operative part of the boolean
		/// </summary>
		public virtual Api.Model.IPart OperativePart
		{
			get
			{
				// With no underlying object this returns null rather than a wrapper; otherwise a
				// new TPart is made on each read, so two reads never return the same wrapper
				// instance.
				return ((obj == null) ? null : new TPart(((global::Tekla.Structures.Model.BooleanPart)obj).OperativePart));
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.BooleanPart)obj).OperativePart = (global::Tekla.Structures.Model.Part)value.Obj;
			}
		}
		/// <summary>
		/// The type of the boolean operation. The value of the attribute must be one of the
		/// following: BOOLEAN_ADD, BOOLEAN_CUT
		/// </summary>
		public virtual Api.Model.TBooleanPart.BooleanTypeEnum Type
		{
			get
			{
				// Maps by member name, not by numeric value: the Tekla value is named as an API
				// enum member and then parsed. A Tekla value with no matching API member name
				// makes Enum.GetName return null and Enum.Parse throw.
				return ((obj == null) ? Api.Model.TBooleanPart.BooleanTypeEnum.BOOLEAN_ADD : (Api.Model.TBooleanPart.BooleanTypeEnum)Enum.Parse(typeof(Api.Model.TBooleanPart.BooleanTypeEnum), Enum.GetName(typeof(Api.Model.TBooleanPart.BooleanTypeEnum), ((global::Tekla.Structures.Model.BooleanPart)obj).Type)));
			}
			set
			{
				// The API value is converted to the Tekla enum by name, so both enums must share
				// member names. A member missing on the Tekla side makes Enum.Parse throw.
				if (obj != null) ((global::Tekla.Structures.Model.BooleanPart)obj).Type = (global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum), value));
			}
		}
	}
}
