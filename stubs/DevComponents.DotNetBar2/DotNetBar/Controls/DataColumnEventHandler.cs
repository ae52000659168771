// Stand-in for DevComponents.DotNetBar.Controls.DataColumnEventHandler of the DevComponents DotNetBar control
// library (not served by any registry).
namespace DevComponents.DotNetBar.Controls
{
    public delegate void DataColumnEventHandler(object sender, DataColumnEventArgs e);
}
