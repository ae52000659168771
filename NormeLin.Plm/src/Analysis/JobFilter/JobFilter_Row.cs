/*
 * Adds the contract, phase and company name columns from JobFilter_Factory's query to a job row.
 * It exposes the job through IFilterRow as an id, a display name and the Job level, and the name
 * properties read and write those columns by name.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Job;
using NormeLin.Base;
using System.Data;

namespace NormeLin.Plm.Analysis.JobFilter
{
    public class JobFilter_Row : Job.Job_Row, IFilterRow
    {
        #region Property
        /// <summary>
        /// Affaire Nom
        /// </summary>
        public object CNT_NAM
        {
            get { return this["CNT_NAM"]; }
            set { this["CNT_NAM"] = value; }
        }
        /// <summary>
        /// Company Nom
        /// </summary>
        public object COM_NAM
        {
            get { return this["COM_NAM"]; }
            set { this["COM_NAM"] = value; }
        }
        public object FAS_NAM
        {
            get { return this["FAS_NAM"]; }
            set { this["FAS_NAM"] = value; }
        }

        /// <summary>
        /// Nom du job 2D/3D pour Autocad
        /// </summary>
        public string DisplayName
        {
            // Passes the contract name, the job name, the contract name again and the company
            // name, each converted to a string with string.Empty as the fallback.
            get { return StringFunctions.GetAssemblyDisplayName(CNT_NAM.ToStringValue(string.Empty), JOB_NAM.ToStringValue(string.Empty), CNT_NAM.ToStringValue(string.Empty), COM_NAM.ToStringValue(string.Empty)); }
        }

        public int FilterId
        {
            // Yields -1 when JOB_ID cannot be converted to an integer.
            get { return JOB_ID.ToInt32(-1); }
        }

        public ProjectAnalysisFilter Level { get { return ProjectAnalysisFilter.Job; } }
        #endregion

        /// <summary>
        /// Constructeur
        /// </summary>
        #region Constructeur
        public JobFilter_Row(DataRow dtRow) : base(dtRow)
        {
        }
        public JobFilter_Row(DataTable dt) : base(dt)
        {
        }
        #endregion
    }
}
