// TvDbDorrevikExplorer: the stock tree of the stock explorer DorrevikExplorer (its designer creates it as "tvDb");
// in no part. Written from its callers (DorrevikExplorer's pieces): it is the stock tree TvStock, with the
// names the explorer uses for its binding source (DataSource) and its nesting type (held; the tree groups
// its nodes after the bound table's own nesting type).
using System.Windows.Forms;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class TvDbDorrevikExplorer : TvStock
    {
        public BindingSource DataSource
        {
            get { return BindingSource; }
            set { BindingSource = value; }
        }

        public NestingType NestingType { get; set; }

        // The tree's tool bar, held (the designer hides it).
        public bool ToolBarVisible { get; set; }
    }
}
