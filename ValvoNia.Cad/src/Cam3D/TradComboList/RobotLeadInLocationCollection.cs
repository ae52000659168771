/*
 * Builds a combo list of robot lead-in location modes, one item per LeadinLocationMode value. Each
 * item keeps the enum itself next to its integer value and translated text. GetAll uses the
 * internal constructor to work out the value and text, lets the base list create the stored item,
 * then copies the mode onto it.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class RobotLeadInLocationItem : TradComboListItem
    {
        #region Properties

        private LeadinLocationMode m_LeadInLocationMode;
        public LeadinLocationMode LeadInLocationMode
        {
            get { return m_LeadInLocationMode; }
            set { m_LeadInLocationMode = value; }
        }

        #endregion
        #region Constructors

        public RobotLeadInLocationItem() : base()
        {
        }

        internal RobotLeadInLocationItem(LeadinLocationMode leadInLocationMode)
            : this()
        {
            m_LeadInLocationMode = leadInLocationMode;
            Value = (int)leadInLocationMode;
            Text = Traduction.GetTradEnumKeyWord(typeof(LeadinLocationMode), leadInLocationMode);
        }

        #endregion
    }

    public class RobotLeadInLocationCollection : TradComboList<RobotLeadInLocationItem>
    {
        public static RobotLeadInLocationCollection GetAll()
        {
            RobotLeadInLocationCollection collection = new RobotLeadInLocationCollection();
            foreach (LeadinLocationMode leadInType in Enum.GetValues(typeof(LeadinLocationMode)))
            {
                RobotLeadInLocationItem item = new RobotLeadInLocationItem(leadInType);
                // The stored item is the one returned here, made from value and text alone.
                // Without the next line its LeadInLocationMode would not be set from this loop.
                item = collection.AddNewItem(item.Value, item.Text);
                item.LeadInLocationMode = leadInType;
            }
            return collection;
        }
    }
}
