/*
 * Models another project that shares a fabjob with the project being archived. It never blocks
 * archiving and only adds a warning naming that project when its archive value is zero or below.
 * GetTrees4Fabjob passes each project's archive value and name straight from the fabjob query, so
 * no separate project lookup runs.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Project;
using NormeLin.Plm.Fabjob;
using System;
using System.Collections.Generic;

namespace NormeLin.Plm.Archiving
{
    /// <summary>
    /// Relation to others projects, 
    /// not to destroy, eventually to warn (don't allowed being where it was)
    /// </summary>
    public class AssociatedProjectArchiveDependencyTree : BaseArchiveDependencyTree
    {
        /// <summary>
        /// Archive value of the associated project; -1 means not yet known and makes
        /// PrivateBuildDependencyTree read it from the project record.
        /// </summary>
        private int iComArcM = -1;
        private string iComNam = "";

        public AssociatedProjectArchiveDependencyTree()
            : base()
        {
            this.self = ArchEntity.Project;
        }
        public AssociatedProjectArchiveDependencyTree(int comId)
            : this()
        {
            this.EntId = comId;
            PrivateBuildDependencyTree();
        }
        public AssociatedProjectArchiveDependencyTree(int comId, int comArcM)
            : this()
        {
            this.EntId = comId;
            this.iComArcM = comArcM;
            PrivateBuildDependencyTree();
        }
        /// <summary>
        /// The name is assigned after the chained constructor has already built the tree, which is
        /// harmless since building does not read it; CanMoveToArchive uses it as the warning text.
        /// </summary>
        public AssociatedProjectArchiveDependencyTree(int comId, int comArcM, string comNam)
            : this(comId, comArcM)
        {
            this.iComNam = comNam;
        }

        protected override bool PrivateBuildDependencyTree()
        {
            if (EntId <= 0) { this.computed = false; return false; }
            // Only a negative value triggers the lookup: passing comArcM 0 keeps 0, skips the
            // read, and later yields the warning.
            if (this.iComArcM < 0)
            {
                Project_Table PrjTab = Project_Factory.GetById(this.EntId);
                if ((PrjTab != null) && (PrjTab.Count > 0)) { this.iComArcM = PrjTab[0].COM_ARCM.ToInt32(); }
            }
            this.computed = true;
            return true;
        }
        public override void ClearExistingTree() { }
        public override bool CanMoveToArchive(ArchErrorList errorList)
        {
            if (this.iComArcM <= 0)
            {
                errorList.AddError(ArchEntity.Project, ArchSeverity.Warning, this.iComNam);
            }
            // Always true, because a zero or negative archive value is reported as a warning only
            // and never blocks the parent.
            return true;
        }

        public static List<AssociatedProjectArchiveDependencyTree> GetTrees4Fabjob(int entId, int comId)
        {
            List<AssociatedProjectArchiveDependencyTree> ret = new List<AssociatedProjectArchiveDependencyTree>();
            foreach (SP_DataRow row in Fabjob_Factory.GetProjectsArcM4Mef(entId).Rows)
            {
                // Skips the project that owns the fabjob so it is not listed as associated with
                // itself; the result is empty, never null, when no other project matches.
                if (row["COM_ID"].ToInt32() != comId)
                {
                    ret.Add(new AssociatedProjectArchiveDependencyTree(row["COM_ID"].ToInt32(), row["COM_ARCM"].ToInt32(), row["COM_NAM"].ToString().Trim()));
                };
            };
            return ret;
        }
    }
}
