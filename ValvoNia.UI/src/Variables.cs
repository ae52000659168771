/*
 * Holds application-wide colour and element-style state for the DotNetBar-based UI, and switches
 * the whole look between the Sp2025 and Blue schemes. A switch goes through SetSoftStyle, which
 * sets the global StyleManager style and gives the Metro colour generator a base colour. It then
 * reloads the renderer's Office 2007 colour table and patches individual entries on it. The cached
 * table, the current scheme and the three ElementStyle instances are static, so every form reads
 * the same objects. InitStyle applies the scheme from the root parameters at startup without
 * raising SoftStyleChanged, while a change made through the SoftStyle setter does raise it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.WinForms.Drawing;
using Office2007ColorTable = DevComponents.DotNetBar.Rendering.Office2007ColorTable;
using ValvoNia.UI.Properties;
using ValvoNia.Base;
using DevComponents.DotNetBar.Metro.ColorTables;
using ValvoNia.Base.Constants;

namespace ValvoNia.UI
{
    /// <summary>
    /// Variables globales de couleur
    /// </summary>
    public static class Variables
    {
        #region Private fields

        /// <summary>
        /// These style instances are built once in the static constructor, and the getters hand out
        /// these same objects, so a change made by one caller is seen by every control that uses
        /// them.
        /// </summary>
        private static ElementStyle _propertyElementStyle;
        private static ElementStyle _localValuePropertyElementStyle;
        private static ElementStyle _categoryElementStyle;
        /// <summary>
        /// The current scheme starts as Blue, and the SoftStyle setter compares against it, so
        /// assigning Blue before anything else changes the scheme does nothing.
        /// </summary>
        private static Enums.ColorSchemePlm _softStyle;
        /// <summary>
        /// Cached renderer colour table, filled lazily by ColorTable and replaced by SetSoftStyle
        /// after each scheme change.
        /// </summary>
        private static Office2007ColorTable _coloTable;
        /// <summary>
        /// This field is only assigned in the static constructor, so TreeExpandLineColor always
        /// returns black.
        /// </summary>
        private static Color _TreeExpandLineColor;

        #endregion

        #region Public events

        /// <summary>
        /// Raised only from the SoftStyle setter after a real change; InitStyle does not raise it.
        /// As a static event it keeps its subscribers referenced until they unsubscribe.
        /// </summary>
        public static event EventHandler SoftStyleChanged;

        #endregion
        static Variables()
        {
            _propertyElementStyle = null;
            _localValuePropertyElementStyle = null;
            _categoryElementStyle = null;
            _softStyle = Enums.ColorSchemePlm.Blue;
            _coloTable = null;
            _TreeExpandLineColor = Color.Black;
            // Building these styles does not read the scheme, so they look the same under Sp2025
            // and Blue and are not rebuilt when the scheme changes.
            _propertyElementStyle = GetPropertyElementStyle();
            _localValuePropertyElementStyle = GetLocalValuePropertyElementStyle();
            _categoryElementStyle = GetCategoryElementStyle();
        }

        /// <summary>
        /// Couleur de fond pour les champs obligatoires
        /// </summary>
        public static Color ColorChampObligatoire
        {
            get
            {
                // Reads the fourth ribbon tab group entry, so the table must hold at least four of
                // them. Alpha is forced to 255 so the background is opaque even if the table
                // colour is translucent.
                return Color.FromArgb(255, ColorTable.RibbonTabGroupColors[3].Background.Start);
            }
        }

        /// <summary>
        /// Style pour les éléments de style
        /// </summary>
        public static ElementStyle PropertyElementStyle
        {
            get
            {
                return _propertyElementStyle;
            }
        }

        /// <summary>
        /// Style pour l'état des éléments dans les gestionnaires d'état
        /// </summary>
        public static ElementStyle LocalValuePropertyElementStyle
        {
            get
            {
                return _localValuePropertyElementStyle;
            }
        }

        /// <summary>
        /// Style pour la catégorie des éléments dans les gestionnaires
        /// </summary>
        public static ElementStyle CategoryElementStyle
        {
            get
            {
                return _categoryElementStyle;
            }
        }

        /// <summary>
        /// Style choisie pour l'application
        /// </summary>
        public static Enums.ColorSchemePlm SoftStyle
        {
            get
            {
                return _softStyle;
            }
            set
            {
                // The equality check stops a repeated assignment from reapplying the styles and
                // firing the event. SetSoftStyle runs before the event, so handlers already see
                // the updated colour table.
                if (_softStyle != value)
                {
                    SetSoftStyle(value);
                    OnSoftStyleChanged();
                }
            }
        }

        /// <summary>
        /// Couleur des lignes de l'expension des arbres
        /// </summary>
        public static Color TreeExpandLineColor
        {
            get
            {
                return _TreeExpandLineColor;
            }
        }

        /// <summary>
        /// Couleur pour les polices d'écriture dans les champs obligatoires
        /// </summary>
        public static Color ColorFontChampObligatoire
        {
            get
            {
                return Color.White;
            }
        }

        /// <summary>
        /// Init le style selon les paramètres
        /// </summary>
        public static void InitStyle()
        {
            // Calls SetSoftStyle directly rather than the setter, so the scheme is applied even
            // when it equals the initial Blue value, and no event is raised. For example, OldStyle
            // true gives Blue with base colour Sp2015.SpColor, and false gives Sp2025 with
            // DarkBlue.
            SetSoftStyle(Base.Variables.RootParameters.OldStyle ? Enums.ColorSchemePlm.Blue : Enums.ColorSchemePlm.Sp2025);
        }

        /// <summary>
        /// La color table Office 2007 utilisée par l'application
        /// </summary>
        public static Office2007ColorTable ColorTable
        {
            get
            {
                // This is a lazy read, and the explicit cast throws InvalidCastException if the
                // global renderer is not an Office2007Renderer. Once cached, the table is only
                // refreshed by SetSoftStyle.
                if (_coloTable == null)
                    _coloTable = ((Office2007Renderer)GlobalManager.Renderer).ColorTable;
                return _coloTable;
            }
        }

        /// <summary>
        /// Couleur de base associée au logo après un changement de style dans l'application
        /// </summary>
        public static Color SpColor
        {
            get
            {
                // Any scheme other than Sp2025 falls back to the Sp2015 colour, which matches the
                // base colour SetSoftStyle gives the colour generator for Blue.
                return _softStyle == Enums.ColorSchemePlm.Sp2025 ? ColorStyle.Sp2025.DarkBlue : ColorStyle.Sp2015.SpColor;
            }
        }

        /// <summary>
        /// Couleur claire associée au logo après un changement de style dans l'application
        /// </summary>
        public static Color SpColorLight
        {
            get
            {
                // The same rule applies as for SpColor: Sp2025 gets TelsazoGreen, and everything
                // else gets the Sp2015 light colour.
                return _softStyle == Enums.ColorSchemePlm.Sp2025 ? ColorStyle.Sp2025.TelsazoGreen : ColorStyle.Sp2015.SpColorLight;
            }
        }
        private static void SetSoftStyle(Enums.ColorSchemePlm e)
        {
            _softStyle = e;
            // Both supported schemes use the same Office2019Colorful style and differ only in the
            // generator base colour and the table patches below. Any other value throws with a
            // translated message.
            switch (e)
            {
                case Enums.ColorSchemePlm.Sp2025:
                    DevComponents.DotNetBar.StyleManager.Style = DevComponents.DotNetBar.eStyle.Office2019Colorful;
                    break;
                case Enums.ColorSchemePlm.Blue:
                    DevComponents.DotNetBar.StyleManager.Style = DevComponents.DotNetBar.eStyle.Office2019Colorful;
                    break;
                default:
                    throw new InvalidOperationException(Utils.T("ERROR00050"));
            }
            // The canvas colour is white in both cases, so only BaseColor distinguishes the two
            // generated palettes.
            var param = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            switch (e)
            {
                case Enums.ColorSchemePlm.Sp2025:
                    param.BaseColor = ColorStyle.Sp2025.DarkBlue;
                    param.CanvasColor = Color.White;
                    break;
                case Enums.ColorSchemePlm.Blue:
                    param.BaseColor = ColorStyle.Sp2015.SpColor;
                    param.CanvasColor = Color.White;
                    break;
                default:
                    throw new InvalidOperationException(Utils.T("ERROR00050"));
            }
            // Writing the parameters back through the setter hands the edited base and canvas
            // colours to the style manager. The table is re-read afterwards, so the cache and the
            // patches below target the table the renderer holds once the new parameters are set.
            DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters = param;
            _coloTable = ((Office2007Renderer)GlobalManager.Renderer).ColorTable;

            // These per-scheme patches run after the table is reloaded, so they are written to the
            // freshly read table.
            switch (e)
            {
                case Enums.ColorSchemePlm.Sp2025:
                    _coloTable.QuickAccessToolbar.QatCustomizeMenuLabelText = System.Drawing.Color.Black;
                    _coloTable.ButtonItemColors[0].Checked.Background.Start = ColorStyle.Sp2025.LemonLight;
                    _coloTable.ButtonItemColors[0].Checked.Text = System.Drawing.Color.Black;
                    _coloTable.ButtonItemColors[0].Expanded.Text = System.Drawing.Color.Black;
                    _coloTable.ButtonItemColors[0].Expanded.Background = new LinearGradientColorTable(ColorStyle.Sp2025.LemonLight);
                    // Each side-bar state gets a new collection holding a single blend at position
                    // 0, which paints that state flat in one colour.
                    _coloTable.SideBar.SideBarPanelItemExpanded.Colors = new BackgroundColorBlendCollection();
                    _coloTable.SideBar.SideBarPanelItemExpanded.Colors.Add(new BackgroundColorBlend(ColorStyle.Sp2025.LemonLight, 0f));
                    _coloTable.SideBar.SideBarPanelItemMouseOver.Colors = new BackgroundColorBlendCollection();
                    _coloTable.SideBar.SideBarPanelItemMouseOver.Colors.Add(new BackgroundColorBlend(ColorStyle.Sp2025.LemonGrey, 0f));
                    _coloTable.SideBar.SideBarPanelItemPressed.Colors = new BackgroundColorBlendCollection();
                    _coloTable.SideBar.SideBarPanelItemPressed.Colors.Add(new BackgroundColorBlend(ColorStyle.Sp2025.LemonGrey, 0f));

                    // The hover and pressed states of headers and rows get single-colour gradient
                    // tables, so they paint flat in LemonLight, with LemonGrey borders where set.
                    _coloTable.DataGridView.ColumnHeaderSelectedMouseOverBackground = new LinearGradientColorTable(ColorStyle.Sp2025.LemonLight);
                    _coloTable.DataGridView.ColumnHeaderSelectedMouseOverBorder = ColorStyle.Sp2025.LemonGrey;
                    _coloTable.DataGridView.ColumnHeaderPressedBackground = new LinearGradientColorTable(ColorStyle.Sp2025.LemonLight);
                    _coloTable.DataGridView.ColumnHeaderPressedBorder = ColorStyle.Sp2025.LemonLight;
                    _coloTable.DataGridView.ColumnHeaderMouseOverBackground = new LinearGradientColorTable(ColorStyle.Sp2025.LemonLight);
                    _coloTable.DataGridView.ColumnHeaderMouseOverBorder = ColorStyle.Sp2025.LemonLight;
                    _coloTable.DataGridView.RowSelectedMouseOverBackground = new LinearGradientColorTable(ColorStyle.Sp2025.LemonLight);
                    _coloTable.DataGridView.RowSelectedMouseOverBorder = ColorStyle.Sp2025.LemonGrey;

                    // The chunk collection is edited in place, so clearing it first matters;
                    // without the clear, the two new blends would be appended after the existing
                    // ones.
                    _coloTable.ProgressBarItem.Chunk.Colors.Clear();
                    _coloTable.ProgressBarItem.Chunk.Colors.Add(new BackgroundColorBlend(ColorStyle.Sp2025.TelsazoGreen, 0f));
                    // The chunk runs from TelsazoGreen at position 0 to Lemon at position 1.
                    // Angle 0 makes the gradient horizontal, following the bar's fill direction.
                    _coloTable.ProgressBarItem.Chunk.Colors.Add(new BackgroundColorBlend(ColorStyle.Sp2025.Lemon, 1f));
                    _coloTable.ProgressBarItem.Chunk.LinearGradientAngle = 0;

                    // Kutup fills paint every selection style in solid LemonLight, and each one is
                    // paired with black text.
                    _coloTable.AdvTree.Selection.FullRowSelect.Fill = new Kutup(ColorStyle.Sp2025.LemonLight);
                    _coloTable.AdvTree.Selection.FullRowSelect.TextColor = System.Drawing.Color.Black;
                    _coloTable.AdvTree.Selection.HighlightCells.Fill = new Kutup(ColorStyle.Sp2025.LemonLight);
                    _coloTable.AdvTree.Selection.HighlightCells.TextColor = System.Drawing.Color.Black;
                    _coloTable.AdvTree.Selection.NodeMarker.Fill = new Kutup(ColorStyle.Sp2025.LemonLight);
                    _coloTable.AdvTree.Selection.NodeMarker.TextColor = System.Drawing.Color.Black;

                    _coloTable.SwitchButton.Default.OnTextColor = System.Drawing.Color.White;
                    break;
                case Enums.ColorSchemePlm.Blue:
                     // Blue keeps the generated values except for the QAT label colour and the
                     // checked button background start.
                     _coloTable.QuickAccessToolbar.QatCustomizeMenuLabelText = System.Drawing.Color.Black;
                    _coloTable.ButtonItemColors[0].Checked.Background.Start = ColorStyle.Sp2015.SpColorLight;
                    break;
                default:
                    throw new InvalidOperationException(Utils.T("ERROR00050"));
            }
        }

        #region Private methods

        /// <summary>
        /// A Fill that always paints one colour: CreatePen uses the requested width and CreateBrush
        /// ignores the bounds. Each call returns a new Pen or SolidBrush, which the caller owns and
        /// must dispose.
        /// </summary>
        class Kutup: Fill
        {
            Color _color;
            public Kutup(Color color)
            :base()
            {
                _color = color;
            }
            public override Pen CreatePen(int width)
            {
                return new System.Drawing.Pen(_color, width);
            }

            public override Brush CreateBrush(Rectangle bounds)
            {
                return new SolidBrush(_color);
            }
        }

        /// <summary>
        /// Définition du style 2015
        /// </summary>
        /// <returns></returns>
        private static ElementStyle GetPropertyElementStyle()
        {
            // Each call builds a new instance; the static constructor calls it once, and the
            // result is shared through PropertyElementStyle.
            return new ElementStyle()
            {
                Class = "",
                CornerType = DevComponents.DotNetBar.eCornerType.Square,
                Name = "Property",
                TextColor = SystemColors.ControlText,
            };
        }

        /// <summary>
        /// Définition du style
        /// </summary>
        /// <returns></returns>
        private static ElementStyle GetLocalValuePropertyElementStyle()
        {
            // Differs from the property style in its inactive-caption text colour and its bold
            // 8.25 pt Segoe UI font.
            return new ElementStyle()
            {
                Class = "",
                CornerType = DevComponents.DotNetBar.eCornerType.Square,
                Name = "LocalValueProperty",
                TextColor = SystemColors.InactiveCaptionText,
                Font = new Font("Segoe UI", 8.25F, FontStyle.Bold),
            };
        }

        /// <summary>
        /// Définition du style 2015
        /// </summary>
        /// <returns></returns>
        private static ElementStyle GetCategoryElementStyle()
        {
            // The colours are fixed RGB values that do not depend on the current scheme. The
            // 90-degree angle runs the gradient vertically from BackColor to BackColor2, and
            // one-pixel solid borders and one-pixel padding frame every side.
            return new ElementStyle()
            {
                BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250))))),
                BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(153)))), ((int)(((byte)(183))))),
                BackColorGradientAngle = 90,
                BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid,
                BorderBottomWidth = 1,
                BorderColor = System.Drawing.Color.DarkGray,
                BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid,
                BorderLeftWidth = 1,
                BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid,
                BorderRightWidth = 1,
                BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid,
                BorderTopWidth = 1,
                Class = "",
                CornerDiameter = 4,
                CornerType = DevComponents.DotNetBar.eCornerType.Square,
                Description = "gridpanel",
                Name = "GridPanelStyle",
                PaddingBottom = 1,
                PaddingLeft = 1,
                PaddingRight = 1,
                PaddingTop = 1,
                TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center,
                TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(86)))), ((int)(((byte)(113))))),
            };
        }

        private static void OnSoftStyleChanged()
        {
            // The null check covers the case with no subscribers; the sender is null because the
            // event belongs to a static class.
            if (SoftStyleChanged != null)
            {
                SoftStyleChanged(null, new EventArgs());
            }
        }

        public static Office2007ColorTable GetNewColorTable()
        {
            // The scheme enum is converted to eOffice2007ColorScheme by its underlying number, so
            // the result depends on both enums sharing values. Each call returns a fresh table,
            // separate from the cached ColorTable, that does not carry the patches made by
            // SetSoftStyle.
            return new Office2007ColorTable((eOffice2007ColorScheme)SoftStyle);
        }


        #endregion
    }
}
