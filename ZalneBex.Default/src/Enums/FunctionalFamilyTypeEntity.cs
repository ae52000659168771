/*
 * Functional family kinds, with Default as 0 and Bolt as 1.
 */
namespace ZalneBex.Default.Enums;

public enum FunctionalFamilyTypeEntity
{
	Default = 0,
	Bolt = 1
}
