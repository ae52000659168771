using System;

namespace QuavoRio.Api.Model {
	/// <summary>
	/// Holds only the wrapped object; there is no empty constructor.
	/// </summary>
	public partial class TComponentInput: IComponentInput {
	}
}
