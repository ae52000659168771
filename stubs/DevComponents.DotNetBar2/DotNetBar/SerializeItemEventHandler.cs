// Stand-in for DevComponents.DotNetBar.SerializeItemEventHandler of the DevComponents DotNetBar
// control library (not served by any registry).
namespace DevComponents.DotNetBar
{
    public delegate void SerializeItemEventHandler(object sender, SerializeItemEventArgs e);
}
