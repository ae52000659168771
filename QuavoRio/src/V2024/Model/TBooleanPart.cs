/*
 * Wraps a Tekla BooleanPart, exposing its operative part and boolean type and forwarding the model
 * operations to it. Reads wrap Tekla values in new wrapper objects or map them into API enums,
 * writes unwrap through Obj, and an empty wrapper reads as null or BOOLEAN_ADD while ignoring
 * writes.
 */
using System;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;
using Tekla.Structures.Geometry3d;

namespace QuavoRio.V2024.Model
{
	[Serializable]
	public class TBooleanPart : TBoolean, IBooleanPart
	{
		#region Implements IBooleanPart

		public virtual IPart OperativePart
		{
			set { if (obj != null) ((global::Tekla.Structures.Model.BooleanPart)obj).OperativePart = (global::Tekla.Structures.Model.Part)value.Obj; }
			get
			{
				IPart P;
				// The part is wrapped as a plain TPart, so callers see only the IPart surface.
				if (obj == null) P = null; else P = new TPart(((global::Tekla.Structures.Model.BooleanPart)obj).OperativePart);
				return P;
			}
		}

		public virtual QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum Type
		{
			set
			{
				// Enum.GetName looks up value's underlying number among the Tekla enum's members
				// and Enum.Parse reads that name back, so the two enums meet by number; if Tekla
				// has no member with that number, GetName yields null and Enum.Parse throws.
				if (obj != null)
					((global::Tekla.Structures.Model.BooleanPart)obj).Type = (global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum), value));
			}
			get
			{
				QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum B;
				// The reverse mapping works the same way, from the Tekla number to the API member
				// with that number.
				if (obj == null) B = QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum.BOOLEAN_ADD; else B = ((QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum), ((global::Tekla.Structures.Model.BooleanPart)obj).Type)));
				return B;
			}
		}

		#endregion

		public TBooleanPart() 
		{
			obj = new global::Tekla.Structures.Model.BooleanPart();
		}

		public TBooleanPart(object obj) : base(obj) { }

		#region Implements IModelObject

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
		#endregion

		/// <summary>
		/// Unlike the OperativePart setter, this hands back the bool that Tekla returns and has no
		/// guard for an empty wrapper.
		/// </summary>
		public virtual bool SetOperativePart(IPart Part){ return ((global::Tekla.Structures.Model.BooleanPart)obj).SetOperativePart((global::Tekla.Structures.Model.Part)Part.Obj); }
	}
}
