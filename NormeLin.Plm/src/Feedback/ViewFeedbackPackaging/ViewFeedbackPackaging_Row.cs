using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Plm.Feedback.ViewFeedbackPackaging
{

    public partial class ViewFeedbackPackaging_Row
    {

        #region properties

        /// <summary>
        /// COM_IDs of the part rows grouped under this bar row; filled by FixRowOrderingGrouping
        /// through AddProjectId.
        /// </summary>
        private HashSet<int> projectIds;

        private short _partTypeId = -1;
        /// <summary>
        /// 1 = Bar, 2 = Top Chamfer, 3 = Bottom Chamfer, 4 = Mesh, 5 = Plan Line, 6 = Plan Ctg, -1 = Unknown
        /// </summary>
        public short PartTypeId => _partTypeId;

        /// <summary>
        /// Reading IsPacked before _isPacked is set throws InvalidOperationException, because it
        /// reads Nullable.Value. The same holds for IsReg and IsClearfix.
        /// </summary>
        private bool? _isPacked = null;
        /// <summary>
        /// Returns true if the current row is packed
        /// </summary>
        public bool IsPacked => _isPacked.Value;

        private bool? _isReg = null;
        /// <summary>
        /// Returns true if the current row was packed in the format of regrouped view
        /// </summary>
        public bool IsReg => _isReg.Value;

        private bool? _isClearfix = null;
        /// <summary>
        /// Returns true if the current row is the sum of the quantities packed for each individual part
        /// </summary>
        public bool IsClearfix => _isClearfix.Value;

        private long _guiid;
        public long Guiid => _guiid;

        private long _prfguiid;
        public long Prfguiid => _prfguiid;

        private int _totalRegQteChanged = 0;
        public int TotalRegQteChanged => _totalRegQteChanged;

        #endregion properties

        #region methods

        public bool IsBar()
        {
            return _partTypeId == 1;
        }

        public bool IsCtg()
        {
            return (_partTypeId == 2 || _partTypeId == 3);
        }

        public bool IsMsh()
        {
            return _partTypeId == 4;
        }

        public bool IsPlnLine()
        {
            return _partTypeId == 5;
        }

        public bool IsPlnCtg()
        {
            return _partTypeId == 6;
        }

        /// <summary>
        /// Returns true if the specified part is of the same type asCurrent
        /// </summary>
        /// <param name="partTypeId"></param>
        /// <returns></returns>
        public bool IsSameGroup(short partTypeId)
        {
            // Chamfer types 2 and 3 match each other, and so do plan types 5 and 6. For example, a
            // row of type 2 asked about type 3 gives true, while type 1 asked about type 4 gives
            // false.
            if (_partTypeId == partTypeId)
                return true;

            // Group catching: The two chromfer parts are considered in same package 
            if (IsCtg())
            {
                if (partTypeId == 2 || partTypeId == 3)
                    return true;
            }

            // Group cacthing: The two plan parts (lines and ctg's) are considered in same package
            if (IsPlnLine() || IsPlnCtg())
            {
                if (partTypeId == 5 || partTypeId == 6)
                    return true;
            }

            return false;
        }

        public string GetTitle()
        {
            // Assembly and piece titles are joined with no separator, and nulls become empty.
            // ASS_TITL "A", PCE_TITL null and DWG_NAM "D" give "A / D".
            string s = (ASS_TITL == null) ? "" : (string)ASS_TITL;
            s += ((PCE_TITL == null) ? "" : ((string)PCE_TITL)) + " / ";
            s += DWG_NAM;
            return s;
        }

        public string GetTitleComp()
        {
            string s = (ASS_COD == null) ? "" : (string)ASS_COD;
            // PCE_NUM is used only when the assembly code is non-empty; otherwise PCE_COD is used.
            // ASS_COD "A1" with PCE_NUM "3" gives "A1-3 / D". ASS_COD null with PCE_COD "P" gives
            // "-P / D".
            if ((PCE_NUM != null) && (s != ""))
                s += "-" + (string)PCE_NUM;
            else if (PCE_COD != null)
                s += "-" + (string)PCE_COD;
            s += " / ";
            s += DWG_NAM;
            return s;
        }

        public HashSet<int> GetProjectIds()
        {
            return this.projectIds;
        }

        public bool IsProject(int comId)
        {
            return this.projectIds.Contains(comId);
        }

        public void AddProjectId(int comId)
        {
            this.projectIds.Add(comId);
        }

        #endregion methods

    }

}
