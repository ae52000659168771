// Stand-in for DevComponents.DotNetBar.ExpandableSplitter of the DevComponents DotNetBar control library
// (not served by any registry): the Windows Forms splitter with a button that folds the control beside it.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ExpandableSplitter : Splitter
    {
        public Control ExpandableControl { get; set; }

        public bool Expandable { get; set; } = true;

        public bool Expanded
        {
            get { return ExpandableControl == null || ExpandableControl.Visible; }
            set
            {
                if (ExpandableControl != null)
                    ExpandableControl.Visible = value;
            }
        }

        public eSplitterStyle Style { get; set; }

        /// <summary>Whether a click anywhere on the splitter (not only on its button) folds the control.</summary>
        public bool ExpandActionClick { get; set; } = true;

        public Color BackColor2 { get; set; }

        public eColorSchemePart BackColor2SchemePart { get; set; }

        public eColorSchemePart BackColorSchemePart { get; set; }

        public Color ExpandFillColor { get; set; }

        public eColorSchemePart ExpandFillColorSchemePart { get; set; }

        public Color ExpandLineColor { get; set; }

        public eColorSchemePart ExpandLineColorSchemePart { get; set; }

        public Color GripDarkColor { get; set; }

        public eColorSchemePart GripDarkColorSchemePart { get; set; }

        public Color GripLightColor { get; set; }

        public eColorSchemePart GripLightColorSchemePart { get; set; }

        public Color HotBackColor { get; set; }

        public Color HotBackColor2 { get; set; }

        public eColorSchemePart HotBackColor2SchemePart { get; set; }

        public eColorSchemePart HotBackColorSchemePart { get; set; }

        public Color HotExpandFillColor { get; set; }

        public eColorSchemePart HotExpandFillColorSchemePart { get; set; }

        public Color HotExpandLineColor { get; set; }

        public eColorSchemePart HotExpandLineColorSchemePart { get; set; }

        public Color HotGripDarkColor { get; set; }

        public eColorSchemePart HotGripDarkColorSchemePart { get; set; }

        public Color HotGripLightColor { get; set; }

        public eColorSchemePart HotGripLightColorSchemePart { get; set; }
    }
}
