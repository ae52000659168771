/*
 * Wraps a Tekla Model.Chamfer as the V2023 implementation of the API's TChamfer. Each property
 * reads or writes straight through to the Tekla chamfer and falls back to a neutral default when
 * no object is held. The type enum is moved between the two enum types by matching member names,
 * so both sides must keep the same set of names.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	using Geometry3d = global::Tekla.Structures.Geometry3d;
	using Model = global::Tekla.Structures.Model;
	using Catalogs = global::Tekla.Structures.Catalogs;

	[Serializable]
	public class TChamfer : QuavoRio.Api.Model.TChamfer {
		
		public override double DZ1{
			get{
                // With no wrapped chamfer, reads return 0 and writes are silently dropped, the
                // same as for DZ2, X and Y.
                if(this.obj == null) return 0;return ((Model.Chamfer)this.obj).DZ1;
			}
			set{
                if(this.obj != null) ((Model.Chamfer)this.obj).DZ1 = (System.Double)value;
			}
		}
		
		public override double DZ2{
			get{
                if(this.obj == null) return 0;return ((Model.Chamfer)this.obj).DZ2;
			}
			set{
                if(this.obj != null) ((Model.Chamfer)this.obj).DZ2 = (System.Double)value;
			}
		}
		
		public override TChamfer.ChamferTypeEnum Type{
			get{
                // The Tekla type is turned into its name and parsed into the wrapper enum; for
                // example, a Tekla member named CHAMFER_NONE maps to the wrapper's CHAMFER_NONE,
                // whatever the numeric values. A null obj returns CHAMFER_NONE.
                if(this.obj == null) return TChamfer.ChamferTypeEnum.CHAMFER_NONE;return (TChamfer.ChamferTypeEnum)Enum.Parse(typeof(TChamfer.ChamferTypeEnum), Enum.GetName(typeof(TChamfer.ChamferTypeEnum), ((Model.Chamfer)this.obj).Type));
			}
			set{
                if(this.obj != null) ((Model.Chamfer)this.obj).Type = (Model.Chamfer.ChamferTypeEnum)Enum.Parse(typeof(Model.Chamfer.ChamferTypeEnum), Enum.GetName(typeof(Model.Chamfer.ChamferTypeEnum), value));
			}
		}
		
		public override double X{
			get{
                if(this.obj == null) return 0;return ((Model.Chamfer)this.obj).X;
			}
			set{
                if(this.obj != null) ((Model.Chamfer)this.obj).X = (System.Double)value;
			}
		}
		
		public override double Y{
			get{
                if(this.obj == null) return 0;return ((Model.Chamfer)this.obj).Y;
			}
			set{
                if(this.obj != null) ((Model.Chamfer)this.obj).Y = (System.Double)value;
			}
		}
		
		public TChamfer(){
            this.obj = new Model.Chamfer();
		}
		
		public TChamfer(double X, double Y, TChamfer.ChamferTypeEnum Type){
            // The Tekla chamfer is built directly from X, Y and the type, which is converted by
            // name the same way the Type setter does.
            this.obj = new Model.Chamfer(X, Y, (Model.Chamfer.ChamferTypeEnum)Enum.Parse(typeof(Model.Chamfer.ChamferTypeEnum), Enum.GetName(typeof(Model.Chamfer.ChamferTypeEnum), Type)));
		}

		/// <summary>
		/// Hands an existing Tekla chamfer to the base class without copying.
		/// </summary>
		public TChamfer(object obj) : base(obj){
		}
	}
}
