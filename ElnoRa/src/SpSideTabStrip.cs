using Core = ValvoNia;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// Bandeau d'onglet de type lateral.
    /// </summary>
    public class SpSideTabStrip : SuperTabStrip
    {
        /// <summary>
        /// Largeur par défaut du bandeau d'onglets
        /// </summary>
        const int defaultWidth = 220;

        /// <summary>
        /// largeur du bandeau d'onglets
        /// </summary>
        int width = defaultWidth;

        /// <summary>
        /// Largeur du bandeau d'onglets
        /// </summary>
        [Browsable(true)]
        [Category("Contoso-Works")]
        [Description("Largeur.")]
        [DefaultValue(220)]
        public int Width
        {
            // Hides the inherited Control.Width; this is the unscaled design width, and the real
            // width follows from DPI scaling in UpdateTabStrip.
            get
            {
                return width;
            }
            set
            {
                bool flag = this.width != value;
                if (flag == true)
                {
                    this.width = value;
                    this.UpdateTabStrip();
                }
            }
        }

        /// <summary>
        /// Obtient la dimension fixe.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Size FixedTabSize
        {
            get
            {
                return base.FixedTabSize;
            }
        }

        /// <summary>
        /// Obtient la taille minimale.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            get
            {
                return base.MinimumSize;
            }
            // Setter left empty so the designer or callers cannot override the size fixed by
            // UpdateTabStrip.
            set
            {

            }
        }

        /// <summary>
        /// Obtient la taille maximale.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            get
            {
                return base.MaximumSize;
            }
            set
            {
            }
        }

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public SpSideTabStrip()
        {
            this.UpdateTabStrip();
        }

        /// <summary>
        /// Met à jour le bandeau d'onglet.
        /// </summary>
        private void UpdateTabStrip()
        {
            // Minimum and maximum are set to the same scaled width, which pins the strip width;
            // for example at 150% a width of 220 becomes 330.
            base.MinimumSize = Core.Base.DpiManager.GetDefault().Get(new Size(this.width, 0));
            // Tabs are 2 scaled pixels narrower than the strip; a height of 0 leaves the tab
            // height to the strip.
            base.FixedTabSize = new Size(base.MinimumSize.Width - Core.Base.DpiManager.GetDefault().GetX(2), 0);
            base.MaximumSize = base.MinimumSize;
        }

    }
}
