/*
 * Holds the list of companies built by the company reader; only code in the same assembly can set
 * it, and GetFirst returns the first entry or null.
 */
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Processes.Plm.Company
{
    /// <summary>
    /// Company reader result
    /// </summary>
    public class CompanyReaderResult
    {
        // Company
        private List<Jalvavel.Processes.Api.Model.Company> m_Companies;

        /// <summary>
        /// Companies of the reader result
        /// </summary>
        public List<Jalvavel.Processes.Api.Model.Company> Companies
        {
            get
            {
                return this.m_Companies;
            }

            internal set
            {
                this.m_Companies = value;
            }
        }

        /// <summary>
        /// Returns null both when Companies is null and when the list is empty.
        /// </summary>
        public Jalvavel.Processes.Api.Model.Company GetFirst()
        {
            return ( this.Companies is { Count: > 0 }) ? this.Companies.First() : null;
        }
    }
}
