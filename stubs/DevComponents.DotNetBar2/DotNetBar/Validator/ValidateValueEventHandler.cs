// Stand-in for DevComponents.DotNetBar.Validator.ValidateValueEventHandler of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar.Validator
{
    public delegate void ValidateValueEventHandler(object sender, ValidateValueEventArgs e);
}
