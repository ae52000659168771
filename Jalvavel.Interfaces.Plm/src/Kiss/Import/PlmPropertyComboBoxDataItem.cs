using ElnoRa;

namespace Jalvavel.Interfaces.Plm.Kiss.Import
{
    /// <summary>
    /// Class containing the information about a mapping between <see cref="PlmProperty"/> and <see cref="PlmEntity"/>.
    /// </summary>
    public sealed class PlmPropertyComboBoxDataItem :
        SpComboBoxDataFilteredItem<PlmProperty, PlmEntity>
    {
        #region Constructors

        /// <summary>
        /// Constructor of a default <see cref="PlmPropertyComboBoxDataItem"/>.
        /// </summary>
        public PlmPropertyComboBoxDataItem()
        { }//PlmPropertyComboBoxDataItem

        /// <summary>
        /// Constructor setting the <see cref="PlmProperty"/>.
        /// </summary>
        /// <param name="value">The <see cref="PlmProperty"/>.</param>
        public PlmPropertyComboBoxDataItem(PlmProperty value)
            : base(value)
        { }//PlmPropertyComboBoxDataItem

        /// <summary>
        /// Constructor setting the <see cref="PlmProperty"/> and <see cref="PlmEntity"/>.
        /// </summary>
        /// <param name="filter">The <see cref="PlmEntity"/>.</param>
        /// <param name="value">The <see cref="PlmProperty"/>.</param>
        public PlmPropertyComboBoxDataItem(
            PlmEntity filter,
            PlmProperty value)
            : base(filter, value)
        { }//PlmPropertyComboBoxDataItem

        /// <summary>
        /// Copy-Cast constructor of a <see cref="PlmPropertyComboBoxDataItem"/>.
        /// </summary>
        /// <param name="item">The <see cref="SpComboBoxDataFilteredItem{PlmProperty, PlmEntity}"/> to clone.</param>
        public PlmPropertyComboBoxDataItem(
            PlmPropertyComboBoxDataItem item)
            : base(item.Filter, item.Value)
        { }//PlmPropertyComboBoxDataItem

        #endregion Constructors

        #region SpComboBoxDataFilteredItem<PlmProperty, PlmEntity>

        /// <summary>
        /// Method cloning the class.
        /// </summary>
        public override object Clone()
        {
            // Clone keeps both Filter and Value, so a copy is filtered under the same PLM entity
            // as the source.
            return new PlmPropertyComboBoxDataItem(this);
        }//Clone

        #endregion SpComboBoxDataFilteredItem<PlmProperty, PlmEntity>
    }//PlmPropertyComboBoxDataItem
}//Jalvavel.Interfaces.Plm.Kiss.Import
