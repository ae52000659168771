/*
 * Pairs a robot Version enum value with the integer Value and translated Text of a combo list
 * entry.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class RobotVersionItem : TradComboListItem
    {
        /// <summary>
        /// Written as Cad.Robot.Version because using System also brings System.Version into scope,
        /// so a bare Version would be ambiguous.
        /// </summary>
        public Cad.Robot.Version Version
        {
            get { return version; }
            set { version = value; }
        }
        private Cad.Robot.Version version;

        /// <summary>
        /// Leaves version at the enum's zero value. XmlSerializer requires a public parameterless
        /// constructor.
        /// </summary>
        public RobotVersionItem()
        {
        }
        internal RobotVersionItem(Cad.Robot.Version version)
            : this()
        {
            this.version = version;
            // Value holds the member's underlying number, e.g. 1 for a member equal to 1.
            this.Value = (int)version;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(Cad.Robot.Version), version);
        }

    }
}
