// SP_Message: another version's message keys that the linear nesting manager (FormLinearNestingManager.DisposeCurrentNestingPreviewPanel) translates for the
// title of its "offcut in use" refusal; no part holds them (written from its caller). The key's text is in no part, so it throws.
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class SP_Message
    {
        internal static string OP_IsUsed => throw new NotSupportedException("SP_Message.OP_IsUsed: the message key is in no part");
    }
}
