/*
 * Builds a combo list of robot lead-out types, one entry per LeadOutType value from
 * Enum.GetValues. Each entry stores the enum beside its integer value and translated text. The
 * base list creates the stored entry from value and text, and the loop then sets the enum on it.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class RobotLeadOutTypeItem : TradComboListItem
    {
        #region Properties

        private LeadOutType m_LeadOutType;
        public LeadOutType LeadOutType
        {
            get { return m_LeadOutType; }
            set { m_LeadOutType = value; }
        }

        #endregion
        #region Constructors

        public RobotLeadOutTypeItem() : base()
        {
        }

        /// <summary>
        /// Sets all three fields from one enum value. GetAll reads only Value and Text from this
        /// instance.
        /// </summary>
        internal RobotLeadOutTypeItem(LeadOutType leadOutType)
            : this()
        {
            m_LeadOutType = leadOutType;
            Value = (int)leadOutType;
            Text = Traduction.GetTradEnumKeyWord(typeof(LeadOutType), leadOutType);
        }

        #endregion
    }

    public class RobotLeadOutTypeCollection : TradComboList<RobotLeadOutTypeItem>
    {
        public static RobotLeadOutTypeCollection GetAll()
        {
            RobotLeadOutTypeCollection collection = new RobotLeadOutTypeCollection();
            foreach (LeadOutType leadOutType in Enum.GetValues(typeof(LeadOutType)))
            {
                RobotLeadOutTypeItem item = new RobotLeadOutTypeItem(leadOutType);
                // The returned item is a separate instance built from value and text, so the next
                // line is what gives it its LeadOutType.
                item = collection.AddNewItem(item.Value, item.Text);
                item.LeadOutType = leadOutType;
            }
            return collection;
        }
    }
}
