// Stand-in for DevComponents.DotNetBar.ICommandSource of the DevComponents DotNetBar control library
// (not served by any registry): an item that runs a command when it is used.

namespace DevComponents.DotNetBar
{
    public interface ICommandSource
    {
        ICommand Command { get; set; }

        object CommandParameter { get; set; }
    }
}
