/*
 * Handler signature receiving the sender and a PropertyCheckedEventArgs instance.
 */
namespace ValvoNia.Cad.Cam3D
{
	public delegate void PropertyCheckedEventHandler(object sender, PropertyCheckedEventArgs args);
}
