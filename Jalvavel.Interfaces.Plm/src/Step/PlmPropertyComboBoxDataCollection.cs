/*
 * Holds the choices for a combo box, each pairing a PLM entity with one of its properties.
 * Populate rebuilds the whole list from a fixed table, and Clone copies a collection through the
 * copy constructor. A new collection created with the parameterless constructor has no items of
 * its own until Populate is called.
 */
using ElnoRa;
using ValvoNia.Cad.Import;

namespace Jalvavel.Interfaces.Plm.Step
{
    public sealed class PlmPropertyComboBoxDataCollection : SpComboBoxDataCollection<PlmPropertyComboBoxDataItem>
    {
        #region Constructors and Destructor
        public PlmPropertyComboBoxDataCollection()
        {
        }

        /// <summary>
        /// Builds a copy by adding the object each source item's Clone returns, so the copy's
        /// entries are separate item instances in the same order.
        /// </summary>
        public PlmPropertyComboBoxDataCollection(PlmPropertyComboBoxDataCollection collection) : base(collection)

        {
            // A null or empty source skips the loop and adds nothing here.
            if (collection != null && collection.Count > 0)
                foreach (PlmPropertyComboBoxDataItem item in collection)
                    Add((PlmPropertyComboBoxDataItem)item.Clone());
        }
        #endregion

        #region NormeLinCollection Specific Functions        

        public override void Populate()
        {
            // Clearing first lets Populate be called again without adding a second set of entries
            // on top of the first.
            Clear();

            // The single entry for PlmEntity.None is added first and offers only GUID. In all, 33
            // entries are added: 1 here, 7 each for the next two entities, 8 for TechFunctionTLI
            // and 10 for KBLProcessOperation.
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.None, PlmProperty.GUID));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.PLMProjectJobTechOverviewDesignation, PlmProperty.GUID));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.PLMProjectJobTechOverviewDesignation, PlmProperty.Designation));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.PLMProjectJobTechOverviewDesignation, PlmProperty.OrdinalIndex));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.PLMProjectJobTechOverviewDesignation, PlmProperty.TextContent));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.PLMProjectJobTechOverviewDesignation, PlmProperty.Anchoring));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.PLMProjectJobTechOverviewDesignation, PlmProperty.IntermediatePosType));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.PLMProjectJobTechOverviewDesignation, PlmProperty.IntermediatePosRef));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.KBLPostProcessorGCode, PlmProperty.GUID));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.KBLPostProcessorGCode, PlmProperty.Designation));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.KBLPostProcessorGCode, PlmProperty.OrdinalIndex));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.KBLPostProcessorGCode, PlmProperty.TextContent));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.KBLPostProcessorGCode, PlmProperty.Anchoring));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.KBLPostProcessorGCode, PlmProperty.IntermediatePosType));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.KBLPostProcessorGCode, PlmProperty.IntermediatePosRef));
            // TechFunctionTLI has the same seven properties as the two entities above it, plus
            // Length as its eighth entry.
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.TechFunctionTLI, PlmProperty.GUID));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.TechFunctionTLI, PlmProperty.Designation));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.TechFunctionTLI, PlmProperty.OrdinalIndex));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.TechFunctionTLI, PlmProperty.TextContent));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.TechFunctionTLI, PlmProperty.Anchoring));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.TechFunctionTLI, PlmProperty.IntermediatePosType));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.TechFunctionTLI, PlmProperty.IntermediatePosRef));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.TechFunctionTLI, PlmProperty.Length));
            // KBLProcessOperation inserts RefSideOffset after Designation and ends with the two
            // Trigger properties, giving it ten entries.
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.KBLProcessOperation, PlmProperty.GUID));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.KBLProcessOperation, PlmProperty.Designation));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.KBLProcessOperation, PlmProperty.RefSideOffset));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.KBLProcessOperation, PlmProperty.OrdinalIndex));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.KBLProcessOperation, PlmProperty.TextContent));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.KBLProcessOperation, PlmProperty.Anchoring));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.KBLProcessOperation, PlmProperty.IntermediatePosType));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.KBLProcessOperation, PlmProperty.IntermediatePosRef));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.KBLProcessOperation, PlmProperty.TriggerTextBeforeName));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.KBLProcessOperation, PlmProperty.TriggerTliOverlapType));
        }

        /// <summary>
        /// Returns the result of the copy constructor, so the clone holds copies made by each
        /// item's own Clone rather than the same item objects.
        /// </summary>
        public override object Clone()
        {
            return new PlmPropertyComboBoxDataCollection(this);
        }
        #endregion

    }
}
