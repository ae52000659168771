/*
 * Makes combo list items from MaterialTypeOption enum constants, each carrying the constant, its
 * integer Value and a Text looked up through Traduction.GetTradEnumKeyWord. GetAll runs the
 * internal constructor for every constant to get Value and Text, hands them to AddNewItem, and
 * then stores the constant on the item that AddNewItem returns.
 */
using System;
using ValvoNia.Base;

namespace ValvoNia.Cad.Ifc
{
    public class MaterialTypeOptionItem : TradComboListItem
    {
        #region Properties

        private MaterialTypeOption _MaterialTypeOption;
        /// <summary>
        /// The setter exists so that GetAll can fill this in after AddNewItem. Setting it does not
        /// update Value or Text, so the three can drift apart if only one of them is changed.
        /// </summary>
        public MaterialTypeOption MaterialTypeOption
        {
            get { return this._MaterialTypeOption; }
            set { this._MaterialTypeOption = value; }
        }

        #endregion
        #region Constructors

        public MaterialTypeOptionItem()
        {

        }

        internal MaterialTypeOptionItem(MaterialTypeOption materialTypeOption)
            : this()
        {
            this._MaterialTypeOption = materialTypeOption;
            this.Value = (int)materialTypeOption;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(MaterialTypeOption), materialTypeOption);
        }

        #endregion
    }
    public class MaterialTypeOptionCollection : TradComboList<MaterialTypeOptionItem>
    {
        #region Functions

        public static MaterialTypeOptionCollection GetAll()
        {
            MaterialTypeOptionCollection materialTypeOptionCollection = new MaterialTypeOptionCollection();
            {
                foreach (MaterialTypeOption materialTypeOption in Enum.GetValues(typeof(MaterialTypeOption)))
                {
                    MaterialTypeOptionItem materialTypeOptionItem = new MaterialTypeOptionItem(materialTypeOption);
                    materialTypeOptionItem = materialTypeOptionCollection.AddNewItem(materialTypeOptionItem.Value, materialTypeOptionItem.Text);
                    materialTypeOptionItem.MaterialTypeOption = materialTypeOption;
                }
            }
            return materialTypeOptionCollection;
        }

        #endregion
    }
}
