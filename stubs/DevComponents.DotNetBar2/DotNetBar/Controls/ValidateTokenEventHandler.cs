// Stand-in for DevComponents.DotNetBar.Controls.ValidateTokenEventHandler of the DevComponents DotNetBar control library
// (not served by any registry).
namespace DevComponents.DotNetBar.Controls
{
    public delegate void ValidateTokenEventHandler(object sender, ValidateTokenEventArgs e);
}
