namespace ElnoRa.Data
{
    /// <summary>
    /// Hosts a WPF timeline chart (Gantt, load or schedule chart of 141's plan screens) on a Windows Forms screen.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public abstract class TimeLineView<T> : ElnoRa.WpfHostControl<T> where T : System.Windows.UIElement
    {
    }
}
