// Stand-in for DevComponents.DotNetBar.Controls.DataNodeEventHandler of the DevComponents DotNetBar control
// library (not served by any registry).
namespace DevComponents.DotNetBar.Controls
{
    public delegate void DataNodeEventHandler(object sender, DataNodeEventArgs e);
}
