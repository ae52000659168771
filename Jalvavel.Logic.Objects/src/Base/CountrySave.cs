using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// This class is used to (de)serialize JSON objects query results into an ICountrySave.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public class CountrySave : ICountrySave, ILogicObject
    {
        #region ICountrySave Members

        /// <summary>
        /// Get the id of the country from the database.
        /// </summary>
        public int Id
        {
            // Id is the key used by CountrySaveKeyList, so it must be unique within one list.
            get;
            set;
        }

        /// <summary>
        /// Get the name of the country from the database.
        /// </summary>
        public  string Name
        {
            get;
            set;
        }

        #endregion
    }
}
