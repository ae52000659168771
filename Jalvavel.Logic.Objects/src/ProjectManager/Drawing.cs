/*
 * Stores one drawing's id, name, status, delivery and production dates, and the id and name of its
 * project, each through a plain get/set property with no checks. All three dates are nullable, so
 * a drawing can exist with no schedule at all. The project is held both as an id and as a name,
 * and nothing here keeps the two in step.
 */
using Jalvavel.Logic.Objects;
using ValvoNia.Base.Enums;
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.ProjectManager
{
    [DebuggerDisplay("Id={this.Id}")]
    public class Drawing : IDrawing, ILogicObject
    {
        private int _Id;
        private string _Name;
        /// <summary>
        /// Null means no delivery date has been set, which is the state of a newly constructed
        /// drawing.
        /// </summary>
        private Nullable<DateTime> _DeliveryDate;
        /// <summary>
        /// An enum field holds its zero value until Status is set. Project uses this same status
        /// type.
        /// </summary>
        private DrawingStatus _Status;
        /// <summary>
        /// Start and end are independent fields, and the setters do not check that the start comes
        /// before the end.
        /// </summary>
        private Nullable<DateTime> _ProductionStartDate;
        private Nullable<DateTime> _ProductionEndDate;
        /// <summary>
        /// This is not nullable, so an unassigned drawing reports project 0 rather than having no
        /// project.
        /// </summary>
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

        public DrawingStatus Status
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

        public Nullable<DateTime> ProductionStartDate
        {
            get
            {
                return this._ProductionStartDate;
            }
            set
            {
                this._ProductionStartDate = value;
            }
        }

        public Nullable<DateTime> ProductionEndDate
        {
            get
            {
                return this._ProductionEndDate;
            }
            set
            {
                this._ProductionEndDate = value;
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
