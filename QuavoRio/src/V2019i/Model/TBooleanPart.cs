/*
 * Wraps a Tekla Structures BooleanPart behind IBooleanPart, adding the operative part and the
 * boolean type to TBoolean's Father. The model operations cast obj to BooleanPart and forward
 * without a null test. The two properties test obj first and fall back to null or BOOLEAN_ADD. The
 * operative part can be set either through SetOperativePart, which returns the platform's bool, or
 * through the OperativePart setter, which returns nothing.
 */
using System;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;
namespace QuavoRio.V2019i.Model
{
    [Serializable()]
    public class TBooleanPart : TBoolean, IBooleanPart
	{
		#region Constructors/Destructor
		public TBooleanPart()
		{
			// This constructor creates the platform object, since TBoolean's own default
			// constructor does not.
			obj = new global::Tekla.Structures.Model.BooleanPart();
		}
		public TBooleanPart(object obj):base(obj)
		{
		}
		#endregion
		#region Methods
        public override bool Delete() { return  ((global::Tekla.Structures.Model.BooleanPart)obj).Delete(); }
        public override bool Insert() { return  ((global::Tekla.Structures.Model.BooleanPart)obj).Insert(); }
        public override bool Modify() { return  ((global::Tekla.Structures.Model.BooleanPart)obj).Modify(); }
        public override bool Select() { return  ((global::Tekla.Structures.Model.BooleanPart)obj).Select(); }
		/// <summary>
		/// Part.Obj must be a platform Part, and a null Part throws NullReferenceException before
		/// the platform call.
		/// </summary>
		public virtual bool SetOperativePart(IPart Part) { return  ((global::Tekla.Structures.Model.BooleanPart)obj).SetOperativePart((global::Tekla.Structures.Model.Part)(Part.Obj)); }
		#endregion
		#region Properties
		/// <summary>
		/// Each read wraps the result in a new plain TPart; a write casts value.Obj to a platform
		/// Part, so a null value throws once obj is set.
		/// </summary>
		public virtual IPart OperativePart	{ get
			{	
				if (this.obj != null)
					return new TPart ( ((global::Tekla.Structures.Model.BooleanPart)obj).OperativePart);
				return null;
			}
			set
			{	
				if (this.obj != null)
					((global::Tekla.Structures.Model.BooleanPart)obj).OperativePart = (global::Tekla.Structures.Model.Part)value.Obj;
				
			}
		}
		/// <summary>
		/// Uses the same number-based enum mapping as the bolt-group enums: the platform value's
		/// number is looked up in the API enum, then parsed by name.
		/// </summary>
		public virtual QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum Type	{ get
			{	
				if (this.obj != null)
					return  (QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum), ((global::Tekla.Structures.Model.BooleanPart)obj).Type));
				return QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum.BOOLEAN_ADD;
			}
			set
			{	
				if (this.obj != null)
                    ((global::Tekla.Structures.Model.BooleanPart)obj).Type = (global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum), value));
				
			}
		}
		#endregion
	}
}
