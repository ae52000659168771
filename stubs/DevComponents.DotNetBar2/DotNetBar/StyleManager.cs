// Stand-in for DevComponents.DotNetBar.StyleManager of the DevComponents DotNetBar control library
// (not served by any registry): holds the application-wide style and colour parameters and, on each
// change, puts a renderer with a colour table generated from them into GlobalManager.Renderer.
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    public class StyleManager : Component
    {
        private static eStyle _style = eStyle.Office2019Colorful;
        private static MetroColorGeneratorParameters _parameters =
            new MetroColorGeneratorParameters(Color.White, Color.FromArgb(43, 87, 154));

        public StyleManager()
        {
        }

        public StyleManager(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>
        /// The instance view of Style, as a form's designer sets it.
        /// </summary>
        public eStyle ManagerStyle
        {
            get { return Style; }
            set { Style = value; }
        }

        /// <summary>
        /// The instance view of MetroColorGeneratorParameters, as a form's designer sets it.
        /// </summary>
        public MetroColorGeneratorParameters MetroColorParameters
        {
            get { return MetroColorGeneratorParameters; }
            set { MetroColorGeneratorParameters = value; }
        }

        public static eStyle Style
        {
            get { return _style; }
            set
            {
                _style = value;
                ApplyStyle();
            }
        }

        /// <summary>
        /// A value type: a copy is returned, and only assigning it back changes the colours.
        /// </summary>
        public static MetroColorGeneratorParameters MetroColorGeneratorParameters
        {
            get { return _parameters; }
            set
            {
                _parameters = value;
                ApplyStyle();
            }
        }

        private static void ApplyStyle()
        {
            GlobalManager.Renderer = new Office2007Renderer(new Office2007ColorTable(_parameters.CanvasColor, _parameters.BaseColor));
        }
    }
}
