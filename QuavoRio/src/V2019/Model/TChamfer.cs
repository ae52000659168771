/*
 * Wraps a Tekla Structures Chamfer: the constructors create the Tekla object or accept one into
 * obj, and each property reads and writes straight through to it. While obj is null, the getters
 * return 0 or CHAMFER_NONE and the setters do nothing, so a wrapper with no backing object can
 * still be read. The chamfer type passes between the Api and Tekla enum types through Enum.GetName
 * and Enum.Parse.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;
using Tekla.Structures;
using Tekla.Structures.Model;

namespace  QuavoRio.V2019.Model
{
	[System.SerializableAttribute]
	public class TChamfer : QuavoRio.Api.Model.TChamfer
	{

		public TChamfer()
        {
			obj= new global::Tekla.Structures.Model.Chamfer();
        }

	public TChamfer(double X, double Y, QuavoRio.Api.Model.TChamfer.ChamferTypeEnum Type)
        {
			// Enum.GetName looks up the name that Tekla's ChamferTypeEnum gives to Type's value,
			// and Enum.Parse turns that name into the Tekla value. If Tekla's enum has no member
			// for it, GetName returns null and Parse throws.
			obj= new global::Tekla.Structures.Model.Chamfer(X, Y, (global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum) Enum.Parse(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Type)));
        }

		public TChamfer( object obj ):base(obj)
		{
		}

		public override double DZ1
		{
			get 
			{
				// With no backing object the chamfer reads as zero; every property here repeats
				// this guard.
				if (obj == null)
					return 0d;
				return  ((global::Tekla.Structures.Model.Chamfer)obj).DZ1;
			} 
			set 
			{
				// A value set while obj is null is dropped without error.
				if (obj != null)
					((global::Tekla.Structures.Model.Chamfer)obj).DZ1=value;
			}
		}
		public override double DZ2
		{
			get 
			{
				if (obj == null)
					return 0d;
				return  ((global::Tekla.Structures.Model.Chamfer)obj).DZ2;
			} 
			set 
			{
				if (obj != null)
					((global::Tekla.Structures.Model.Chamfer)obj).DZ2=value;
			}
		}


		/// <summary>Value of the property is ChamferTypeEnum.</summary>
		public override QuavoRio.Api.Model.TChamfer.ChamferTypeEnum Type
        {
            get
            {
                if (obj == null)
                    return QuavoRio.Api.Model.TChamfer.ChamferTypeEnum.CHAMFER_NONE;
                // The same name round trip in the other direction: the Tekla type value is named
                // within the Api enum and parsed back into it.
                return (QuavoRio.Api.Model.TChamfer.ChamferTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TChamfer.ChamferTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TChamfer.ChamferTypeEnum), ((global::Tekla.Structures.Model.Chamfer)obj).Type));
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Chamfer)obj).Type = (global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), value));
            }
        }

		public override double X
		{
			get 
			{
				if (obj == null)
					return 0d;
				return  ((global::Tekla.Structures.Model.Chamfer)obj).X;
			} 
			set 
			{
				if (obj != null)
					((global::Tekla.Structures.Model.Chamfer)obj).X=value;
			}
		}

		public override double Y
		{
			get 
			{
				if (obj == null)
					return 0d;
				return  ((global::Tekla.Structures.Model.Chamfer)obj).Y;
			} 
			set 
			{
				if (obj != null)
					((global::Tekla.Structures.Model.Chamfer)obj).Y=value;
			}
		}

	}
}
