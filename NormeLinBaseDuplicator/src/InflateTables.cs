/// <summary>
/// Holds the literal and distance trees the decoder walks, and MapSymbolToLength returns a fixed
/// negative for listed inputs and -1 otherwise.
/// </summary>
internal sealed class InflateTables
{
	internal FlowStateTwo LiteralTree;

	internal FlowStateTwo DistanceTree;

	public InflateTables()
	{
	}

	internal static int MapSymbolToLength(int value)
	{
		switch (value)
		{
		case 41:
			return -2;
		case 50:
			return -9;
		case 51:
			return -13;
		case 55:
			return -4;
		case 56:
			return -8;
		case 58:
			return -5;
		case 61:
			return -11;
		default:
			return -1;
		}
	}
}
