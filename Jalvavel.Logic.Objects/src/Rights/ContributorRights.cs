/*
 * Holds one contributor's identity, company and group, an admin flag, a visibility flag, and a map
 * of per-module function rights keyed by integer. It only stores values: no property checks,
 * combines or derives anything. IsAdmin and the entries of the rights map are separate values, and
 * nothing here makes one override the other.
 */
using Jalvavel.Logic.Objects;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Rights
{
    /// <summary>
    /// The debugger summary lists every scalar property except Visible, and it leaves out the
    /// rights map.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}, CompanyId={this.CompanyId}, GroupId={this.GroupId}, GroupName={this.GroupName}, IsAdmin={this.IsAdmin}")]
    public class ContributorRights : IContributorRights, ILogicObject
    {
        private int _Id;
        private string _Name;
        private int _CompanyId;
        private int _GroupId;
        private string _GroupName;
        private bool _IsAdmin;
        private Dictionary<int, IModuleFunctionRights> _ModuleFunctionRights;

        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                _Id = value;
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
                _Name = value;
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

        public int GroupId
        {
            get
            {
                return this._GroupId;
            }
            set
            {
                this._GroupId = value;
            }
        }

        public string GroupName
        {
            get
            {
                return this._GroupName;
            }
            set
            {
                this._GroupName = value;
            }
        }

        /// <summary>
        /// Unlike its neighbours this is an auto-property, and it is false until set.
        /// </summary>
        public bool Visible { get; set; }

        public bool IsAdmin
        {
            get
            {
                return this._IsAdmin;
            }
            set
            {
                this._IsAdmin = value;
            }
        }

        /// <summary>
        /// The map is null until assigned, and the getter hands out the same dictionary instance,
        /// so edits made through it change this object. Reading a missing key through the indexer
        /// throws KeyNotFoundException; TryGetValue or ContainsKey avoid that for modules that may
        /// be absent.
        /// </summary>
        public Dictionary<int, IModuleFunctionRights> ModuleFunctionRights
        {
            get
            {
                return this._ModuleFunctionRights;
            }
            set
            {
                this._ModuleFunctionRights = value;
            }
        }

    }
}
