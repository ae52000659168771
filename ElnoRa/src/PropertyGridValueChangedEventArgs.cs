/*
 * Handler signature that receives the sender and a PropertyGridValueChangedEventArgs instance.
 */
namespace ElnoRa
{
    public delegate void PropertyGridValueChangedEventHandler(object sender, PropertyGridValueChangedEventArgs e);
}
