/*
 * Reports one clash result: two model objects, an overlap amount and a clash type, all read-only,
 * plus Obj, which holds whatever object the constructor was given.
 */
using System;

namespace QuavoRio.Api.Model {
	public class TClashCheckData:IClashCheckData {
		/// <summary>
		/// Each value is numbered explicitly, so CLASH_TYPE_INVALID is 0 and is what an unset type
		/// reads.
		/// </summary>
		public enum ClashTypeEnum{
			CLASH_TYPE_INVALID=0,
			CLASH_TYPE_ISINSIDE=1,
			CLASH_TYPE_EXACTMATCH=2,
			CLASH_TYPE_CLASH=3,
			CLASH_TYPE_MINDISTANCE=4,
			CLASH_TYPE_FAILEDSOLID=5,
			CLASH_TYPE_CUTTHROUGH=6,
			CLASH_TYPE_COMPLEXCLASH=7,
			CLASH_TYPE_FAILEDTEST=8
		}

		protected object obj;

		public object Obj {
			get {
				return obj;
			}
		}

		public virtual IModelObject Object1 {
			get{
				return object1;
			}
		}

		public virtual IModelObject Object2 {
			get{
				return object2;
			}
		}

		public virtual double Overlap {
			get{
				return overlap;
			}
		}

		public virtual ClashTypeEnum Type {
			get{
				return type;
			}
		}

		/// <summary>
		/// Because these are readonly, only a constructor or initializer of this class can assign
		/// them.
		/// </summary>
		private readonly IModelObject object1;
		private readonly IModelObject object2;
		private readonly double overlap;
		private readonly ClashTypeEnum type;

		public TClashCheckData() {
			obj=null;
		}

		public TClashCheckData(object obj) {
			this.obj = obj;
		}
	}
}
