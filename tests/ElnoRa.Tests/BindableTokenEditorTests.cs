using DevComponents.DotNetBar.Controls;
using ElnoRa;
using Xunit;

namespace ElnoRa.Tests
{
    public class BindableTokenEditorTests
    {
        [Fact]
        public void The_value_selects_the_tokens_by_tag_and_follows_the_selection()
        {
            using (var editor = new BindableTokenEditor())
            {
                var a = new EditToken("A") { Tag = 1 };
                var b = new EditToken("B") { Tag = 2 };
                var c = new EditToken("C") { Tag = 3 };
                editor.Tokens.Add(a);
                editor.Tokens.Add(b);
                editor.Tokens.Add(c);

                editor.Value = "3,1,9";
                Assert.Equal(new[] { a, c }, editor.SelectedTokens);

                editor.SelectedTokens.Add(b);
                Assert.Equal("1,3,2", editor.Value);
            }
        }

        [Fact]
        public void Clearing_the_bound_value_clears_the_selection()
        {
            using (var editor = new BindableTokenEditor())
            {
                editor.Tokens.Add(new EditToken("A") { Tag = 1 });
                editor.Value = "1";

                editor.Value = null;
                Assert.Empty(editor.SelectedTokens);
            }
        }
    }
}
