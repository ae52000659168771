using System.ComponentModel;

namespace Jalvavel.Processes.Plm.NotchTool
{
    /// <summary>
    /// One numeric notch tool setting that raises PropertyChanged when its value changes.
    /// </summary>
    public interface IToolParameter : INotifyPropertyChanged
    {
        double Value { get; set; }

        // Named by Tool, which forwards a parameter's change under the parameter's name (ToolParameter holds both).
        string Name { get; }

        event System.EventHandler ValueChanged;
    }
}
