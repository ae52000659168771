// Stand-in for DevComponents.DotNetBar.Keyboard.Key of the DevComponents DotNetBar control library (not served by any
// registry): one key of a layout: its caption, the text it sends, its hint, size, style, the layout it belongs to and the
// layout it switches to (-1: none), and where it starts in its layout (line and offset).
namespace DevComponents.DotNetBar.Keyboard
{
    public class Key
    {
        public string Caption { get; set; }

        public string Info { get; set; }

        public string Hint { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public KeyStyle Style { get; set; }

        public int Layout { get; set; }

        public int ChangeToLayout { get; set; }

        public int Line { get; set; }

        public int Offset { get; set; }
    }
}
