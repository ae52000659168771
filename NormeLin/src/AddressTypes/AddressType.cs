/*
 * Holds an address type, identified only by its name, which starts empty.
 */
namespace NormeLin.AddressTypes;

public class AddressType
{
	public string Name { get; set; } = string.Empty;
}
