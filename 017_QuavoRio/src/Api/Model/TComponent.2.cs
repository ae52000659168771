using System;
using Tekla.Structures.Model;

namespace QuavoRio.Api.Model {
	[Serializable]
	public class TComponent: TBaseComponent,IComponent {
		public TComponent() {
		}


		/// <summary>
		/// The input argument is not stored; this builds the same state as the empty constructor.
		/// </summary>
		public TComponent(IComponentInput I) {
		}

		public TComponent(object obj):base(obj) {
		}
	}
}
