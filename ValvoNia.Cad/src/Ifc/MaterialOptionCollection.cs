/*
 * Represents MaterialOption enum constants as combo list items whose Value is the constant's
 * integer and whose Text comes from Traduction. GetAll turns every constant into such a pair
 * through the internal constructor, adds it with AddNewItem and sets MaterialOption on the item
 * that comes back.
 */
using System;
using ValvoNia.Base;


namespace ValvoNia.Cad.Ifc
{
    public class MaterialOptionItem : TradComboListItem
    {
        #region Properties

        private MaterialOption _MaterialOption;
        public MaterialOption MaterialOption
        {
            get { return this._MaterialOption; }
            set { this._MaterialOption = value; }
        }

        #endregion
        #region Constructors

        public MaterialOptionItem()
        {

        }

        /// <summary>
        /// Because this constructor is internal, code outside the assembly can only create empty
        /// items through the public constructor and must fill MaterialOption, Value and Text
        /// itself.
        /// </summary>
        internal MaterialOptionItem(MaterialOption materialOption)
            : this()
        {
            this._MaterialOption = materialOption;
            this.Value = (int)materialOption;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(MaterialOption), materialOption);
        }

        #endregion
    }
    public class MaterialOptionCollection : TradComboList<MaterialOptionItem>
    {
        #region Functions

        public static MaterialOptionCollection GetAll()
        {
            MaterialOptionCollection materialOptionCollection = new MaterialOptionCollection();
            {
                foreach (MaterialOption materialOption in Enum.GetValues(typeof(MaterialOption)))
                {
                    MaterialOptionItem materialOptionItem = new MaterialOptionItem(materialOption);
                    materialOptionItem = materialOptionCollection.AddNewItem(materialOptionItem.Value, materialOptionItem.Text);
                    materialOptionItem.MaterialOption = materialOption;
                }
            }
            return materialOptionCollection;
        }

        #endregion
    }
}
