// Stand-in for DevComponents.DotNetBar.Controls.SymbolBox of the DevComponents DotNetBar control library
// (not served by any registry): a control that shows one symbol; the stand-in draws the symbol's character
// centred in SymbolColor with the control's font (the library's symbol fonts are not in the stand-in).
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class SymbolBox : Control
    {
        private string _symbol = "";
        private Color _symbolColor = Color.Empty;

        public SymbolBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value ?? ""; Invalidate(); }
        }

        public Color SymbolColor
        {
            get { return _symbolColor; }
            set { _symbolColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_symbol.Length == 0)
                return;
            TextRenderer.DrawText(e.Graphics, _symbol, Font, ClientRectangle, _symbolColor.IsEmpty ? ForeColor : _symbolColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
