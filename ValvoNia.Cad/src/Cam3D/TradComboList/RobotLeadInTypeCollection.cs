/*
 * Builds a combo list of robot lead-in types from every LeadInType value, in ascending order of
 * underlying value. Each entry holds the enum, its integer value and its translated keyword text.
 * The enum is assigned after the base list creates the entry.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class RobotLeadInTypeItem : TradComboListItem
    {
        #region Properties

        private LeadInType m_LeadInType;
        public LeadInType LeadInType
        {
            get { return m_LeadInType; }
            set { m_LeadInType = value; }
        }

        #endregion
        #region Constructors

        public RobotLeadInTypeItem() : base()
        {
        }

        /// <summary>
        /// Derives Value by casting the enum to int and Text from its translation keyword.
        /// </summary>
        internal RobotLeadInTypeItem(LeadInType leadInType)
            : this()
        {
            m_LeadInType = leadInType;
            Value = (int)leadInType;
            Text = Traduction.GetTradEnumKeyWord(typeof(LeadInType), leadInType);
        }

        #endregion
    }

    public class RobotLeadInTypeCollection : TradComboList<RobotLeadInTypeItem>
    {
        public static RobotLeadInTypeCollection GetAll()
        {
            RobotLeadInTypeCollection collection = new RobotLeadInTypeCollection();
            foreach (LeadInType leadInType in Enum.GetValues(typeof(LeadInType)))
            {
                RobotLeadInTypeItem item = new RobotLeadInTypeItem(leadInType);
                // Replaces the temporary item with the one the list stored. LeadInType must be set
                // again on it, since only value and text were passed.
                item = collection.AddNewItem(item.Value, item.Text);
                item.LeadInType = leadInType;
            }
            return collection;
        }
    }
}
