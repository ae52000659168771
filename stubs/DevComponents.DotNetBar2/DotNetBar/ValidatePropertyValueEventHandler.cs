// Stand-in for DevComponents.DotNetBar.ValidatePropertyValueEventHandler of the DevComponents DotNetBar
// control library (not served by any registry).
namespace DevComponents.DotNetBar
{
    public delegate void ValidatePropertyValueEventHandler(object sender, ValidatePropertyValueEventArgs e);
}
