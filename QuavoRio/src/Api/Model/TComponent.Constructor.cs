/*
 * Gives TComponent a constructor that takes component input; its body is empty.
 */
using System;
using Tekla.Structures.Model;

namespace QuavoRio.Api.Model {
	public partial class TComponent: TBaseComponent,IComponent {
		public TComponent(IComponentInput I) {
		}
	}
}
