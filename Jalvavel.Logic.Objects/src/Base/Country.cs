/*
 * Holds a country id and name as a simple get/set pair with no checks.
 */
#region Usings

using System.Diagnostics;

#endregion

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public class Country : ICountry
    {
        #region [Fields]
        private int fId;
        private string fName;
        #endregion


        #region [Properties]
        public int Id  
        {
            get { return fId; }
            set { fId = value; }
        }
        public string Name
        {
            get { return fName; }
            set { fName = value; }
        }
        #endregion
    }
}
