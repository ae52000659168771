// Stand-in for DevComponents.DotNetBar.CancelObjectValueEventHandler of the DevComponents DotNetBar control
// library (not served by any registry).
namespace DevComponents.DotNetBar
{
    public delegate void CancelObjectValueEventHandler(object sender, CancelObjectValueEventArgs e);
}
