/*
 * Holds the selection criteria passed to the extraction: ten integer identifiers, an optional
 * AnalysisFilterObject and a LoadOnlyProductionTime flag. Every member is a plain read/write
 * property over a private field. No setter validates or combines values, and nothing here checks
 * that the ids are consistent with each other. Defaults are 0 for each id, null for the filter
 * object and false for the flag, so a new instance carries only those values until the caller sets
 * them.
 */
using System.Diagnostics;

using NormeLin.Plm.Analysis;

namespace Jalvavel.Processes.Plm.Analysis
{
    /// <summary>
    /// This attribute changes only how the object appears in the debugger; DwgId, FasId, JobId and
    /// LoadOnlyProductionTime are not listed in it.
    /// </summary>
    [DebuggerDisplay("Filter={this.Filter}, CpyId={this.CpyId}, CntId={this.CntId}, ComId={this.ComId}, AssId={this.AssId}, PceId={this.PceId}, MefId={this.MefId}, ObjId={this.ObjId}")]
    public class BilanAnalysisLoaderArgs
    {
        #region Proprietes

        #region CpyId
        /// <summary>
        /// Like every id below, this starts at 0 and accepts any value, including negatives,
        /// without checks.
        /// </summary>
        private int cpyId = 0;
        public int CpyId
        {
            set { cpyId = value; }
            get { return cpyId; }
        }
        #endregion

        #region CntId
        private int cntId = 0;
        public int CntId
        {
            set { cntId = value; }
            get { return cntId; }
        }
        #endregion

        #region ComId
        private int comId = 0;
        public int ComId
        {
            set { comId = value; }
            get { return comId; }
        }
        #endregion

        #region DwgId
        private int dwgId = 0;
        public int DwgId
        {
            set { dwgId = value; }
            get { return dwgId; }
        }
        #endregion

        #region AssId
        private int assId = 0;
        public int AssId
        {
            set { assId = value; }
            get { return assId; }
        }
        #endregion

        #region PceId
        private int pceId = 0;
        public int PceId
        {
            set { pceId = value; }
            get { return pceId; }
        }
        #endregion

        #region MefId
        private int mefId = 0;
        public int MefId
        {
            set { mefId = value; }
            get { return mefId; }
        }
        #endregion

        #region FasId
        private int fasId = 0;
        public int FasId
        {
            set { fasId = value; }
            get { return fasId; }
        }
        #endregion

        #region JobId
        private int jobId = 0;
        public int JobId
        {
            set { jobId = value; }
            get { return jobId; }
        }
        #endregion

        #region ObjId
        private int objId = 0;
        public int ObjId
        {
            set { objId = value; }
            get { return objId; }
        }
        #endregion

        #region AnalysisFilterObject
        /// <summary>
        /// Left null unless a caller sets it; consumers must handle a null filter object.
        /// </summary>
        private AnalysisFilterObject analysisFilterObject = null;
        public AnalysisFilterObject AnalysisFilterObject
        {
            get
            {
                return analysisFilterObject;
            }
            set
            {
                analysisFilterObject = value;
            }
        }
        #endregion

        #region LoadOnlyProductionTime
        /// <summary>
        /// False by default; the class attaches no meaning to it beyond storing the value.
        /// </summary>
        private bool loadOnlyProductionTime = false;
        public bool LoadOnlyProductionTime
        {
            set { loadOnlyProductionTime = value; }
            get { return loadOnlyProductionTime; }
        }
        #endregion
        #endregion
    }
}
