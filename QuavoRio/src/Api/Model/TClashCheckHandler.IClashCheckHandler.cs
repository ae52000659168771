using System;

namespace QuavoRio.Api.Model {
	/// <summary>
	/// Has only the constructor taking an object, so it cannot be built empty.
	/// </summary>
	public partial class TClashCheckHandler:IClashCheckHandler {
	}
}
