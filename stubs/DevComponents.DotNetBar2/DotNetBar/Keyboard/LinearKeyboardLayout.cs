// Stand-in for DevComponents.DotNetBar.Keyboard.LinearKeyboardLayout of the DevComponents DotNetBar control library (not
// served by any registry): a layout built line by line, left to right; AddSpace leaves a gap, AddLine starts a new line.
namespace DevComponents.DotNetBar.Keyboard
{
    public class LinearKeyboardLayout : KeyboardLayout
    {
        private int line;
        private int offset;

        public void AddKey(string caption, string info = null, string hint = null, int width = 10, int height = 10, KeyStyle style = KeyStyle.Normal, int layout = -1, int changeToLayout = -1)
        {
            Keys.Add(new Key
            {
                Caption = caption,
                Info = info ?? caption,
                Hint = hint,
                Width = width,
                Height = height,
                Style = style,
                Layout = layout,
                ChangeToLayout = changeToLayout,
                Line = line,
                Offset = offset
            });
            offset += width;
        }

        public void AddSpace(int width)
        {
            offset += width;
        }

        public void AddLine()
        {
            line++;
            offset = 0;
        }
    }
}
