using ElnoRa;

namespace Jalvavel.Interfaces.Plm.Kiss.Import
{
    /// <summary>
    /// Class containing the information about a mapping between <see cref="KissProperty"/> and <see cref="KissEntity"/>.
    /// </summary>
    public sealed class KissPropertyComboBoxDataItem :
        SpComboBoxDataFilteredItem<KissProperty, KissEntity>
    {
        #region Constructors

        /// <summary>
        /// Constructor of a default <see cref="KissPropertyComboBoxDataItem"/>.
        /// </summary>
        public KissPropertyComboBoxDataItem()
        { }//KissPropertyComboBoxDataItem

        /// <summary>
        /// Constructor setting the <see cref="KissProperty"/>.
        /// </summary>
        /// <param name="value">The <see cref="KissProperty"/>.</param>
        public KissPropertyComboBoxDataItem(KissProperty value)
            : base(value)
        { }//KissPropertyComboBoxDataItem

        /// <summary>
        /// Constructor setting the <see cref="KissProperty"/> and <see cref="KissEntity"/>.
        /// </summary>
        /// <param name="filter">The <see cref="KissEntity"/>.</param>
        /// <param name="value">The <see cref="KissProperty"/>.</param>
        public KissPropertyComboBoxDataItem(
            KissEntity filter,
            KissProperty value)
            : base(filter, value)
        { }//KissPropertyComboBoxDataItem

        /// <summary>
        /// Copy-Cast constructor of a <see cref="KissPropertyComboBoxDataItem"/>.
        /// </summary>
        /// <param name="item">The <see cref="SpComboBoxDataFilteredItem{KissProperty, KissEntity}"/> to clone.</param>
        public KissPropertyComboBoxDataItem(
            KissPropertyComboBoxDataItem item)
            : base(item.Filter, item.Value)
        { }//KissPropertyComboBoxDataItem

        #endregion Constructors

        #region SpComboBoxDataFilteredItem

        /// <summary>
        /// Method cloning the class.
        /// </summary>
        public override object Clone()
        {
            // Clone carries Filter and Value over, so a copy stays filtered under the same record
            // type.
            return new KissPropertyComboBoxDataItem(this);
        }//Clone

        #endregion SpComboBoxDataFilteredItem<KissProperty, KissEntity>
    }//KissPropertyComboBoxDataItem
}//Jalvavel.Interfaces.Plm.Kiss.Import
