using System;

namespace QuavoRio.Api.Model {
	/// <summary>
	/// Has only the constructor taking an object, so it cannot be built empty.
	/// </summary>
	[Serializable]
	public class TClashCheckHandler:IClashCheckHandler {
		protected object obj;
		public object Obj{
			get{
				return obj;
			}
		}

		public TClashCheckHandler(object obj) {
			this.obj=obj;
		}
	}
}
