/*
 * Internal Ewx reference: Default at zero, then top, middle and bottom.
 */
namespace ValvoNia.Cad.DDX.Entity
{
	internal enum EwxRef
	{
        Default = 0,
        Top = 1,
        Middle = 2,
        Bottom = 3
	}
}
