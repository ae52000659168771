namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
	/// <summary>
	/// Left = 0 and Right = 1 by position.
	/// </summary>
	public enum PartFunctionSide
	{
		/// <summary>
		/// Left
		/// </summary>
		Left,

		/// <summary>
		/// Right
		/// </summary>
		Right
	}
}
