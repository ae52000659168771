/*
 * Holds a phase's id, name, optional production window and owning project as plain get/set
 * properties with no validation. A new Phase has both production dates null, Id and ProjectId at
 * 0, and its strings null.
 */
using Jalvavel.Logic.Objects;
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.ProjectManager
{
    [DebuggerDisplay("Id={this.Id}")]
    public class Phase : IPhase, ILogicObject
    {
        private int _Id;
        private string _Name;
        /// <summary>
        /// The two dates are set independently. An end date earlier than the start, or an end with
        /// no start, is accepted as given.
        /// </summary>
        private Nullable<DateTime> _ProductionStartDate;
        private Nullable<DateTime> _ProductionEndDate;
        /// <summary>
        /// ProjectId and ProjectName are separate copies of the project link, and updating one does
        /// not update the other.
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
