// Stand-in for DevComponents.DotNetBar.ICommand of the DevComponents DotNetBar control library
// (not served by any registry): a command that items run.

namespace DevComponents.DotNetBar
{
    public interface ICommand
    {
        void Execute(ICommandSource commandSource);
    }
}
