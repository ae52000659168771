/*
 * A DotNetBar text box item that blocks typed characters listed in ForbiddenChar. The constructor
 * hooks KeyPress, and the handler marks a matching key as handled so it is not inserted.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ElnoRa
{
    public class SPTextBoxItem : TextBoxItem
    {

        #region Constants

        private const int WM_PASTE = 0x302;

        #endregion

        #region Public Propertys

        char[] _forbiddenChar;

        /// <summary>
        /// Characters rejected on key press.
        /// </summary>
        public char[] ForbiddenChar
        {
            get
            {
                return _forbiddenChar;
            }
            set
            {
                this._forbiddenChar = value;
            }
        }

        #endregion


        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public SPTextBoxItem()
            : base()
        {
            KeyPress += new KeyPressEventHandler(SPTextBoxItem_KeyPress);
        }

        void SPTextBoxItem_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A null array, the default, lets every character through, and so does an empty one.
            if (this._forbiddenChar != null)
            {
                for (int i = 0; i < this._forbiddenChar.Length; i++)
                {
                    if (e.KeyChar == this._forbiddenChar[i])
                    {
                        e.Handled = true;
                        // One match is enough, so the rest of the array is not scanned.
                        break;
                    }
                }
            }
        }

        #endregion

    }

}
