// Stand-in for DevComponents.DotNetBar.Charts.Style.VisualStyles of the DevComponents DotNetBar chart library
// (not served by any registry): one style per state of an element.

namespace DevComponents.DotNetBar.Charts.Style
{
    public class VisualStyles<T> where T : new()
    {
        public T Default { get; } = new T();
        public T MouseOver { get; } = new T();
        public T Selected { get; } = new T();
        public T SelectedMouseOver { get; } = new T();
    }
}
