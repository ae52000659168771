// Stand-in for DevComponents.DotNetBar.Rendering.Office2007ColorTable of the DevComponents DotNetBar
// control library (not served by any registry): the colours the controls paint with, generated from
// a base colour and a canvas colour (a predefined scheme gives the base colour).
using System.Drawing;
using DevComponents.AdvTree.Display;
using DevComponents.WinForms.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007ColorTable
    {
        public Office2007ColorTable()
            : this(eOffice2007ColorScheme.Blue)
        {
        }

        public Office2007ColorTable(eOffice2007ColorScheme colorScheme)
            : this(Color.White, colorScheme == eOffice2007ColorScheme.Black ? Color.FromArgb(68, 68, 68) : Color.FromArgb(43, 87, 154))
        {
        }

        internal Office2007ColorTable(Color canvasColor, Color baseColor)
        {
            Color light = Blend(baseColor, canvasColor, 0.75f);
            Color medium = Blend(baseColor, canvasColor, 0.5f);

            // The contextual tab group colours, in the library's order.
            AddTabGroup("Default", medium);
            AddTabGroup("Magenta", Color.FromArgb(204, 62, 140));
            AddTabGroup("Green", Color.FromArgb(112, 173, 71));
            AddTabGroup("Orange", Color.FromArgb(237, 125, 49));
            AddTabGroup("Teal", Color.FromArgb(38, 161, 164));
            AddTabGroup("Red", Color.FromArgb(192, 80, 77));
            AddTabGroup("Yellow", Color.FromArgb(255, 192, 0));

            var button = new Office2007ButtonItemColorTable { Name = "Default" };
            button.Checked.Background = new LinearGradientColorTable(light);
            button.Checked.Text = baseColor;
            button.Expanded.Background = new LinearGradientColorTable(medium);
            button.Expanded.Text = canvasColor;
            ButtonItemColors.Add(button);

            QuickAccessToolbar.QatCustomizeMenuLabelText = baseColor;

            SideBar.SideBarPanelItemExpanded.Colors.Add(new BackgroundColorBlend(medium, 0f));
            SideBar.SideBarPanelItemMouseOver.Colors.Add(new BackgroundColorBlend(light, 0f));
            SideBar.SideBarPanelItemPressed.Colors.Add(new BackgroundColorBlend(medium, 0f));

            DataGridView.ColumnHeaderMouseOverBackground = new LinearGradientColorTable(light);
            DataGridView.ColumnHeaderMouseOverBorder = medium;
            DataGridView.ColumnHeaderPressedBackground = new LinearGradientColorTable(medium);
            DataGridView.ColumnHeaderPressedBorder = baseColor;
            DataGridView.ColumnHeaderSelectedMouseOverBackground = new LinearGradientColorTable(light);
            DataGridView.ColumnHeaderSelectedMouseOverBorder = medium;
            DataGridView.RowSelectedMouseOverBackground = new LinearGradientColorTable(light);
            DataGridView.RowSelectedMouseOverBorder = medium;

            ProgressBarItem.Chunk.Colors.Add(new BackgroundColorBlend(light, 0f));
            ProgressBarItem.Chunk.Colors.Add(new BackgroundColorBlend(baseColor, 1f));

            AdvTree.Selection.FullRowSelect.Fill = new SolidFill(medium);
            AdvTree.Selection.FullRowSelect.TextColor = canvasColor;
            AdvTree.Selection.HighlightCells.Fill = new SolidFill(medium);
            AdvTree.Selection.HighlightCells.TextColor = canvasColor;
            AdvTree.Selection.NodeMarker.Fill = new SolidFill(baseColor);
            AdvTree.Selection.NodeMarker.TextColor = canvasColor;

            SwitchButton.Default.OnTextColor = baseColor;

            CalendarView = new Office2007CalendarViewColorTable(light);
        }

        public Office2007RibbonTabGroupColorTableCollection RibbonTabGroupColors { get; } = new Office2007RibbonTabGroupColorTableCollection();

        public Office2007ButtonItemColorTableCollection ButtonItemColors { get; } = new Office2007ButtonItemColorTableCollection();

        public Office2007QuickAccessToolbarColorTable QuickAccessToolbar { get; set; } = new Office2007QuickAccessToolbarColorTable();

        /// <summary>The colours of the controls that keep the older colour scheme.</summary>
        public ColorScheme LegacyColors { get; set; } = new ColorScheme();

        public Office2007GalleryColorTable Gallery { get; set; } = new Office2007GalleryColorTable();

        public Office2007SideBarColorTable SideBar { get; set; } = new Office2007SideBarColorTable();

        public Office2007TabColorTable TabControl { get; set; } = new Office2007TabColorTable();

        public Office2007WarningBoxColorTable WarningBox { get; set; } = new Office2007WarningBoxColorTable();

        public Office2007DataGridViewColorTable DataGridView { get; set; } = new Office2007DataGridViewColorTable();

        public Office2007ProgressBarColorTable ProgressBarItem { get; set; } = new Office2007ProgressBarColorTable();

        public TreeColorTable AdvTree { get; set; } = new TreeColorTable();

        public Office2007SwitchButtonColorTable SwitchButton { get; set; } = new Office2007SwitchButtonColorTable();

        public Office2007FormColorTable Form { get; set; } = new Office2007FormColorTable();

        /// <summary>The fills of the calendar views (053's resource calendar and schedule screens darken and swap them).</summary>
        public Office2007CalendarViewColorTable CalendarView { get; set; }

        private void AddTabGroup(string name, Color color)
        {
            RibbonTabGroupColors.Add(new Office2007RibbonTabGroupColorTable { Name = name, Background = new LinearGradientColorTable(color) });
        }

        /// <summary>The colour lying the given share of the way from a to b.</summary>
        private static Color Blend(Color a, Color b, float share)
        {
            return Color.FromArgb(
                (int)(a.R + (b.R - a.R) * share),
                (int)(a.G + (b.G - a.G) * share),
                (int)(a.B + (b.B - a.B) * share));
        }
    }
}
