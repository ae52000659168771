using ElnoRa;

namespace Jalvavel.Interfaces.Plm.Kiss.Import
{
    /// <summary>
    /// Class containing the information about a mapping between <see cref="KissEntity"/> and <see cref="PlmEntity"/>.
    /// </summary>
    public sealed class KissEntityComboBoxDataItem :
        SpComboBoxDataFilteredItem<KissEntity, PlmEntity>
    {
        #region Constructors

        /// <summary>
        /// Constructor of a default <see cref="KissEntityComboBoxDataItem"/>.
        /// </summary>
        public KissEntityComboBoxDataItem()
        { }//KissEntityComboBoxDataItem

        /// <summary>
        /// Constructor setting the <see cref="KissEntity"/>.
        /// </summary>
        /// <param name="value">The <see cref="KissEntity"/>.</param>
        public KissEntityComboBoxDataItem(KissEntity value)
            : base(value)
        { }//KissEntityComboBoxDataItem

        /// <summary>
        /// Constructor setting the <see cref="KissEntity"/> and <see cref="PlmEntity"/>.
        /// </summary>
        /// <param name="filter">The <see cref="PlmEntity"/>.</param>
        /// <param name="value">The <see cref="KissEntity"/>.</param>
        public KissEntityComboBoxDataItem(PlmEntity filter, KissEntity value)
            : base(filter, value)
        { }//KissEntityComboBoxDataItem

        /// <summary>
        /// Copy-Cast constructor of a <see cref="KissEntityComboBoxDataItem"/>.
        /// </summary>
        /// <param name="item">The <see cref="SpComboBoxDataFilteredItem{KissEntity, PlmEntity}"/> to clone.</param>
        public KissEntityComboBoxDataItem(KissEntityComboBoxDataItem item)
            : base(item.Filter, item.Value)
        { }//KissEntityComboBoxDataItem

        #endregion Constructors

        #region SpComboBoxDataFilteredItem<KissEntity, PlmEntity>

        /// <summary>
        /// Method cloning the class.
        /// </summary>
        public override object Clone()
        {
            // Clone keeps Filter and Value, so a copy stays under the same PLM entity filter as
            // the source.
            return new KissEntityComboBoxDataItem(this);
        }//Clone

        #endregion SpComboBoxDataFilteredItem<KissEntity, PlmEntity>
    }//KissEntityComboBoxDataItem
}//Jalvavel.Interfaces.Plm.Kiss.Import
