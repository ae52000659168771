/*
 * Pairs an Optimization value, exposed as Configuration, with the integer Value and translated
 * Text of a combo list entry.
 */
using System.Runtime.CompilerServices;
using ValvoNia.Base;
using ValvoNia.Cad.Robot;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class RobotOptimzationItem : TradComboListItem
    {
        public Optimization Configuration
        {
            get { return configuration; }
            set { configuration = value; }
        }
        private Optimization configuration;

        /// <summary>
        /// Sets no state, so configuration holds the enum's zero value. A public parameterless
        /// constructor is what XmlSerializer requires.
        /// </summary>
        public RobotOptimzationItem()
        {
        }
        internal RobotOptimzationItem(Optimization configuration)
            : this()
        {
            this.configuration = configuration;
            // Value carries the member's underlying number, e.g. a member equal to 2 gives 2.
            this.Value = (int)configuration;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(Optimization), configuration);
        }

    }
}
