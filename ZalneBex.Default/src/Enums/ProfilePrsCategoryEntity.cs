/*
 * Each value is the ASCII code of its member's letter, for example B = 66 and U = 85.
 */
namespace ZalneBex.Default.Enums;

public enum ProfilePrsCategoryEntity
{
	B = 66,
	C = 67,
	H = 72,
	L = 76,
	O = 79,
	Q = 81,
	T = 84,
    U = 85
}
