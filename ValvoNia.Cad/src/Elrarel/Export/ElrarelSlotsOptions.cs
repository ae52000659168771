/*
 * Holds the slot export settings: a slot type, a distance kept as text, and an integer mirror of
 * the type. Changing the type also notifies IsExtremities, which is true only for the Extremities
 * type.
 */
using ValvoNia.Base;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Elrarel.Export
{
    public class ElrarelSlotsOptions : ElrarelOptions
    {
        #region Private Fields

        private SlotExportType slotType;

        private string slotDistance;

        #endregion Private Fields



        #region Public Constructors

        public ElrarelSlotsOptions()
        {
            SlotType = SlotExportType.Normal;
            SlotDistance = string.Empty;
        }

        #endregion Public Constructors



        #region Public Properties

        public string SlotDistance
        {
            get => slotDistance;
            set
            {
                // Both setters raise their notifications on every assignment, with no equality
                // check.
                slotDistance = value;

                OnPropertyChanged(nameof(SlotDistance));
            }
        }

        public SlotExportType SlotType
        {
            get => slotType;
            set
            {
                slotType = value;

                OnPropertyChanged(nameof(SlotType));
                OnPropertyChanged(nameof(IsExtremities));
            }
        }

        public bool IsExtremities => slotType == SlotExportType.Extremities;

        [XmlIgnore]
        public int SlotTypeInt
        {
            get => (int)SlotType;
            // A plain cast, so an integer outside the defined SlotExportType members is stored as
            // is.
            set => SlotType = (SlotExportType)value;
        }

        #endregion Public Properties
    }
}
