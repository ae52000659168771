/*
 * Production object kinds from Bar 1 to Packet 6, with Feedback set apart at 100 and no member at
 * 0.
 */
namespace ZalneBex.Default.Enums;

public enum ProductionEntityTypeEntity
{
	Bar = 1,
	Part = 2,
	Bundle = 3,
	Stock = 4,
	BundleItem = 5,
	Packet = 6,
    Feedback = 100
}
