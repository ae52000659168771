/*
 * Holds the fixed table that pairs each KissEntity with the KissProperty values offered for it:
 * thirty-three items, each built with the KissEntity as its filter and the KissProperty as its
 * value. Every KissEntity value that KissEntityComboBoxDataCollection lists has a group here,
 * which links the two tables. Populate clears and refills the list, and Clone returns a copy made
 * by the copy constructor, which adds a clone of each source item.
 */
using ElnoRa;

namespace Jalvavel.Interfaces.Plm.Kiss.Import
{
    /// <summary>
    /// Collection of <see cref="KissPropertyComboBoxDataItem"/>s.
    /// </summary>
    public sealed class KissPropertyComboBoxDataCollection :
        SpComboBoxDataCollection<KissPropertyComboBoxDataItem>
    {
        #region Constructors

        /// <summary>
        /// Constructor of a default <see cref="KissPropertyComboBoxDataCollection"/>.
        /// </summary>
        public KissPropertyComboBoxDataCollection()
        { }//KissPropertyComboBoxDataCollection

        /// <summary>
        /// Copy-Cast constructor of a <see cref="KissPropertyComboBoxDataCollection"/>.
        /// </summary>
        /// <param name="collection">The <see cref="KissPropertyComboBoxDataCollection"/> to clone.</param>
        public KissPropertyComboBoxDataCollection(
            KissPropertyComboBoxDataCollection collection) :
            base(collection)
        {
            // With a null or empty source nothing is added here, so the copy holds only what the
            // base constructor produced.
            if ((collection != null) && (collection.Count > 0))
            {
                // Each Clone call returns a new KissPropertyComboBoxDataItem carrying the same
                // Filter and Value; the cast is needed because Clone is typed as object.
                foreach (KissPropertyComboBoxDataItem item in collection)
                    base.Add((KissPropertyComboBoxDataItem)item.Clone());
            }
        }//KissPropertyComboBoxDataCollection

        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Method populating the collection with a default set of items.
        /// </summary>
        public override void Populate()
        {
            // Without this Clear, a second call would append all thirty-three entries again and
            // leave every pair listed twice.
            base.Clear();

            // Each group opens with an Undefined value, this lone Undefined group included, so
            // every KissEntity has a neutral entry at the head of its rows.
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Undefined, KissProperty.Undefined));

            // Header carries the job-level fields, five rows counting Undefined.
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Header, KissProperty.Undefined));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Header, KissProperty.Job));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Header, KissProperty.JobName));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Header, KissProperty.CustomerName));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Header, KissProperty.FileType));

            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Detail, KissProperty.Undefined));
            // DrawingNumber and Revision occur under both Detail and Drawing; because the filter
            // differs, each occurrence is a separate item, not a duplicate.
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Detail, KissProperty.DrawingNumber));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Detail, KissProperty.AssemblyMark));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Detail, KissProperty.Revision));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Detail, KissProperty.Notes));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Detail, KissProperty.PartName));
            // CostCodeCategory is likewise repeated under Assembly, giving Detail seven rows and
            // Assembly six.
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Detail, KissProperty.CostCodeCategory));

            // The Drawing group has six rows, from Undefined through DrawnBy.
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Drawing, KissProperty.Undefined));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Drawing, KissProperty.DrawingNumber));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Drawing, KissProperty.Revision));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Drawing, KissProperty.Title));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Drawing, KissProperty.Date));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Drawing, KissProperty.DrawnBy));

            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Assembly, KissProperty.Undefined));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Assembly, KissProperty.AssemblyMark));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Assembly, KissProperty.AssemblyName));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Assembly, KissProperty.Type));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Assembly, KissProperty.Description));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Assembly, KissProperty.CostCodeCategory));

            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Labor, KissProperty.Undefined));
            // Type is shared with the Assembly group but is again a distinct item, since its
            // filter here is Labor.
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Labor, KissProperty.Type));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Labor, KissProperty.Notes));

            // Sequence is both the filter and one of the values in this group; the two come from
            // different enums, KissEntity and KissProperty.
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Sequence, KissProperty.Undefined));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Sequence, KissProperty.Sequence));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Sequence, KissProperty.LotName));

            // Abm has the smallest non-Undefined group, only Undefined and Code, bringing the
            // total to 1 + 5 + 7 + 6 + 6 + 3 + 3 + 2 = 33.
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Abm, KissProperty.Undefined));
            base.Add(new KissPropertyComboBoxDataItem(KissEntity.Abm, KissProperty.Code));
        }//Populate

        /// <summary>
        /// Method cloning the collection.
        /// </summary>
        public override object Clone()
        {
            // The copy constructor clones every item, so the returned collection shares no item
            // objects with this one.
            return new KissPropertyComboBoxDataCollection(this);
        }//Clone
        #endregion Overrides
    }//KissPropertyComboBoxDataCollection
}//Jalvavel.Interfaces.Plm.Kiss.Import
