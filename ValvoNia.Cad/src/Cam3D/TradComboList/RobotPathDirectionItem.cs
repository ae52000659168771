/*
 * Pairs a PathDirection value with the integer Value and translated Text that a combo list entry
 * shows.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValvoNia.Base;
using System.Windows.Forms;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class RobotPathDirectionItem : TradComboListItem
    {
        /// <summary>
        /// パスの方向
        /// </summary>
        public PathDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }
        private PathDirection direction;

        /// <summary>
        /// Leaves direction at the enum's zero value. XmlSerializer requires this public
        /// parameterless constructor to create instances.
        /// </summary>
        public RobotPathDirectionItem()
        {
        }
        internal RobotPathDirectionItem(PathDirection direction)
            : this()
        {
            this.direction = direction;
            // The cast keeps the underlying number, so a member equal to 1 gives Value 1.
            this.Value = (int)direction;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(PathDirection), direction);
        }
        
    }
}
