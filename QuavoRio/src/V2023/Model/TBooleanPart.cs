/*
 * Wraps a Tekla BooleanPart, a boolean whose effect comes from another part. OperativePart and
 * Type convert between wrapper and Tekla types on every access, and the lifecycle methods forward
 * to the Tekla object. The parameterless constructor creates a new Tekla BooleanPart, so the
 * operative part and type can be set before Insert.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	using Geometry3d = global::Tekla.Structures.Geometry3d;
	using Model = global::Tekla.Structures.Model;
	using Catalogs = global::Tekla.Structures.Catalogs;

	[Serializable]
	public class TBooleanPart : TBoolean,IBooleanPart {
		
		public virtual IPart OperativePart{
			get{
                // A new TPart is built around the Tekla operative part on each read, so wrapper
                // identity is not kept between reads.
                if(this.obj == null) return null;return new QuavoRio.V2023.Model.TPart(((Model.BooleanPart)this.obj).OperativePart);
			}
			set{
                if(this.obj != null) ((Model.BooleanPart)this.obj).OperativePart = (Model.Part)value.Obj;
			}
		}
		
		public virtual QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum Type{
			get{
                // The enum is converted by member name (GetName, then Parse), not by numeric
                // value, so both enums must define the same names; a null obj yields BOOLEAN_ADD.
                if(this.obj == null) return QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum.BOOLEAN_ADD;return (QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum), ((Model.BooleanPart)this.obj).Type));
			}
			set{
                // Same name-based mapping in the other direction, turning the wrapper enum value
                // into the Tekla BooleanPart.BooleanTypeEnum member of the same name.
                if(this.obj != null) ((Model.BooleanPart)this.obj).Type = (Model.BooleanPart.BooleanTypeEnum)Enum.Parse(typeof(Model.BooleanPart.BooleanTypeEnum), Enum.GetName(typeof(Model.BooleanPart.BooleanTypeEnum), value));
			}
		}
		
		public TBooleanPart():base(){
            this.obj = new Model.BooleanPart();
		}

		public TBooleanPart(object obj) : base(obj){
		}
		
		public override bool Delete(){
            return ((Model.BooleanPart)this.obj).Delete();
		}
		public override bool Insert(){
            return ((Model.BooleanPart)this.obj).Insert();
		}
		public override bool Modify(){
            return ((Model.BooleanPart)this.obj).Modify();
		}
		public override bool Select(){
            return ((Model.BooleanPart)this.obj).Select();
		}
		/// <summary>
		/// Part must be non-null and its Obj must be a Tekla Model.Part, or the cast throws.
		/// </summary>
		public virtual bool SetOperativePart(IPart Part){
            return ((Model.BooleanPart)this.obj).SetOperativePart((Model.Part)Part.Obj);
		}
		
	}
}
