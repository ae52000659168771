/*
 * Represents a lotting job as a list of Cam3D child items that also carries scheduling data: name,
 * description, commentary, delivery date, maximum weight and phase id. The default constructor
 * seeds the list with an empty JobCompositions child, which the Compositions property later finds
 * or replaces by item type. Setting Name also sets the list key, and GetPhase resolves phaseId
 * against the phases of the owning ItemCam3D's lotting data. Equality compares the scalar fields
 * only, while Clone builds a copy whose children are cloned one by one.
 */
namespace ValvoNia.Cad.Cam3D.Lotting
{
    #region using directives

    #region System

    using System;
    using System.ComponentModel;
    using System.Diagnostics;

    #endregion

    using Newtonsoft.Json;

    using ValvoNia.Base;
    using ValvoNia.Cad.Macro;

    #endregion

    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}, Description={this.description}, PhaseId={this.phaseId}]")]
    public sealed class Job : Cam3DList<ICam3DItem>
    {
        #region Private fields

        private string name;
        private string description;
        private string commentary;
        private DateTime deliveryDate;
        private double maxWeight;
        private int phaseId;

        #endregion

        #region Public Properties

        public string Name
        {
            get { return name; }
            // A non-empty name becomes the key and marks it as defined; a null or empty name falls
            // back to the item type's enum name followed by the id, so with type Job and id 7 the
            // key becomes "Job7" and is marked as not defined.
            set
            {
                name = value;
                if (string.IsNullOrEmpty(value))
                {
                    key = System.Enum.GetName(typeof(ItemType), itemType) + id.ToString();
                    this.isKeyDefined = false;
                }
                else
                {
                    key = value;
                    this.isKeyDefined = true;
                }
            }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Commentary
        {
            get { return commentary; }
            set { commentary = value; }
        }

        public double MaxWeight
        {
            get { return maxWeight; }
            set { maxWeight = value; }
        }

        public DateTime DeliveryDate
        {
            get { return deliveryDate; }
            set { deliveryDate = value; }
        }

        public int PhaseId
        {
            get { return phaseId; }
            set { phaseId = value; }
        }

        public JobCompositions Compositions
        {
            get
            {
                // Looks the child up by item type and casts it; returns null when no
                // JobCompositions child is found.
                ICam3DItem jobCompositions = this.GetItemByType(ItemType.JobComposition);
                if (jobCompositions != null)
                    return (JobCompositions)jobCompositions;
                return null;
            }

            set
            {
                // An index above -1 means a compositions child exists and is replaced in place;
                // otherwise the value is appended, so assigning does not add a second compositions
                // entry beside one that is found.
                int existing = this.GetItemIndexByType(ItemType.JobComposition);
                if (existing > -1)
                    this.SetItem(existing, (ICam3DItem)value);
                else this.Add((ICam3DItem)value);
            }
        }

        #endregion

        #region Constructors and Clone

        public Job() : base(ItemType.Job)
        {
            // Fields are assigned directly, so the Name setter's key logic does not run here.
            this.name = string.Empty;
            this.description = string.Empty;
            // -1 means no phase is assigned, and GetPhase returns null for it.
            this.phaseId = -1;
            this.deliveryDate = DateTime.MinValue;
            this.commentary = string.Empty;
            this.Add(new JobCompositions());
        }

        public Job(Job clone) : base (clone)
        {
            // Null strings in the source are skipped, leaving the matching field null in the copy.
            if (clone.Name != null)
                this.name = (string)clone.Name.Clone();

            if (clone.Description != null)
                this.description = (string)clone.Description.Clone();

            if (clone.Commentary != null)
                this.commentary = (string)clone.Commentary.Clone();
            this.deliveryDate = clone.DeliveryDate;
            this.maxWeight = clone.MaxWeight;
            this.phaseId = clone.PhaseId;

            // Each child of the source is cloned through its own Clone method and appended to this
            // list.
            for (int j = 0; j < clone.Count; ++j)
                this.Add((ICam3DItem)clone[j].Clone());
        }

        public override object Clone() => new Job(this);
        #endregion

        #region Operator Overrides

        public static bool operator == (Job left, Job right)
        {
            // Both null counts as equal and exactly one null as unequal; casting to object keeps
            // these checks from calling this operator again.
            if ((object)left == null && (object)right == null)
                return true;

            if ((object)left == null)
                return false;

            if ((object)right == null)
                return false;

            // Only Name, Description, PhaseId, Commentary and DeliveryDate are compared; MaxWeight
            // and the child items take no part, and strings compare ordinally.
            if (left.Name != right.Name)
                return false;

            if (left.Description != right.Description)
                return false;

            if (left.PhaseId != right.PhaseId)
                return false;

            if (left.Commentary != right.Commentary)
                return false;

            if (left.DeliveryDate != right.DeliveryDate)
                return false;

            return true;
        }

        public static bool operator != (Job left, Job right) => !(left == right);
        public bool Equals(Job other) => this == other;

        public override bool Equals(Object other) => other is Job && this == (Job)other;

        public override int GetHashCode() => base.GetHashCode();

        #endregion

        #region Methods

        public Phase GetPhase()
        {
            // Returns null both when no phase is set (phaseId of -1 or below) and when the job has
            // no owning ItemCam3D; otherwise the phase is looked up by id.
            if (phaseId > -1)
            {
                if (ItemCam3D != null)
                    return ItemCam3D.Lotting.Phases.GetItemById(phaseId);
                else return null;
            }
            else return null;
        }
    }
    #endregion
}
