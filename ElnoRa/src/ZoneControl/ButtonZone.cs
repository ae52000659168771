using System;
using System.Drawing;
using ValvoNia.Base.Extensions;

namespace ElnoRa.ZoneControl
{
    /// <summary>
    /// Classe permettant d'ajouter un bouton permettant d'être cliqué dans la zone du zone control
    /// </summary>
    public class ButtonZone : ZoneControl
    {
        #region Variables privées

        /// <summary>
        /// Icon à afficher
        /// </summary>
        private Icon m_Icon = null;

        /// <summary>
        /// Icon à afficher quand la souris passe dessus
        /// </summary>
        private Icon m_IconOver;

        /// <summary>
        /// Evenement de notification d'un clic sur la zone
        /// </summary>
        private EventHandler m_Clic = null;

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="manager">Manager à utiliser</param>
        public ButtonZone(ZoneControlManager manager) : base(manager)
        {
        }

        #endregion

        #region Méthodes virtuelles

        /// <summary>
        /// Fonction pour dire que la zone a été cliquée
        /// </summary>
        protected virtual void OnClic()
        {
            if (m_Clic != null)
                m_Clic(this, new EventArgs());
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Icon à afficher
        /// </summary>
        public Icon Icon
        {
            get { return m_Icon; }
            set
            {
                if (m_Icon != value)
                {
                    m_Icon = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Icon à afficher quand la souris passe dessus
        /// </summary>
        public Icon IconOver
        {
            get { return m_IconOver; }
            set
            {
                if (m_IconOver != value)
                {
                    m_IconOver = value;
                    Invalidate();
                }
            }
        }


        #endregion

        #region Events 

        /// <summary>
        /// Evenement de notification d'un clic sur la zone
        /// </summary>
        public event EventHandler Clic
        {
            add { m_Clic += value; }
            remove { m_Clic -= value; }
        }

        #endregion

        #region ZoneControl

        /// <summary>
        /// The base handler runs first. The click is raised only for a left button release while
        /// the zone is both enabled and visible.
        /// </summary>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (Enabled)
                {
                    if (Visible)
                    {
                        OnClic();
                    }
                }
            }
        }

        /// <summary>
        /// The icon is scaled to Bound on every paint. Nothing is drawn without an Icon or while
        /// Bound is empty.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Icon != null)
            {
                if (Bound != Rectangle.Empty)
                {
                    Icon ic = null;

                    try
                    {
                        // The hover icon is used only when the zone is also enabled. A disabled
                        // zone always shows the normal icon, greyed.
                        if ((IsOver == true) && (Enabled == true))
                            ic = m_IconOver ?? m_Icon;
                        else
                            ic = m_Icon;
                    }
                    catch
                    {
                        ic = null;
                    }

                    if (ic != null)
                    {
                        try
                        {
                            // Both bitmaps are created per paint and disposed here, so no image is
                            // kept between paints.
                            using (Image originalImage = ic.ToBitmap())
                            {
                                using (Image resizeIm = originalImage.ResizeImage(Bound.Size))
                                {
                                    if (Enabled)
                                    {
                                        e.Graphics.DrawImage(resizeIm, Bound.X, Bound.Y);
                                    }
                                    else
                                    {
                                        // This draws the greyed rendering of the resized image at
                                        // the zone origin.
                                        System.Windows.Forms.ControlPaint.DrawImageDisabled(e.Graphics, resizeIm, (Int32) Bound.X,
                                            (Int32) Bound.Y,
                                            Color.Transparent);
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fonction pour dire que l'objet a été disposed
        /// </summary>
        protected override void OnDisposed()
        {
            // The references are only released, not disposed, since the icons are handed in from
            // outside through the properties.
            m_Icon = null;
            m_IconOver = null;
            base.OnDisposed();
        }

        #endregion
    }
}
