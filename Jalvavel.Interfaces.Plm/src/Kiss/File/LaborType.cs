/*
 * Labor kinds; Other is -1, so the default value 0 is Cuts.
 */
namespace Jalvavel.Interfaces.Plm.Kiss.File
{
	internal enum LaborType
	{
		Other = -1, Cuts = 0, Holes, Copes, Camber, Burn, Weld
	}
}
