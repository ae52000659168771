/*
 * Holds the fixed table that pairs each PlmEntity with the KissEntity values offered for it:
 * twenty items, each built with the PlmEntity as its filter and the KissEntity as its value. The
 * KissEntity values listed here are the same ones KissPropertyComboBoxDataCollection uses as its
 * filters, so the two tables chain from PlmEntity to KissEntity to KissProperty. Clone goes
 * through the copy constructor, which adds a fresh clone of every source item, so a copy holds its
 * own item objects.
 */
using ElnoRa;

namespace Jalvavel.Interfaces.Plm.Kiss.Import
{
    /// <summary>
    /// Collection of <see cref="KissEntityComboBoxDataItem"/>s.
    /// </summary>
    public sealed class KissEntityComboBoxDataCollection :
        SpComboBoxDataCollection<KissEntityComboBoxDataItem>
    {
        #region Constructors

        /// <summary>
        /// Constructor of a default <see cref="KissEntityComboBoxDataCollection"/>.
        /// </summary>
        public KissEntityComboBoxDataCollection()
        { }//KissEntityComboBoxDataCollection

        /// <summary>
        /// Copy-cast constructor of a <see cref="KissEntityComboBoxDataCollection"/>.
        /// </summary>
        /// <param name="collection">The <see cref="KissEntityComboBoxDataCollection"/> to clone.</param>
        public KissEntityComboBoxDataCollection(
            KissEntityComboBoxDataCollection collection) :
            base(collection)
        {
            // A null or empty source adds nothing here, and the copy keeps only what the base
            // constructor set up.
            if ((collection != null) && (collection.Count > 0))
            {
                // Each item's Clone builds a new KissEntityComboBoxDataItem from the same Filter
                // and Value; the cast is needed because Clone returns object.
                foreach (KissEntityComboBoxDataItem item in collection)
                    base.Add((KissEntityComboBoxDataItem)item.Clone());
            }
        }//KissEntityComboBoxDataCollection

        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Method populating the collection with a default set of items.
        /// </summary>
        public override void Populate()
        {
            // Clearing first makes Populate repeatable: calling it twice still leaves exactly the
            // twenty entries below, not forty.
            base.Clear();

            // Every group, this single-entry one included, starts with an Undefined value, so each
            // PlmEntity has a neutral choice listed first.
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Undefined, KissEntity.Undefined));

            // Project pairs only with Undefined and Header; the groups then grow, with four
            // entries for Drawing, five for Assembly and eight for Part.
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Project, KissEntity.Undefined));
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Project, KissEntity.Header));

            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Drawing, KissEntity.Undefined));
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Drawing, KissEntity.Header));
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Drawing, KissEntity.Drawing));
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Drawing, KissEntity.Detail));

            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Assembly, KissEntity.Undefined));
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Assembly, KissEntity.Header));
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Assembly, KissEntity.Drawing));
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Assembly, KissEntity.Assembly));
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Assembly, KissEntity.Detail));

            // Sequence, Labor and Abm appear only in this Part group, so no other PlmEntity is
            // paired with them.
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Part, KissEntity.Undefined));
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Part, KissEntity.Header));
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Part, KissEntity.Drawing));
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Part, KissEntity.Assembly));
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Part, KissEntity.Detail));
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Part, KissEntity.Sequence));
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Part, KissEntity.Labor));
            base.Add(new KissEntityComboBoxDataItem(PlmEntity.Part, KissEntity.Abm));
        }//Populate

        /// <summary>
        /// Method cloning the collection.
        /// </summary>
        public override object Clone()
        {
            // Building the copy through the copy constructor gives the clone new item objects, so
            // replacing or changing an item in one collection leaves the other as it was.
            return new KissEntityComboBoxDataCollection(this);
        }//Clone

        #endregion Overrides
    }//KissEntityComboBoxDataCollection
}//Jalvavel.Interfaces.Plm.Kiss.Import
