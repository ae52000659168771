/*
 * Address roles numbered 0 to 5, with Other set apart at -1.
 */
namespace Jalvavel.Interfaces.Plm.Kiss.File
{
	internal enum AddressDescription
	{
		Other = -1,
		Owner = 0,
		Architect = 1,
		Engineer = 2,
		General = 3,
		Erector = 4,
		JobSite = 5
	}
}
