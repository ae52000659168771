using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Rights
{
    /// <summary>
    /// Represents the logic object ModuleFunctionRights.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}, CompanyId={this.CompanyId}, CanCreate={this.CanCreate}, CanModify={this.CanModify}, CanDelete={this.CanDelete}")]
    public class ModuleFunctionRights : IModuleFunctionRights, ILogicObject
    {
        #region Private Properties
        /// <summary>
        /// One module function and the rights a user holds on it; all flags default to false, so
        /// unset rights mean no permission.
        /// </summary>
        private int _id;
        private string _name;
        /// <summary>
        /// A string key held in addition to Id and Name; it shadows nothing, but the name Object
        /// clashes with the C# keyword alias in some uses.
        /// </summary>
        private string _object;
        /// <summary>
        /// CompanyId and CategoryId are plain ints and read as 0 when not filled in.
        /// </summary>
        private int _companyId;
        private int _categoryId;
        private bool _canCreate;
        private bool _canModify;
        private bool _canDelete;
        #endregion
        #region Public Properties
        /// <summary>
        ///     Get or set the property Id.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        ///     Get or set the property Name.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        ///     Get or set the property Object.
        /// </summary>
        public string Object
        {
            get { return _object; }
            set { _object = value; }
        }
        /// <summary>
        ///     Get or set the property CompanyId.
        /// </summary>
        public int CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }
        /// <summary>
        ///     Get or set the property CategoryId.
        /// </summary>
        public int CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }
        /// <summary>
        ///     Get or set the property CanCreate.
        /// </summary>
        public bool CanCreate
        {
            get { return _canCreate; }
            set { _canCreate = value; }
        }
        /// <summary>
        ///     Get or set the property CanModify.
        /// </summary>
        public bool CanModify
        {
            get { return _canModify; }
            set { _canModify = value; }
        }
        /// <summary>
        ///     Get or set the property CanDelete.
        /// </summary>
        public bool CanDelete
        {
            get { return _canDelete; }
            set { _canDelete = value; }
        }

        #endregion
    }
}
