// Stand-in for DevComponents.DotNetBar.Controls.EditToken of the DevComponents DotNetBar control library (not served by
// any registry): one token a TokenEditor offers or holds selected.
namespace DevComponents.DotNetBar.Controls
{
    public class EditToken
    {
        public EditToken(string value)
        {
            Value = value;
        }

        public EditToken(string value, string text)
        {
            Value = value;
            Text = text;
        }

        public string Value { get; set; }

        private string text;

        /// <summary>The text shown; the value when none is given.</summary>
        public string Text { get => text ?? Value; set => text = value; }

        public object Tag { get; set; }

        /// <summary>The symbol shown before the token's text, and its colour.</summary>
        public string Symbol { get; set; }

        public System.Drawing.Color SymbolColor { get; set; }

        /// <summary>The tooltip text shown over the token.</summary>
        public string Tooltip { get; set; }

        /// <summary>The image shown before the token's text.</summary>
        public System.Drawing.Image Image { get; set; }
    }
}
