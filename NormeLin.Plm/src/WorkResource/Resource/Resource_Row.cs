/*
 * Gives typed access to one resource record: each column property reads and writes the underlying
 * row through the indexer keyed by ResourceTable column names, while LinkedEntity and PlanTime
 * live only on this object. ScheduleType converts the stored schedule-type number to and from
 * ResourceScheduleType, and a change to RSC_TIME_GAP is copied onto the linked row when one is
 * set.
 */
using System;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WorkResource.ResourceCompanySchedule;

namespace NormeLin.Plm.WorkResource.Resource
{
    public partial class Resource_Row : Row
    {
        /// <summary>
        /// Row lié gestionnaire uniquement utilisé lors du changement du TIME_GAP
        /// </summary>
        private Row _linkedEntity;
        /// <summary>
        /// This is not stored in the row and is read only by NotifyPropertyChanged, so it must be
        /// assigned before RSC_TIME_GAP changes for the value to be copied.
        /// </summary>
        public Row LinkedEntity
        {
            get { return _linkedEntity; }
            set { _linkedEntity = value; }
        }

        public ResourceScheduleType ScheduleType
        {
            // Both directions use the RSC_SCHEDULE_TYPE column: the getter converts it with Alap
            // passed to ToEnumType, and the setter stores the enum's integer.
            get { return RSC_SCHEDULE_TYPE.ToEnumType(ResourceScheduleType.Alap); }
            set { RSC_SCHEDULE_TYPE = (int)value; }
        }

        private int _planTime;
        /// <summary>
        /// This is held only on this object and is never written to a column of the row.
        /// </summary>
        public int PlanTime
        {
            get { return _planTime; }
            set { _planTime = value; }
        }

        #region Champs

        public object RSC_ID
        {
            get { return this[ResourceTable.RSC_ID]; }
            set { this[ResourceTable.RSC_ID] = value; }
        }
        public object RSC_NAM
        {
            get { return this[ResourceTable.RSC_NAM]; }
            set { this[ResourceTable.RSC_NAM] = value; }
        }
        public object RSC_PID
        {
            get { return this[ResourceTable.RSC_PID]; }
            set { this[ResourceTable.RSC_PID] = value; }
        }

        public object RSC_TYP
        {
            get { return this[ResourceTable.RSC_TYP]; }
            set { this[ResourceTable.RSC_TYP] = value; }
        }

        public object RCA_ID
        {
            get { return this[ResourceTable.RCA_ID]; }
            set { this[ResourceTable.RCA_ID] = value; }
        }

        public object RSC_TYP_NAM
        {
            // This property is read-only. The RSC_TYP value becomes an int (ToInt32 is given 0),
            // is cast to ResourceType, and the enum name goes to Traduction.TradWord. A number
            // with no matching member reaches TradWord as its digits.
            get { return Traduction.TradWord(((ResourceType)this[ResourceTable.RSC_TYP].ToInt32(0)).ToString()); }
        }

        public object RSC_SUB_TYP
        {
            get { return this[ResourceTable.RSC_SUB_TYP]; }
            set { this[ResourceTable.RSC_SUB_TYP] = value; }
        }

        public object RSC_NAM_ORIG
        {
            get { return this[ResourceTable.RSC_NAM_ORIG]; }
            set { this[ResourceTable.RSC_NAM_ORIG] = value; }
        }

        public object RSC_SCHEDULE_TYPE
        {
            get { return this[ResourceTable.RSC_SCHEDULE_TYPE]; }
            set { this[ResourceTable.RSC_SCHEDULE_TYPE] = value; }
        }

        public object RSC_TIME_GAP
        {
            get { return this[ResourceTable.RSC_TIME_GAP]; }
            set { this[ResourceTable.RSC_TIME_GAP] = value; }
        }
        #endregion
        public Resource_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public Resource_Row(DataTable dt) : base(dt)
        {
        }

        public override void SetDefaultValue()
        {
            this[ResourceTable.RSC_TIME_GAP] = DBNull.Value;
            // The ScheduleType assignment two lines below writes (int)Alap into this same column,
            // so that value is what remains.
            this[ResourceTable.RSC_SCHEDULE_TYPE] = 1;
            this[ResourceTable.RSC_PID] = DBNull.Value;
            ScheduleType = ResourceScheduleType.Alap;
        }

        protected override void NotifyPropertyChanged(string sProp)
        {
            base.NotifyPropertyChanged(sProp);
            if (sProp == ResourceTable.RSC_TIME_GAP)
            {
                // With no linked row set, nothing more happens. Otherwise the linked row's
                // RSC_TIME_GAP receives this row's RSC_TIME_GAP value.
                if (_linkedEntity != null)
                    _linkedEntity[ResourceTable.RSC_TIME_GAP] = RSC_TIME_GAP;

            }
        }      
    }
}
