/*
 * Holds the fixed table that pairs each PlmEntity with the PlmProperty values offered for it:
 * twenty-two items, each built with the PlmEntity as its filter and the PlmProperty as its value.
 * It uses the same five PlmEntity filters as KissEntityComboBoxDataCollection: Undefined, Project,
 * Drawing, Assembly and Part. Populate clears and refills the list, and Clone returns a copy made
 * by the copy constructor, which adds a clone of each source item.
 */
using ElnoRa;

namespace Jalvavel.Interfaces.Plm.Kiss.Import
{
    /// <summary>
    /// Collection of <see cref="PlmPropertyComboBoxDataItem"/>s.
    /// </summary>
    public sealed class PlmPropertyComboBoxDataCollection :
        SpComboBoxDataCollection<PlmPropertyComboBoxDataItem>
    {
        /// <summary>
        /// Constructor of a default <see cref="PlmPropertyComboBoxDataCollection"/>.
        /// </summary>
        public PlmPropertyComboBoxDataCollection()
        { }//PlmPropertyComboBoxDataCollection

        /// <summary>
        /// Copy-cast constructor of a <see cref="PlmPropertyComboBoxDataCollection"/>.
        /// </summary>
        /// <param name="collection">The <see cref="PlmPropertyComboBoxDataCollection"/> to clone.</param>
        public PlmPropertyComboBoxDataCollection(
            PlmPropertyComboBoxDataCollection collection) :
            base(collection)
        {
            // A null or empty source skips the loop, so the copy ends up with only what the base
            // constructor provided.
            if ((collection != null) && (collection.Count > 0))
            {
                // PlmPropertyComboBoxDataItem.Clone creates a new item with the same Filter and
                // Value, and the cast turns its object result back into the item type.
                foreach (PlmPropertyComboBoxDataItem item in collection)
                    base.Add((PlmPropertyComboBoxDataItem)item.Clone());
            }
        }//PlmPropertyComboBoxDataCollection

        /// <summary>
        /// Method populating the collection with a default set of items.
        /// </summary>
        public override void Populate()
        {
            // Clearing first keeps repeated calls from stacking entries: two calls still give
            // twenty-two items, not forty-four.
            base.Clear();

            // The Undefined entity gets only the Undefined property, just as every later group
            // opens with an Undefined row.
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Undefined, PlmProperty.Undefined));

            // Project, Drawing and Assembly each list the same five rows, Undefined, Description
            // and Comment1 to Comment3, as separate items because their filters differ.
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Project, PlmProperty.Undefined));
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Project, PlmProperty.Description));
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Project, PlmProperty.Comment1));
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Project, PlmProperty.Comment2));
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Project, PlmProperty.Comment3));

            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Drawing, PlmProperty.Undefined));
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Drawing, PlmProperty.Description));
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Drawing, PlmProperty.Comment1));
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Drawing, PlmProperty.Comment2));
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Drawing, PlmProperty.Comment3));

            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Assembly, PlmProperty.Undefined));
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Assembly, PlmProperty.Description));
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Assembly, PlmProperty.Comment1));
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Assembly, PlmProperty.Comment2));
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Assembly, PlmProperty.Comment3));

            // Part has six rows, one more than the other entities, giving 1 + 5 + 5 + 5 + 6 = 22
            // in all.
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Part, PlmProperty.Undefined));
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Part, PlmProperty.Description));
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Part, PlmProperty.Comment1));
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Part, PlmProperty.Comment2));
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Part, PlmProperty.Comment3));
            // Comment4 appears only here, so no PlmEntity other than Part is paired with it.
            base.Add(new PlmPropertyComboBoxDataItem(
                PlmEntity.Part, PlmProperty.Comment4));
        }//Populate

        /// <summary>
        /// Method cloning the collection.
        /// </summary>
        public override object Clone()
        {
            // The copy constructor adds a clone of every item, so the returned collection owns its
            // own item objects.
            return new PlmPropertyComboBoxDataCollection(this);
        }//Clone
    }//PlmPropertyComboBoxDataCollection
}//Jalvavel.Interfaces.Plm.Kiss.Import
