/*
 * Wraps a blueprint row so a grid can tick it for a transmittal and pick an action id, then turns
 * a ticked row into a new transmittal action row. Selected and TAT_ID keep each other in step:
 * unticking resets the id to -1, and setting a positive id ticks the row. Only those two
 * properties are editable, and TAT_ID only while the row is ticked.
 */
namespace Jalvavel.Forms.Plm.Blueprint
{
    using ValvoNia.Base.Data;
    using ValvoNia.Base.Extensions;
    using NormeLin.Plm.Blueprint;
    using NormeLin.Plm.TransmittalAction;

    using System;
    using System.Data;

    internal class TransmittalBuilderRow : Blueprint_Row, IReadOnlyPropertyObject
    {
        #region Constructor

        private bool selected;

        public TransmittalBuilderRow(Blueprint_Row blueprintRow) : base(blueprintRow.DataRow)
        { }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Read as the text "1" or "0"; the setter converts through ToBoolean, and its equality
        /// guard is what stops the mutual calls with TAT_ID from looping.
        /// </summary>
        public object Selected
        {
            set
            {
                var lSelected = value.ToBoolean();

                if (this.selected != lSelected)
                {
                    this.selected = lSelected;
                    if (!this.selected)
                    {
                        // Unticking clears the action; the TAT_ID setter then finds the row
                        // already unticked and makes no further change.
                        this.TAT_ID = -1;
                    }
                    this.OnPropertyChanged("Selected");
                    this.OnPropertyChanged("TAT_ID");
                }
            }
            get
            {
                return this.selected ? "1" : "0";
            }
        }

        private int tatId = -1;
        /// <summary>
        /// Ids of 0 or less mean no action. Example: setting 0 on a ticked row stores 0, unticks
        /// the row, and the untick then stores -1.
        /// </summary>
        public object TAT_ID
        {
            set
            {
                int lTatId = value.ToInt32(-1);
                if (this.tatId != lTatId)
                {
                    this.tatId = lTatId;
                    this.OnPropertyChanged("TAT_ID");
                    this.Selected = tatId > 0;
                }
            }

            get
            {
                // A missing action is reported as DBNull rather than -1, so copied rows carry a
                // database null.
                return (this.tatId > 0) ? (object)this.tatId : System.DBNull.Value;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Copies revision, action, blueprint id and the given transmittal id, fills each
        /// display-only column only when the new row has it, then hands the row to the table.
        /// </summary>
        public void AddTransmittalActionRow(TransmittalAction_Table transmittalActionTable, int ttlId)
        {
            var lRow = new TransmittalAction_Row(transmittalActionTable.GetTable());

            lRow.BPR_REV = this.BPR_REV;
            // This is DBNull when the row has no positive action id.
            lRow.TAT_ID = this.TAT_ID;
            lRow.BPR_ID = this.BPR_ID;
            lRow.TTL_ID = ttlId;

            if (lRow.ContainProperty("SourceName"))
            {
                lRow.UpdateReadOnlyField("SourceName", this.BPR_NAM);
            }

            if (lRow.ContainProperty("SourceEntityName"))
            {
                lRow.UpdateReadOnlyField("SourceEntityName", this.ENTITY_NAME);
            }

            if (lRow.ContainProperty("SourceEntityType"))
            {
                lRow.UpdateReadOnlyField("SourceEntityType", this.ENTITY_TYPE);
            }

            if (lRow.ContainProperty("DocumentNumber"))
            {
                lRow.UpdateReadOnlyField("DocumentNumber", this.DOC_ID);
            }

            if (lRow.ContainProperty("OnHold"))
            {
                lRow.UpdateReadOnlyField("OnHold", this.BPR_HOLD);
            }

            if (lRow.ContainProperty("StatusName"))
            {
                lRow.UpdateReadOnlyField("StatusName", this.BST_NAM);
            }

            transmittalActionTable.NewRow(lRow);
        }

        #endregion Public Methods

        #region IReadOnlyPropertyObject Interface

        bool IReadOnlyPropertyObject.IsReadOnlyProperty(string propertyName)
        {
            switch (propertyName)
            {
                case "Selected":
                    return false;
                case "TAT_ID":
                    // The action id can be edited only after the row is ticked.
                    return !this.selected;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Rows cannot be deleted from the grid.
        /// </summary>
        bool IReadOnlyPropertyObject.CanDeleteObject()
        {
            return false;
        }

        #endregion IReadOnlyPropertyObject Interface
    }
}
