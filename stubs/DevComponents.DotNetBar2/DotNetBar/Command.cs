// Stand-in for DevComponents.DotNetBar.Command of the DevComponents DotNetBar control library
// (not served by any registry): a command with the text and image of the items that run it; Execute raises Executed.
using System;
using System.ComponentModel;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class Command : Component, ICommand
    {
        public Command()
        {
        }

        public Command(IContainer container)
        {
            container.Add(this);
        }

        public event EventHandler Executed;

        public string Name { get; set; } = "";

        public string Text { get; set; } = "";

        public Image Image { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Checked { get; set; }

        public object CommandParameter { get; set; }

        public virtual void Execute(ICommandSource commandSource)
        {
            Executed?.Invoke(commandSource, EventArgs.Empty);
        }
    }
}
