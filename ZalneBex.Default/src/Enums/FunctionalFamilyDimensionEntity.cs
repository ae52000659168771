/*
 * How a functional family is dimensioned: per unit, by length, or by length and width.
 */
namespace ZalneBex.Default.Enums;

public enum FunctionalFamilyDimensionEntity
{
	Unitary = 0,
	Length = 1,
	LengthWidth = 2,
}
