/*
 * Holds a named location within a storage; StorageId starts at -1, not 0.
 */
using NormeLin.Lib;

namespace NormeLin.Locations;

public class Location : ILocationShared
{
	public string Name { get; set; } = string.Empty;
	public int StorageId { get; set; } = -1;
	public bool IsDefault { get; set; }
}
