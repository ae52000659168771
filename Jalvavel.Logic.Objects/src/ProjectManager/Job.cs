/*
 * Records one job's id, name, status, and production and delivery dates, plus the phase, drawing
 * and project it relates to, each exposed as an unchecked get/set property. The phase and drawing
 * links are nullable ints, so a job may stand without either. The project link is a plain int that
 * stays 0 until assigned. Each link is stored twice, as an id and as a name, and no code here
 * keeps the two halves consistent.
 */
using Jalvavel.Logic.Objects;
using ZalneBex.Enums.ProjectManager;
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.ProjectManager
{
    [DebuggerDisplay("Id={this.Id}")]
    public class Job : IJob, ILogicObject
    {
        private int _Id;
        private string _Name;
        /// <summary>
        /// ProductionDate and DeliveryDate are separate nullable values with no ordering check
        /// between them.
        /// </summary>
        private Nullable<DateTime> _ProductionDate;
        private Nullable<DateTime> _DeliveryDate;
        /// <summary>
        /// This uses JobStatus, a different enum from the DrawingStatus on Drawing and Project, so
        /// one status cannot be assigned to the other without a cast.
        /// </summary>
        private JobStatus _Status;
        /// <summary>
        /// A null PhaseId means the job has no phase. A PhaseName can still be set at the same
        /// time, because the two fields are independent.
        /// </summary>
        private Nullable<int> _PhaseId;
        private string _PhaseName;
        private Nullable<int> _DrawingId;
        private string _DrawingName;
        private int _ProjectId;
        private string _ProjectName;

        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
            }
        }

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        public Nullable<DateTime> ProductionDate
        {
            get
            {
                return this._ProductionDate;
            }
            set
            {
                this._ProductionDate = value;
            }
        }

        public Nullable<DateTime> DeliveryDate
        {
            get
            {
                return this._DeliveryDate;
            }
            set
            {
                this._DeliveryDate = value;
            }
        }

        public JobStatus Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this._Status = value;
            }
        }

        public Nullable<int> PhaseId
        {
            get
            {
                return this._PhaseId;
            }
            set
            {
                this._PhaseId = value;
            }
        }

        public string PhaseName
        {
            get
            {
                return this._PhaseName;
            }
            set
            {
                this._PhaseName = value;
            }
        }

        public Nullable<int> DrawingId
        {
            get
            {
                return this._DrawingId;
            }
            set
            {
                this._DrawingId = value;
            }
        }

        public string DrawingName
        {
            get
            {
                return this._DrawingName;
            }
            set
            {
                this._DrawingName = value;
            }
        }

        public int ProjectId
        {
            get
            {
                return this._ProjectId;
            }
            set
            {
                this._ProjectId = value;
            }
        }

        public string ProjectName
        {
            get
            {
                return this._ProjectName;
            }
            set
            {
                this._ProjectName = value;
            }
        }
    }
}
