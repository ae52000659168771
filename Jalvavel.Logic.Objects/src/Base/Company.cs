/*
 * Holds a company's id, name and description and an optional CompanyParam object. HasParameters
 * lets callers check that parameter object before they use it.
 */
#region Usings

using System.Diagnostics;
using static ValvoNia.Base.ConfigurationParams;
using ValvoNia.Base.Enums;

#endregion

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public class Company : ICompany
    {
        #region [Fields]

        private int fId;
        private string fName;
        private string fDescription;
        /// <summary>
        /// Starts as null and stays null until a caller assigns it; nothing in this class creates
        /// it.
        /// </summary>
        private CompanyParam fParameters;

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
        public string Description // Company description
        {
            get { return fDescription; }
            set { fDescription = value; }
        }
        public CompanyParam Parameters
        {
            get { return fParameters; }
            set { fParameters = value; }
        }

        #endregion

        #region [Methods]
        /// <summary>
        /// Only tests Parameters for null and does not inspect its content. Callers should check
        /// this before reading members of Parameters, or they risk a null reference.
        /// </summary>
        public bool HasParameters()
        {
            return Parameters != null;
        }
        #endregion
    }
}
