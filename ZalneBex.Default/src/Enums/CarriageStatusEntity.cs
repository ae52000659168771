/*
 * Carriage states whose nonzero values are distinct powers of two, with Pending as 0.
 */
namespace ZalneBex.Default.Enums;

public enum CarriageStatusEntity
{
	Pending = 0,
	Checked = 1,
	Sent = 2,
	Delivered = 4,

	Invalid = 8,
	ToCheck = 16,
	ErrorOnSize = 32,
	ErrorOnWeight = 64,
	ErrorOnQty = 128,
	Prepared = 256,
	ErrorOnCompt = 512,
	ErrorOnProjectWeight = 1024
}
