// Stand-in for DevComponents.DotNetBar.Charts.Style.EffectiveStyles of the DevComponents DotNetBar chart library
// (not served by any registry): the styles an element is drawn with, worked out
// from its own and its parents' (nothing is drawn: a renderer)

namespace DevComponents.DotNetBar.Charts.Style
{
    public class EffectiveStyles
    {
        public void InvalidateStyles()
        {
        }
    }
}
