// Stand-in for DevComponents.DotNetBar.Controls.TokenEditor of the DevComponents DotNetBar control
// library (not served by any registry): the Windows Forms text box. It shows the selected tokens' texts joined by
// TextSeparator; text typed and left (or entered) is split on Separators and each piece, matched to Tokens by text or
// value, goes through ValidateToken before it joins SelectedTokens.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TokenEditor : TextBox
    {
        private bool updating;

        public TokenEditor()
        {
            SelectedTokens = new SelectedTokenCollection(this);
        }

        /// <summary>The style of the editor's background (class, corners); the stand-in holds it.</summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public Collection<EditToken> Tokens { get; } = new Collection<EditToken>();

        public Collection<EditToken> SelectedTokens { get; }

        /// <summary>Texts that end a typed token ("Space" and "Tab" name those keys).</summary>
        public List<string> Separators { get; } = new List<string> { ",", ";" };

        public string TextSeparator { get; set; } = ",";

        public bool AutoSizeHeight { get; set; } = true;

        public bool CheckBoxesVisible { get; set; }

        public bool DropDownButtonVisible { get; set; }

        public bool PopupCloseButtonVisible { get; set; }

        public bool EnterKeyValidatesToken { get; set; }

        public bool ValidateTokenTextOnLostFocus { get; set; }

        public bool RemoveTokenButtonVisible { get; set; } = true;

        /// <summary>Whether the popup keeps a size the user gave it (kept; the stand-in shows no popup).</summary>
        public bool PreservePopupSize { get; set; } = true;

        /// <summary>Whether the token popup is open (held; the stand-in shows no popup).</summary>
        public bool IsPopupOpen { get; set; }

        public event EventHandler SelectedTokensChanged;

        public event ValidateTokenEventHandler ValidateToken;

        protected virtual void OnSelectedTokensChanged(EventArgs e)
        {
            if (!updating)
                Text = string.Join(TextSeparator, SelectedTokens.Select(t => t.Text));
            SelectedTokensChanged?.Invoke(this, e);
        }

        protected virtual void OnValidateToken(ValidateTokenEventArgs e)
        {
            ValidateToken?.Invoke(this, e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (EnterKeyValidatesToken && e.KeyCode == Keys.Enter)
                ValidateText();
            base.OnKeyDown(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (ValidateTokenTextOnLostFocus)
                ValidateText();
            base.OnLeave(e);
        }

        private void ValidateText()
        {
            var separators = Separators.Select(s => s == "Space" ? " " : s == "Tab" ? "\t" : s).Append(TextSeparator).ToArray();
            var pieces = Text.Split(separators, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).Where(p => p.Length > 0);
            var chosen = new List<EditToken>();
            foreach (var piece in pieces)
            {
                var token = Tokens.FirstOrDefault(t => t.Text == piece || t.Value == piece);
                var args = new ValidateTokenEventArgs(token ?? new EditToken(piece), token == null);
                OnValidateToken(args);
                if (args.IsValid && !chosen.Contains(args.Token))
                    chosen.Add(args.Token);
            }
            if (chosen.SequenceEqual(SelectedTokens))
                return;
            updating = true;
            try
            {
                SelectedTokens.Clear();
                foreach (var token in chosen)
                    SelectedTokens.Add(token);
            }
            finally
            {
                updating = false;
            }
            OnSelectedTokensChanged(EventArgs.Empty);
        }

        private sealed class SelectedTokenCollection : Collection<EditToken>
        {
            private readonly TokenEditor owner;

            public SelectedTokenCollection(TokenEditor owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, EditToken item)
            {
                base.InsertItem(index, item);
                Changed();
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                Changed();
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                Changed();
            }

            protected override void SetItem(int index, EditToken item)
            {
                base.SetItem(index, item);
                Changed();
            }

            private void Changed()
            {
                if (!owner.updating)
                    owner.OnSelectedTokensChanged(EventArgs.Empty);
            }
        }
    }
}
