namespace ZalneBex.Enums.Logistics
{
	/// <summary>
	/// Loading direction of a logistics movement: Carrier is a loading at the installation, Exterior a loading outside
	/// (ElnoRa's SP_ImageCell shows an input and an output arrow). Values chosen.
	/// </summary>
	public enum LogicIoState
	{
		Carrier = 0,
		Exterior = 1
	}
}
