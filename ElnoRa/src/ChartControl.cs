/*
 * A chart control that lays two navigation buttons and a loading animation over the plot and adds
 * a right-click menu for copying the chart. InitializeComponent builds the child controls and a
 * custom colour palette. The Palette and PaletteCustomColors properties are then exposed
 * read-only. Button clicks are passed on through the public NextButtonClick and
 * PreviousButtonClick events. EnableWaitAnim turns the animation on or off and disables both
 * buttons while it is on, and OnPaint draws the animation over the chart. Both copy menu items
 * render the chart through GetMetafile, then put it on the clipboard either as a metafile or as a
 * bitmap on a white background.
 */
#region NameSpaceRegion

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.UI;
using ValvoNia.UI.Enums;
using System.Windows.Forms.DataVisualization.Charting;
using ValvoNia.Base.Constants;
using ValvoNia.Base.Tools;
using ChartColorPalette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette;

#endregion

namespace ElnoRa
{
    /// <summary>
     /// Graphique avec boutons de navigation, animation de chargement et menu de copie
     /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.DataVisualization.Charting.Chart))]
    public class ChartControl : System.Windows.Forms.DataVisualization.Charting.Chart
    {
        #region Champs privés

        /// <summary>
        /// Created last in InitializeComponent and set to null by Dispose, so OnPaint and Dispose
        /// check it for null before use.
        /// </summary>
        private WaitAnim waitAnim1;
        private ContextMenuBar contextMenuBar1;
        private ButtonItem btnCopie;
        private ButtonItem CopyMetafileMenuItem;
        private ButtonItem CopyImageMenuItem;
        private ButtonX btnPrevious;
        private ButtonX btnNext;

        #endregion

        #region Constructeur

        public ChartControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Propriétés

        [Category("Fabrikam")]
        [DefaultValue(true)]
        [Description("Permet d'activer l'animation de chargement.")]
        public bool EnableWaitAnim
        {
            get { return waitAnim1.Enabled; }
            set
            {
                // While the animation is enabled, both navigation buttons are disabled, so they
                // cannot be clicked during loading.
                if (!IsDisposed)
                {
                    btnNext.Enabled = !value;
                    waitAnim1.Enabled = value;
                    btnPrevious.Enabled = !value;
                }
            }
        }

        /// <summary>
        /// Hides the base property behind a getter only, so neither callers nor the designer can
        /// replace the palette chosen in InitializeComponent.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ChartColorPalette Palette
        {
            get { return base.Palette; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color[] PaletteCustomColors
        {
            get { return base.PaletteCustomColors; }
        }

        #endregion

        #region Evènements en publique

        public event EventHandler NextButtonClick;
        public event EventHandler PreviousButtonClick;

        #endregion

        #region Méthode de classe

        /// <summary>
         /// Evènement de component pour le clique sur le bouton suivant
         /// </summary>
        protected virtual void RaiseBtnNextClick()
        {
            // Raising does nothing when no handler is attached.
            if (NextButtonClick != null)
            {
                NextButtonClick( this, new EventArgs() );
            }
        }

        /// <summary>
         /// Evènement de component pour le clique sur le bouton précédent
         /// </summary>
        protected virtual void RaiseBtnPreviousClick()
        {
            if (PreviousButtonClick != null)
            {
                PreviousButtonClick( this, new EventArgs() );
            }
        }

        #endregion

        #region Evénements privés

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            RaiseBtnPreviousClick();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            RaiseBtnNextClick();
        }

        private void CopyImageMenuItem_Click(object sender, EventArgs e)
        {
            // The metafile and its bitmap conversion are both disposed once Clipboard.SetImage has
            // run.
            using (var metafile = GetMetafile())
            using (var image = (System.Drawing.Image)ConversionFunctions.ConvertMetafileToBitmap( metafile, Color.White ))
            {
                Clipboard.SetImage( image );
            }
        }

        private void CopyMetafileMenuItem_Click(object sender, EventArgs e)
        {
            // Passes this control and the freshly rendered metafile to the helper.
            var metafile = GetMetafile();
            ClipboardMetafileHelper.PutEnhMetafileOnClipboard( this, metafile );
        }

        #endregion

        #region Méthodes publiques

        /// <summary>
         /// Méthode pour obtenir le Metafile d'un graphique
         /// </summary>
         /// <returns>Metafile du graphique</returns>
        public Metafile GetMetafile()
        {
            Metafile metafile;
            // The chart is saved as EMF into memory, then the stream is rewound to the start so
            // that the Metafile constructor reads from the first byte. The caller owns the
            // returned metafile.
            using (var stream = new MemoryStream())
            {
                SaveImage( stream, ChartImageFormat.Emf );
                stream.Seek( 0, SeekOrigin.Begin );
                metafile = new Metafile( stream );
            }

            return metafile;
        }

        /// <summary>
         /// Libère les ressources non managées utilisées par le ChartControl et ses composants enfants.
         /// </summary>
         /// <param name="disposing">true pour libérer les ressources managées et non managées ; false pour libérer seulement les ressources non managées.</param>
        protected override void Dispose(bool disposing)
        {
            // The animation is released before the base chart, and the field is cleared so a later
            // OnPaint skips it.
            if (waitAnim1 != null)
            {
                waitAnim1.Dispose();
                waitAnim1 = null;
            }
            base.Dispose( disposing );
        }

        public void SetNavButtonsVisibility(bool visible)
        {
            btnNext.Visible = visible;
            btnPrevious.Visible = visible;

            // The buttons are raised to the front only when shown, so they draw above the other
            // child controls.
            if (visible == true)
            {
                btnPrevious.BringToFront();
                btnNext.BringToFront();
            }
        }

        /// <summary>
         /// Evénement de la classe ChartControl
         /// </summary>
         /// <param name="e">Envent qui lance le contrôle ChartControl</param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint( e );

            if (waitAnim1 != null)
            {
                if (waitAnim1.Enabled == true)
                {
                    if (Variables.SoftStyle == ColorSchemePlm.Sp2025)
                        waitAnim1.Color = ColorStyle.Sp2025.DarkBlue;
                    else
                        waitAnim1.Color = Color.Blue;

                    // The animation is drawn after base.OnPaint so that it overlays the rendered
                    // chart.
                    waitAnim1.Draw( e.Graphics );
                }
            }
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Each button is placed using the control's size at construction. For example, on a
        /// 300x200 control btnNext lands at x = 300-10-65 = 225 and y = (200-65)/2 = 67. The
        /// buttons are anchored only left or right, so WinForms keeps them vertically centred as
        /// the chart resizes. The palette holds two fixed colours followed by fourteen entries
        /// taken from ChartColorPallets.Bright by index, which skips indices 7 and 13, so Bright
        /// must have at least sixteen entries. The wait animation is created after ResumeLayout and
        /// is bound to this control.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.btnPrevious = new DevComponents.DotNetBar.ButtonX();
            this.btnNext = new DevComponents.DotNetBar.ButtonX();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            //
            // contextMenuBar1
            //
            this.contextMenuBar1.AntiAlias = true;
            this.contextMenuBar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuBar1.Location = new System.Drawing.Point(178, 104);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new System.Drawing.Size(62, 25);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contextMenuBar1.TabIndex = 1;
            this.contextMenuBar1.TabStop = false;
            //
            // btnCopie
            //
            this.btnCopie = new DevComponents.DotNetBar.ButtonItem();
            this.btnCopie.AutoExpandOnClick = true;
            this.btnCopie.Name = "btnCopie";
            this.btnCopie.Text = "&Copie";
            this.contextMenuBar1.Items.Add(this.btnCopie);
            //
            // CopyMetafileMenuItem
            //
            this.CopyMetafileMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.CopyMetafileMenuItem.Name = "CopyMetafileMenuItem";
            this.CopyMetafileMenuItem.Text = "Copier le &metafile";
            this.CopyMetafileMenuItem.Click += new System.EventHandler(this.CopyMetafileMenuItem_Click);
            this.btnCopie.SubItems.Add(this.CopyMetafileMenuItem);
            //
            // CopyImageMenuItem
            //
            this.CopyImageMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.CopyImageMenuItem.Name = "CopyImageMenuItem";
            this.CopyImageMenuItem.Text = "Copier l&\'image";
            this.CopyImageMenuItem.Click += new System.EventHandler(this.CopyImageMenuItem_Click);
            this.btnCopie.SubItems.Add(this.CopyImageMenuItem);
            this.contextMenuBar1.SetContextMenuEx(this, this.btnCopie);
            //
            // btnNext
            //
            this.btnNext.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.btnNext.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.FadeEffect = true;
            this.btnNext.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.btnNext.HoverImage = global::ElnoRa.Properties.Resources.btnNext_HoverImage;
            this.btnNext.Image = global::ElnoRa.Properties.Resources.btnNext_Image;
            this.btnNext.Name = "btnNext";
            this.btnNext.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right));
            this.btnNext.Size = new System.Drawing.Size(65, 65);
            this.btnNext.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnNext.TabIndex = 6;
            this.btnNext.Tooltip = "Suivant";
            this.btnNext.Visible = false;
            this.btnNext.FocusCuesEnabled = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.btnNext.Location = new System.Drawing.Point(this.Width - 10 - this.btnNext.Width, (this.Height - this.btnNext.Height) / 2);
            //
            // btnPrevious
            //
            this.btnPrevious.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.btnPrevious.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.FadeEffect = true;
            this.btnPrevious.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.btnPrevious.HoverImage = global::ElnoRa.Properties.Resources.btnPrevious_HoverImage;
            this.btnPrevious.Image = global::ElnoRa.Properties.Resources.btnPrevious_Image;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left));
            this.btnPrevious.Size = new System.Drawing.Size(65, 65);
            this.btnPrevious.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPrevious.TabIndex = 6;
            this.btnPrevious.Tooltip = "Précédent";
            this.btnPrevious.Visible = false;
            this.btnPrevious.FocusCuesEnabled = false;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            this.btnPrevious.Location = new System.Drawing.Point(10, (this.Height - this.btnPrevious.Height) / 2);
            //
            // ChartControl
            //
            List<System.Drawing.Color> storeColor = new List<System.Drawing.Color>();
            storeColor.Add(System.Drawing.Color.FromArgb(34, 42, 53));
            storeColor.Add(System.Drawing.Color.FromArgb(214, 220, 229));

            // On complète la palette avec des couleurs de la palette Bright
            List<System.Drawing.Color> store = ChartColorPallets.Bright;

            storeColor.Add(store[9]);
            storeColor.Add(store[1]);
            storeColor.Add(store[0]);
            storeColor.Add(store[2]);
            storeColor.Add(store[3]);
            storeColor.Add(store[4]);
            storeColor.Add(store[5]);
            storeColor.Add(store[6]);
            storeColor.Add(store[8]);
            storeColor.Add(store[10]);
            storeColor.Add(store[11]);
            storeColor.Add(store[12]);
            storeColor.Add(store[14]);
            storeColor.Add(store[15]);

            base.Palette = ChartColorPalette.None;
            base.PaletteCustomColors = storeColor.ToArray();
            this.Controls.Add(this.contextMenuBar1);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.ResumeLayout();
            //
            // waitAnim1
            //
            this.waitAnim1 = new ValvoNia.UI.WaitAnim((Control)this);
        }

        #endregion
    }
}
