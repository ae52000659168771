/*
 * Describes a part by its id, name and description and by the profile, material and treatment it
 * uses, each given as an id plus a name through unchecked get/set properties. The profile and
 * material ids are plain ints that stay 0 until set. The treatment id is nullable, so null marks a
 * part with no treatment.
 */
using Jalvavel.Logic.Objects;
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.ProjectManager
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public class Part : IPart, ILogicObject
    {
        private int _Id;
        private string _Name;
        private string _Description;
        /// <summary>
        /// Each id and name pair is set separately, so changing ProfileId leaves ProfileName as it
        /// was; the same holds for the material and treatment pairs.
        /// </summary>
        private int _ProfileId;
        private string _ProfileName;
        private int _MaterialId;
        private string _MaterialName;
        /// <summary>
        /// Unlike ProfileId and MaterialId this is nullable, so readers check HasValue first.
        /// Reading Value while it is null throws InvalidOperationException.
        /// </summary>
        private Nullable<int> _TreatmentId;
        private string _TreatmentName;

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

        public int ProfileId
        {
            get
            {
                return this._ProfileId;
            }
            set
            {
                this._ProfileId = value;
            }
        }

        public string ProfileName
        {
            get
            {
                return this._ProfileName;
            }
            set
            {
                this._ProfileName = value;
            }
        }

        public int MaterialId
        {
            get
            {
                return this._MaterialId;
            }
            set
            {
                this._MaterialId = value;
            }
        }

        public string MaterialName
        {
            get
            {
                return this._MaterialName;
            }
            set
            {
                this._MaterialName = value;
            }
        }

        public Nullable<int> TreatmentId 
        {
            get
            {
                return this._TreatmentId;
            }
            set
            {
                this._TreatmentId = value;
            }
        }
        public string TreatmentName 
        {
            get
            {
                return this._TreatmentName;
            }
            set
            {
                this._TreatmentName = value;
            }
        }
    }

}
