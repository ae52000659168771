using System;

namespace QuavoRio.V2021.Model
{
	/// <summary>
	/// object for clash checking
	/// </summary>
	[Serializable]
	public class TClashCheckHandler : Api.Model.TClashCheckHandler
	{
		public TClashCheckHandler(object obj) : base(obj) { }

		/// <summary>
		/// start clash check and block to continue code execution until process complete
		/// </summary>
		public override bool RunClashCheck() { return ((global::Tekla.Structures.Model.ClashCheckHandler)obj).RunClashCheck(); }

		/// <summary>
		/// stop clash checking
		/// </summary>
		/// <returns>true if stop request received, false otherwise</returns>
		public override bool StopClashCheck() { return ((global::Tekla.Structures.Model.ClashCheckHandler)obj).StopClashCheck(); }
	}
}
