/*
 * Provides a translated combo list of every ErectionMarkLocation value. Each item holds the enum,
 * its integer Value and a label from the translation table. GetAll builds one item per enum value
 * and copies the enum onto the item the base list returns.
 */
using ValvoNia.Base;
using System;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class ErectionMarkLocationItem : TradComboListItem
    {
        private ErectionMarkLocation _location;
        public ErectionMarkLocation Location
        {
            get
            {
                return this._location;
            }
            set
            {
                this._location = value;
            }
        }

        public ErectionMarkLocationItem()
        {
        }

        internal ErectionMarkLocationItem(ErectionMarkLocation location) :
            this()
        {
            this._location = location;
            this.Value = (int)location;
            this.Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(ErectionMarkLocation), location);
        }
    }

    public class ErectionMarksLocationCollection : ValvoNia.Base.TradComboList<ErectionMarkLocationItem>
    {
        public static ErectionMarksLocationCollection GetAll()
        {
            ErectionMarksLocationCollection la = new ErectionMarksLocationCollection();
            ErectionMarkLocationItem item = null;

            // Enum.GetValues yields values sorted by numeric value, not declaration order. It also
            // repeats a number for each alias name, so aliased members produce duplicate entries.
            foreach (ErectionMarkLocation location in Enum.GetValues(typeof(ErectionMarkLocation)))
            {
                item = new ErectionMarkLocationItem(location);
                // Only Value and Text go into AddNewItem, so Location is set afterwards on the
                // stored item.
                item = la.AddNewItem(item.Value, item.Text);
                item.Location = location;
            }
            return la;
        }
    }

}
