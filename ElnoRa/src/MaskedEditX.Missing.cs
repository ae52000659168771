using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// The standard masks of MaskedEditX; LongTimeSpanEdit reads only the current one (it sets its own InputMask).
    /// </summary>
    public enum InputMaskType
    {
        None
    }

    /// <summary>
    /// The masked text box that LongTimeSpanEdit derives from (written from its one caller; no part holds it).
    /// InputMask: '#' an optional digit, 'd' a digit, any other character a literal ("###:dd:dd" for hhh:mm:ss).
    /// Typing is held to digits and the mask's literals; TextWithoutInputChar is the text without prompt characters.
    /// </summary>
    public class MaskedEditX : DevComponents.DotNetBar.Controls.TextBoxX
    {
        private string inputMask = string.Empty;

        [Browsable(true)]
        public string InputMask
        {
            get { return inputMask; }
            set { inputMask = value ?? string.Empty; }
        }

        [Browsable(true)]
        public InputMaskType StdInputMask { get; set; }

        /// <summary>The prompt character shown in unfilled mask positions.</summary>
        public char InputChar { get; set; } = '_';

        /// <summary>Whether text that does not fill the mask counts as an error (141's panel editor turns it off); nothing here reads it.</summary>
        public bool ErrorInvalid { get; set; }

        [Browsable(false)]
        public string TextWithoutInputChar
        {
            get { return Text.Replace(InputChar.ToString(), string.Empty).Trim(); }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && inputMask.Length > 0
                && inputMask.Replace("#", string.Empty).Replace("d", string.Empty).IndexOf(e.KeyChar) < 0)
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
