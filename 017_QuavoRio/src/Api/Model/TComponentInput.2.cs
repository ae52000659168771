using System;

namespace QuavoRio.Api.Model {
	/// <summary>
	/// Holds only the wrapped object; there is no empty constructor.
	/// </summary>
	[Serializable]
	public class TComponentInput: IComponentInput {
		protected object obj;

		public object Obj{
			get{
				return obj;
			}
		}

		public TComponentInput(object obj) {
			this.obj=obj;
		}
	}
}
