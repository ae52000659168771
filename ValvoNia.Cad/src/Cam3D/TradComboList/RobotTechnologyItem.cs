/*
 * Pairs a Technology value with the integer Value and translated Text that a combo list entry
 * carries.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class RobotTechnologyItem : TradComboListItem
    {
        /// <summary>
        /// 加工タイプ
        /// </summary>
        public Technology Technology
        {
            get { return technology; }
            set { technology = value; }
        }
        private Technology technology;

        /// <summary>
        /// Sets nothing, so technology holds the enum's zero value. XmlSerializer needs this public
        /// parameterless constructor.
        /// </summary>
        public RobotTechnologyItem()
        {
        }
        internal RobotTechnologyItem(Technology technology)
            : this()
        {
            this.technology = technology;
            // The cast keeps the underlying number, e.g. a member equal to 4 gives Value 4.
            this.Value = (int)technology;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(Technology), technology);
        }
    }
}
