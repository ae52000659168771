/*
 * Describes one attachment point on a Windows Forms control. It holds the owning control, a side
 * given by ConnectorType, and an anchor zone rectangle that only code in this assembly can set.
 * AnchorPoint derives a point on the zone's edge or at its centre from the type, and
 * AnchorPointLayout shifts that point by the control's Location. Assigning a different zone raises
 * PropertyChanged with the name "AnchorZone".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public class Connector : INotifyPropertyChanged
    {
        private Control control;
        private ConnectorType type;
        private RectangleF anchorZone = RectangleF.Empty;

        public Control Control
        {
            get
            {
                return control;
            }
        }

        /// <summary>
        /// Example: a zone at (10,20) with size 40x30 has centre (30,35). Down gives (30,50), Up
        /// gives (30,20), Right gives (50,35), Left gives (10,35) and Center gives (30,35).
        /// </summary>
        public PointF AnchorPoint
        {
            get
            {
                // An unset zone (all zeros) gives PointF.Empty whatever the type.
                if (this.anchorZone == RectangleF.Empty)
                {
                    return PointF.Empty;
                }

                float x = this.anchorZone.X + (this.anchorZone.Width / 2);
                float y = this.anchorZone.Y + (this.anchorZone.Height / 2);

                switch (this.type)
                {
                    case ConnectorType.Down:
                        return new PointF(x, this.anchorZone.Bottom);
                    case ConnectorType.Up:
                        return new PointF(x, this.anchorZone.Top);
                    case ConnectorType.Right:
                        return new PointF(this.anchorZone.Right, y);
                    case ConnectorType.Left:
                        return new PointF(this.anchorZone.Left, y);
                    case ConnectorType.Center:
                        return new PointF(x, y);
                    // Any type value outside the five handled cases also gives PointF.Empty.
                    default:
                        return PointF.Empty;

                }
            }
        }

        public RectangleF AnchorZone
        {
            get
            {
                return this.anchorZone;
            }
            internal set
            {
                // Equal values are ignored, so PropertyChanged fires only on an actual change.
                if (this.anchorZone != value)
                {
                    this.anchorZone = value;
                    this.OnPropertyChanged("AnchorZone");
                }
            }
        }

        /// <summary>
        /// Return the anchor point to the "Layout" coordinate
        /// </summary>
        public PointF AnchorPointLayout
        {
            get
            {
                // Example: anchor (30,50) on a control at Location (100,200) gives (130,250) in
                // the parent's coordinates.
                SizeF loc = new SizeF(this.control.Location.X,this.control.Location.Y);
                return PointF.Add(this.AnchorPoint, loc);
            }
        }

        public ConnectorType Type
        {
            get
            {
                return this.type;
            }
        }

        /// <summary>
        /// Internal, so connectors are created only inside this assembly; the zone stays empty
        /// until it is set.
        /// </summary>
        internal Connector(Control control, ConnectorType type)
        {
            this.control = control;
            this.type = type;
        }

        protected virtual void OnPropertyChanged(string PropertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
