/*
 * Holds one job's header values for import. The company and job names are fixed by the
 * constructor. The remaining values are filled by one of two sources: SetWithCam reads named
 * header fields from a CCam, and SetWithCam3D formats a Job's properties to the same lengths.
 * SetInRow then copies them into a Job_Row, and equality looks only at the two names.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D.Lotting;
using NormeLin.Plm.Job;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    public class Job_Import : IEquatable<Job_Import>
    {
        #region Variables privées   
        /// <summary>
        /// Only the two names are set by the constructor; every other field stays null until a
        /// SetWith... call assigns it.
        /// </summary>
        string companyName; string jobName; string phaseName; string jobDescription; string jobExport; string jobDelivery; string jobProgram; string jobComment;
        #endregion

        #region Proppriétés publiques
        public string COM_NAM
        {
            get { return companyName; }
        }
        public string JOB_NAM
        {
            get { return jobName; }
        }
        public string FAS_NAM
        {
            get { return phaseName; }
        }
        public string JOB_DES
        {
            get { return jobDescription; }
        }
        public string JOB_EXP
        {
            get { return jobExport; }
        }
        public string JOB_LIV
        {
            get { return jobDelivery; }
        }
        public string JOB_PRE
        {
            get { return jobProgram; }
        }
        public string JOB_CMT
        {
            get { return jobComment; }
        }
        #endregion

        public Job_Import(string comNam, string jobNam)
        {
            companyName = comNam;
            jobName = jobNam;
        }

        public void SetWithCam(CCam cam)
        {
            // The phase name is limited to 15 with the flag true and then trimmed, the same length
            // and flag that SetWithCam3D passes to FormatStringName.
            this.phaseName = cam.ReadHead("FAS_NAM", 15, true).Trim();
            jobDescription = cam.ReadHead("JOB_DES", 128);
            jobComment = cam.ReadHead("JOB_CMT", 59);
            jobProgram = cam.ReadHead("JOB_PRE", 30);
            // Export and delivery are read without a length argument, unlike the four fields
            // above.
            jobExport = cam.ReadHead("JOB_EXP");
            jobDelivery = cam.ReadHead("JOB_LIV");
        }

        public void SetWithCam3D(Job job)
        {
            phaseName = StringExtensions.FormatStringName(job.Name, 15, true).Trim();
            jobDescription = StringExtensions.FormatStringName(job.Description, 128, false);
            jobComment = StringExtensions.FormatStringName(job.Commentary, 59, false);
            // DateTime.MinValue counts as no delivery date, so jobDelivery keeps its earlier
            // value; jobProgram and jobExport are never set on this path.
            if (job.DeliveryDate != DateTime.MinValue) jobDelivery = job.DeliveryDate.ToString();
        }

        public void SetInRow(Job_Row JobRow)
        {
            // Copies the five descriptive values but not the names or phase; any still-null value
            // is written as null.
            JobRow.JOB_DES = JOB_DES;
            JobRow.JOB_CMT = JOB_CMT;
            JobRow.JOB_LIV = JOB_LIV;
            JobRow.JOB_PRE = JOB_PRE;
            JobRow.JOB_EXP = JOB_EXP;
        }

        #region Equals and GetHashCode implementation

        /// <summary>
        /// Two imports of the same company and job are equal even when their header values differ.
        /// </summary>
        public bool Equals(Job_Import jobImp) => COM_NAM == jobImp.COM_NAM && JOB_NAM == jobImp.JOB_NAM;
        public override int GetHashCode() => ToString().GetHashCode();
        #endregion
    }
}
