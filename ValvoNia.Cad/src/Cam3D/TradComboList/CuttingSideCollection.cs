/*
 * Builds a combo list of part break sides from every PartBreakSide value. Each item carries the
 * side as an enum next to its integer value and translated text.
 */
using System;
using ValvoNia.Base;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class CuttingSideItem : TradComboListItem
    {
        #region Properties

        private PartBreakSide m_Side;
        public PartBreakSide Side
        {
            get { return m_Side; }
            set { m_Side = value; }
        }

        #endregion
        #region Constructors

        public CuttingSideItem() : base()
        {
        }

        /// <summary>
        /// Fills Side, Value and Text from one enum value. GetAll uses it only to work out the
        /// value and the text.
        /// </summary>
        internal CuttingSideItem(PartBreakSide side) : this()
        {
            m_Side = side;
            Value = (int)side;
            Text = Traduction.GetTradEnumKeyWord(typeof(PartBreakSide), side);
        }

        #endregion
    }

    public class CuttingSideCollection : TradComboList<CuttingSideItem>
    {
        public static CuttingSideCollection GetAll()
        {
            CuttingSideCollection collection = new CuttingSideCollection();
            foreach (PartBreakSide side in Enum.GetValues(typeof(PartBreakSide)))
            {
                CuttingSideItem item = new CuttingSideItem(side);
                // AddNewItem gets only the value and text and returns the item it stored. Side
                // must therefore be set on that returned item; the one built above is dropped.
                item = collection.AddNewItem(item.Value, item.Text);
                item.Side = side;
            }
            return collection;
        }
    }
}
