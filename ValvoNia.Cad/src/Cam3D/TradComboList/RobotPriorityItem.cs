/*
 * Pairs a Priority value with the integer Value and translated Text of a combo list entry.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class RobotPriorityItem : TradComboListItem
    {
        public Priority Priority
        {
            get { return priority; }
            set { priority = value; }
        }
        private Priority priority;

        /// <summary>
        /// Leaves priority at the enum's zero value. XmlSerializer requires a public parameterless
        /// constructor.
        /// </summary>
        public RobotPriorityItem()
        {
        }
        internal RobotPriorityItem(Priority priority)
            : this()
        {
            this.priority = priority;
            // Value is the member's underlying number, e.g. 2 for a member equal to 2.
            this.Value = (int)priority;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(Priority), priority);
        }

    }
}
