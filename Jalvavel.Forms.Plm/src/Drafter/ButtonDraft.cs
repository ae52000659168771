/*
 * A toolbar button that toggles its checked state on each click and carries a DraftMode value.
 */
using ElnoRa.Graphics;

namespace Jalvavel.Forms.Plm.Drafter
{
    public class ButtonDraft : DevComponents.DotNetBar.ButtonItem
    {
        DraftMode _draftMode;
        public DraftMode DraftMode { get { return _draftMode; } set { _draftMode = value; } }
        public ButtonDraft()
        {
            this.AutoCheckOnClick = true;
        }

    }
}
