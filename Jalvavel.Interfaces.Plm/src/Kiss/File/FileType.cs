/*
 * Document kinds; None is -1, so the default value 0 is Estimate.
 */
namespace Jalvavel.Interfaces.Plm.Kiss.File
{
	internal enum FileType
	{
		None = -1,
		Estimate = 0,
		AdvancedBill = 1,
		FinalBill = 2,
		RevisedBill = 3,
		ChangeOrder = 4
	}
}
