/*
 * Hole-making and pointing choices; Automatic and None are each enum's zero default.
 */
using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Plm
{
	public enum DrillingType
	{
		Automatic, Drilling, Punching, Both
	}

    public enum PointingType
    {
        None,
        Drilling,
        Scribing
    }
}
