// Stand-in for DevComponents.DotNetBar.Keyboard.FlatStyleRenderer of the DevComponents DotNetBar control library (not
// served by any registry): draws a keyboard's keys flat in its colour table's colours; here it holds its settings.
namespace DevComponents.DotNetBar.Keyboard
{
    public class FlatStyleRenderer
    {
        public VirtualKeyboardColorTable ColorTable { get; set; }

        public bool ForceAntiAlias { get; set; }
    }
}
