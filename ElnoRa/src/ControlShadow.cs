/*
 * Paints shadow strips along the bottom and right edges of each child of one assigned container
 * control. Setting Control moves the event hooks from any previous container to the new one: its
 * Paint event, its child add and remove events, and each child's LocationChanged and SizeChanged
 * events. When a child moves or resizes, the container is invalidated. Its Paint handler then
 * draws the strips for every current child, using tiled images from the project resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElnoRa
{
    public class ControlShadow : Component
    {
        private Control m_Control;
        /// <summary>
        /// Thickness of each shadow strip in pixels, and also the inset at both ends of a strip.
        /// </summary>
        private int m_Margin = 5;

        public Control Control
        {
            get { return m_Control; }
            set
            {
                // Assigning the same control again is skipped, so its handlers are never attached
                // twice.
                if (m_Control != value)
                {
                    // The old container and its children are unhooked first; otherwise they would
                    // keep repainting through this component.
                    if (m_Control != null)
                    {
                        foreach (Control cc in m_Control.Controls)
                        {
                            cc.LocationChanged -= cc_LocationChanged;
                            cc.SizeChanged -= cc_SizeChanged;
                        }
                        m_Control.Paint -= control_Paint;
                        m_Control.ControlAdded -= control_ControlAdded;
                        m_Control.ControlRemoved -= control_ControlRemoved;
                    }

                    m_Control = value;

                    if (m_Control != null)
                    {
                        m_Control.Paint += control_Paint;

                        m_Control.ControlAdded += control_ControlAdded;
                        m_Control.ControlRemoved += control_ControlRemoved;
                        foreach (Control cc in m_Control.Controls)
                        {
                            cc.LocationChanged += cc_LocationChanged;
                            cc.SizeChanged += cc_SizeChanged;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Extra inset at the start of each strip, so a strip begins a little past the child's
        /// top-left corner.
        /// </summary>
        private int m_Offset = 2;
        private Rectangle m_RightRectangle = Rectangle.Empty;
        private Rectangle m_BottomRectangle = Rectangle.Empty;

        public ControlShadow()
        {
            InitializeComponent();
        }

        public ControlShadow(IContainer container)
        {
            // Adding itself to the designer's container means this component is disposed along
            // with that container.
            container.Add(this);
            InitializeComponent();
        }

        // Handle the ControlRemoved event for the associated control.
        private void control_ControlRemoved(object sender, ControlEventArgs e)
        {
            e.Control.LocationChanged -= cc_LocationChanged;
            e.Control.SizeChanged -= cc_SizeChanged;
        }

        // Handle the ControlAdded event for the associated control.
        private void control_ControlAdded(object sender, ControlEventArgs e)
        {
            e.Control.LocationChanged += cc_LocationChanged;
            e.Control.SizeChanged += cc_SizeChanged;
        }

        // Draw shadow of the associated control.
        private void control_Paint(object sender, PaintEventArgs e)
        {
            foreach (Control cc in m_Control.Controls)
            {
                DrawShadow(e.Graphics, cc);
            }
        }

        private void DrawShadow(Graphics g, Control ctl)
        {
            Image imgShadowDown = Properties.Resources.tshadowdown;
            var shadowRight = Properties.Resources.tshadowright;
            TextureBrush brushRight = new TextureBrush(shadowRight, WrapMode.Tile);
            TextureBrush brushDown = new TextureBrush(imgShadowDown, WrapMode.Tile);

            // The brush origins are moved to the child's far edges, so the tiled texture follows
            // the child instead of staying fixed to the container's origin.
            brushDown.TranslateTransform(0, ctl.Top + ctl.Height - m_Margin);
            brushRight.TranslateTransform(ctl.Left + ctl.Width - m_Margin, 0);

            Point pt = ctl.Location;
            // For a child at (10,20) sized 100x40, with margin 5 and offset 2, the bottom strip is
            // (17,60,88,5) and the right strip is (110,27,5,28).
            m_BottomRectangle = new Rectangle(pt.X + m_Offset + m_Margin, pt.Y + ctl.Size.Height, ctl.Width - m_Offset - m_Margin * 2, m_Margin);
            pt = ctl.Location;
            m_RightRectangle = new Rectangle(pt.X + ctl.Width, pt.Y + m_Offset + m_Margin, m_Margin, ctl.Height - m_Offset - m_Margin * 2);

            g.FillRectangle(brushDown, m_BottomRectangle);
            g.FillRectangle(brushRight, m_RightRectangle);
            // The brushes and images are created and disposed on every call, so none of them
            // outlives a single paint.
            brushDown.Dispose();
            brushRight.Dispose();
            imgShadowDown.Dispose();
            shadowRight.Dispose();
        }

        // Handle LocationChanged event for associated control.
        private void cc_LocationChanged(object sender, EventArgs e)
        {
            // The whole container is invalidated, so the strips at the old position go as well.
            m_Control.Invalidate();
            // Update forces the repaint to run at once rather than waiting in the message queue,
            // so the shadow tracks a dragged child.
            m_Control.Update();
        }
        // Handle SizeChanged event for associated control.
        private void cc_SizeChanged(object sender, EventArgs e)
        {
            // A resize only invalidates, so the strips are redrawn on the next normal paint.
            m_Control.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the designer container is released here.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        private System.ComponentModel.IContainer components;
        #endregion
    }
}
