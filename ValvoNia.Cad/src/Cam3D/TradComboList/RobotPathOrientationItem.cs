/*
 * Pairs a PathOrientation value with the integer Value and translated Text used by a combo list
 * entry.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class RobotPathOrientationItem : TradComboListItem
    {
        /// <summary>
        /// パスの向き
        /// </summary>
        public PathOrientation Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }
        private PathOrientation orientation;

        /// <summary>
        /// Assigns nothing, so orientation is the enum's zero value until set. XmlSerializer
        /// depends on this public parameterless constructor.
        /// </summary>
        public RobotPathOrientationItem()
        {
        }
        internal RobotPathOrientationItem(PathOrientation orientation)
            : this()
        {
            this.orientation = orientation;
            // Explicit cast: Value equals the member's underlying number, e.g. 0 for a member
            // equal to 0.
            this.Value = (int)orientation;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(PathOrientation), orientation);
        }
        
    }
}
