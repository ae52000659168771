/*
 * Pairs a Compensation value with the integer Value and translated Text shown in a combo list
 * entry.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class RobotCompensationItem : TradComboListItem
    {
        /// <summary>
        /// 補正方向
        /// </summary>
        public Compensation Compensation
        {
            get { return compensation; }
            set { compensation = value; }
        }
        private Compensation compensation;

        /// <summary>
        /// Leaves compensation at the enum's zero value. XmlSerializer needs a public parameterless
        /// constructor to rebuild items.
        /// </summary>
        public RobotCompensationItem()
        {
        }
        internal RobotCompensationItem(Compensation compensation)
            : this()
        {
            this.compensation = compensation;
            // The explicit cast keeps the underlying number, so Value matches the enum member,
            // e.g. 1 stays 1.
            this.Value = (int)compensation;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(Cad.Robot.Compensation), compensation);
        }

    }
}
