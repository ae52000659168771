/*
 * Builds a translated combo list of all ErectionMarkSymbol values, where each item carries the
 * symbol enum next to its integer Value and Text. The internal constructor derives Value and Text
 * from the symbol. GetAll uses it only to compute them and stores the base list's own item.
 */
using ValvoNia.Base;
using System;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class ErectionMarkSymbolItem : TradComboListItem
    {
        private ErectionMarkSymbol _symbol;
        public ErectionMarkSymbol Symbol
        {
            get
            {
                return this._symbol;
            }
            set
            {
                this._symbol = value;
            }
        }

        /// <summary>
        /// Leaves Symbol at the enum's default value until it is set.
        /// </summary>
        public ErectionMarkSymbolItem() :
            base()
        {
        }

        internal ErectionMarkSymbolItem(ErectionMarkSymbol symbol) :
            this()
        {
            this._symbol = symbol;
            this.Value = (int)symbol;
            this.Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(ErectionMarkSymbol), symbol);
        }
    }

    public class ErectionMarksSymbolCollection : ValvoNia.Base.TradComboList<ErectionMarkSymbolItem>
    {
        public static ErectionMarksSymbolCollection GetAll()
        {
            ErectionMarksSymbolCollection la = new ErectionMarksSymbolCollection();
            ErectionMarkSymbolItem item = null;
            
            foreach (ErectionMarkSymbol symbol in Enum.GetValues(typeof(ErectionMarkSymbol)))
            {
                item = new ErectionMarkSymbolItem(symbol);
                // The returned item is the one kept in the list, so Symbol is assigned after the
                // call.
                item = la.AddNewItem(item.Value, item.Text);
                item.Symbol = symbol;
            }
            return la;
        }
    }

}
