/*
 * Exposes every Scribing.MarkingLocation value as a translated combo list item that keeps the enum
 * beside its integer Value and Text. GetAll loops over the enum and builds a temporary item to get
 * the number and translated label. It adds those to the list and then sets Location on the added
 * item.
 */
using ValvoNia.Base;
using System;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class MarkingLocationItem : TradComboListItem
    {
        private ValvoNia.Cad.Scribing.MarkingLocation _location;
        public ValvoNia.Cad.Scribing.MarkingLocation Location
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

        public MarkingLocationItem()
        {
        }

        /// <summary>
        /// Value is the plain int cast of location; for example, a member declared as 2 gets Value
        /// 2.
        /// </summary>
        internal MarkingLocationItem(ValvoNia.Cad.Scribing.MarkingLocation location) :
            this()
        {
            this._location = location;
            this.Value = (int)location;
            this.Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(ValvoNia.Cad.Scribing.MarkingLocation), location);
        }
    }

    public class MarkingLocationCollection : ValvoNia.Base.TradComboList<MarkingLocationItem>
    {
        public static MarkingLocationCollection GetAll()
        {
            MarkingLocationCollection la = new MarkingLocationCollection();
            MarkingLocationItem item = null;

            foreach (ValvoNia.Cad.Scribing.MarkingLocation location in Enum.GetValues(typeof(ValvoNia.Cad.Scribing.MarkingLocation)))
            {
                item = new MarkingLocationItem(location);
                // AddNewItem is given only Value and Text, so the enum is put back on the item it
                // returns.
                item = la.AddNewItem(item.Value, item.Text);
                item.Location = location;
            }
            return la;
        }
    }

}
