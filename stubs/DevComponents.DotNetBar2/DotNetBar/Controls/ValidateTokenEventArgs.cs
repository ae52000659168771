// Stand-in for DevComponents.DotNetBar.Controls.ValidateTokenEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): a token about to be selected, which a handler may refuse.
using System;

namespace DevComponents.DotNetBar.Controls
{
    public class ValidateTokenEventArgs : EventArgs
    {
        public ValidateTokenEventArgs(EditToken token, bool isNewToken)
        {
            Token = token;
            IsNewToken = isNewToken;
        }

        public EditToken Token { get; }

        /// <summary>Whether the token was typed rather than taken from the editor's Tokens.</summary>
        public bool IsNewToken { get; }

        public bool IsValid { get; set; } = true;
    }
}
