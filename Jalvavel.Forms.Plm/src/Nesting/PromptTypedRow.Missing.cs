// PromptTypedRow: another version's prompt that shows a message over the rows of a typed table (the base nesting manager's
// load, FormNestingManager.Open, shows the changed fabrication job with OK/Cancel); in no part, written from that caller as a
// dialog. Its controls are in no piece, so the constructor throws.
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal sealed class PromptTypedRow : Form
    {
        public PromptTypedRow(string message, string caption, MessageBoxIcon icon, bool value1, MessageBoxButtons buttons, object tableDescription, bool value2)
        {
            throw new NotImplementedException("PromptTypedRow: its controls are in no piece");
        }
    }
}
