/*
 * Represents a project by its id, name, description, status, company and contract ids, and two
 * date ranges: an overall start and end, and a production start and end. Each property stores and
 * returns its value directly, with no checks, defaults or derived values. All four dates are
 * nullable, while the company and contract ids are plain ints that stay 0 until set.
 */
using Jalvavel.Logic.Objects;
using ValvoNia.Base.Enums;
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.ProjectManager
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public class Project : IProject, ILogicObject
    {
        private int _Id;
        private string _Name;
        private string _Description;
        /// <summary>
        /// This is typed as DrawingStatus, the same enum that Drawing uses, so a project's status
        /// and its drawings' statuses share one set of values.
        /// </summary>
        private DrawingStatus _Status;
        private int _CompanyId;
        /// <summary>
        /// Only the contract's id is held here. No Contract object or contract name is referenced
        /// from this class.
        /// </summary>
        private int _ContractId;
        /// <summary>
        /// The overall range and the production range are independent. Nothing requires the
        /// production range to lie inside the overall one, or either start to come before its end.
        /// </summary>
        private Nullable<DateTime> _StartDate;
        private Nullable<DateTime> _EndDate;
        private Nullable<DateTime> _ProductionStartDate;
        private Nullable<DateTime> _ProductionEndDate;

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

        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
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

        public int CompanyId
        {
            get
            {
                return this._CompanyId;
            }
            set
            {
                this._CompanyId = value;
            }
        }

        public int ContractId
        {
            get
            {
                return this._ContractId;
            }
            set
            {
                this._ContractId = value;
            }
        }

        public Nullable<DateTime> StartDate
        {
            get
            {
                return this._StartDate;
            }
            set
            {
                this._StartDate = value;
            }
        }

        public Nullable<DateTime> EndDate
        {
            get
            {
                return this._EndDate;
            }
            set
            {
                this._EndDate = value;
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
    }
}
