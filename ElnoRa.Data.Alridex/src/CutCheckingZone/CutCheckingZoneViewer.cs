/*
 * Draws a horizontal strip for a part and fills a red band for each zone result from the assigned
 * CutCheckingZoneManager. Each band's position is its Min and Max as a share of the manager's
 * PartLength, scaled to the strip's inner width. The control subscribes to five change sources on
 * the manager; any notification calls RefreshZone, which recomputes the results with
 * GetZoneResult(true) and repaints. OnPaint only reads the cached array, so painting never asks
 * the manager for new results.
 */
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.CutChecking;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.CutCheckingZone
{
    /// <summary>
    /// Affiche les zones de coupes selon une <see cref="CutCheckingZoneManager"/>
    /// </summary>
    public class CutCheckingZoneViewer : Control
    {
        /// <summary>
        /// These match the literal true given in the DefaultValue attributes of DrawBorder and
        /// DrawBackground.
        /// </summary>
        const bool DefaultDrawBorder = true;
        const bool DefaultDrawBackground = true;

        #region Manager

        CutCheckingZoneManager _ZoneManager;
        /// <summary>
        /// Obtient ou définit le gestionnaire de zones à afficher.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CutCheckingZoneManager ZoneManager
        {
            get { return _ZoneManager; }
            set
            {
                if (_ZoneManager != value)
                {
                    // All five handlers leave the old manager before the switch, so its changes
                    // stop repainting this control.
                    if (_ZoneManager != null)
                    {
                        _ZoneManager.ZoneDefList.ListChanged -= _ZoneDefList_ListChanged;
                        _ZoneManager.PropertyChanged -= _ZoneManager_PropertyChanged;
                        _ZoneManager.HoleType.ListChanged -= p_ZoneManager_HoleType_ListChanged;
                        _ZoneManager.HoleTypeZoneDef.ListChanged -= p_ZoneManager_HoleTypeZoneDef_ListChanged;
                        _ZoneManager.HoleZoneDef.PropertyChanged -= ZoneManager_HoleZoneDef_PropertyChanged;
                    }
                    _ZoneManager = value;
                    if (_ZoneManager != null)
                    {
                        _ZoneManager.ZoneDefList.ListChanged += _ZoneDefList_ListChanged;
                        _ZoneManager.PropertyChanged += _ZoneManager_PropertyChanged;
                        _ZoneManager.HoleType.ListChanged += p_ZoneManager_HoleType_ListChanged;
                        _ZoneManager.HoleTypeZoneDef.ListChanged += p_ZoneManager_HoleTypeZoneDef_ListChanged;
                        _ZoneManager.HoleZoneDef.PropertyChanged += ZoneManager_HoleZoneDef_PropertyChanged;
                    }

                    RefreshZone();

                    Refresh();
                }
            }
        }

        /// <summary>
        /// With no manager the cache becomes null and only the background and border are painted.
        /// </summary>
        private void RefreshZone()
        {
            _ZoneResult = ZoneManager != null ? ZoneManager.GetZoneResult(true) : null;
            Refresh();
        }

        #endregion

        #region Events
        /// <summary>
        /// This and the other four handlers ignore the event details and recompute every zone.
        /// </summary>
        private void _ZoneDefList_ListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshZone();
        }

        private void _ZoneManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RefreshZone();
        }

        private void p_ZoneManager_HoleType_ListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshZone();
        }

        void ZoneManager_HoleZoneDef_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RefreshZone();
        }

        void p_ZoneManager_HoleTypeZoneDef_ListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshZone();
        }

        #endregion

        #region BorderStyle

        bool _DrawBorder = DefaultDrawBorder;
        /// <summary>
        /// Obtient ou définit si l'on dessine pas les bords ou non.
        /// </summary>
        [Browsable(true)]
        [Category("SelbeRel")]
        [Description("Permet de dessiner les bords ou non.")]
        [DefaultValue(true)]
        public bool DrawBorder
        {
            get { return _DrawBorder; }
            set
            {
                if (_DrawBorder != value)
                {
                    _DrawBorder = value;
                    Refresh();
                }
            }
        }

        #endregion

        #region Background

        bool _DrawBackground = DefaultDrawBackground;
        /// <summary>
        /// Obtient ou défini si l'on dessine l'arriere plan ou non
        /// </summary>
        [Browsable(true)]
        [Category("SelbeRel")]
        [Description("Permet de dessiner l'arrière plan ou non.")]
        [DefaultValue(true)]
        public bool DrawBackground
        {
            get { return _DrawBackground; }
            set
            {
                if (_DrawBackground != value)
                {
                    _DrawBackground = value; Refresh();
                }
            }
        }

        #endregion

        /// <summary>
        /// Only RefreshZone sets this cache; OnPaint reads it.
        /// </summary>
        CutCheckingZoneResult[] _ZoneResult;

        #region Constructeur

        public CutCheckingZoneViewer()
        {
            // The style must be set before BackColor is made Transparent, or WinForms throws an
            // ArgumentException.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            // The bands scale with the width, so a resize must repaint the whole control.
            SetStyle(ControlStyles.ResizeRedraw, true);
            // With Opaque set, WinForms does not paint the background, so OnPaint alone decides
            // what fills the area.
            SetStyle(ControlStyles.Opaque, true);
            
        }
        #endregion
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            //Si on veut un affichage en haute qualité.

            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.Bicubic;

            // The width and height shrink by one so DrawRectangle's right and bottom edges stay
            // inside the area. This is based on the client area, so a partial invalidation
            // draws the strip at the same scale as a full repaint.
            Rectangle rectangle = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1);

            if (DrawBackground)
            {
                e.Graphics.FillRectangle(Brushes.White, rectangle);
            }

            Rectangle finalRect;
            // The border takes one pixel on each side and the bands go inside it: a 100×20 client
            // gives a 99×19 rectangle and an inner area at (1,1) of 97×17.
            if (DrawBorder)
            {
                Pen border = Pens.LightGray;
                e.Graphics.DrawRectangle(border, rectangle);
                finalRect = new Rectangle(rectangle.X + 1, rectangle.Y + 1, rectangle.Width - 2, rectangle.Height - 2);
            }
            else
            {
                finalRect = rectangle;
            }

            if (_ZoneResult != null)
            {
                var results = _ZoneResult;
                for (int i = 0; i < results.Length; i++)
                {
                    var result = results[i];
                    // With PartLength 1000, Min 250, Max 500 and the inner area above, start =
                    // round(24.25) + 1 = 25 and end = round(48.5) + 1 = 48 + 1 = 49, since
                    // Math.Round rounds a midpoint to the even neighbour.
                    int start = (int)Math.Round(result.Min / ZoneManager.PartLength * (float)finalRect.Width) + finalRect.X;
                    int end = (int)Math.Round(result.Max / ZoneManager.PartLength * (float)finalRect.Width) + finalRect.X;

                    // The four clamps hold each band inside the strip, so a negative Min starts at
                    // the left edge and a Max beyond PartLength ends at the right edge.
                    if (start < finalRect.X)
                        start = finalRect.X;

                    if (end < finalRect.X)
                        end = finalRect.X;

                    if (start > finalRect.Right)
                        start = finalRect.Right;

                    if (end > finalRect.Right)
                        end = finalRect.Right;

                    // When both ends clamp to the same edge the width is zero and nothing is
                    // drawn.
                    Rectangle realSize = new Rectangle(start, finalRect.Y, end - start, finalRect.Height);

                    e.Graphics.FillRectangle(Brushes.Red, realSize);
                }
            }
        }
    }
}
