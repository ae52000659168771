/*
 * Carries a contract's integer id, name and description as plain settable values with no
 * validation. Beyond the language defaults there are none: Id starts at 0 and both strings at null
 * until they are set.
 */
using Jalvavel.Logic.Objects;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.ProjectManager
{
    /// <summary>
    /// The debugger summary reads Id and Name through their properties, so an unset contract shows
    /// Id=0.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public class Contract : IContract, ILogicObject
    {
        private int _Id;
        private string _Name;
        private string _Description;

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
    }
}
