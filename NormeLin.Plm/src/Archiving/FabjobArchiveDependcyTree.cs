/*
 * Represents one fabjob of a project in the archive check, together with three kinds of child
 * trees: other projects sharing the fabjob, production planning entries and feedback entries.
 * Building reads the fabjob record for its done-archive value and name, then asks each child class
 * for its trees. CanMoveToArchive asks every child and then adds a fatal error of its own when the
 * fabjob's archive value is zero or below, so one fabjob can report several errors in one pass.
 * ClearExistingTree walks the children before dropping the lists.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Project;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Ship.Shipment;
using System.Collections.Generic;

namespace NormeLin.Plm.Archiving
{
    /// <summary>
    /// Fabjob is a 'Project' component
    /// </summary>
    public class FabjobArchiveDependcyTree : BaseArchiveDependencyTree
    {
        // MefId is EntId
        private int iArcMRef = 0;
        /// <summary>
        /// Owning project id, passed to the associated-project query so that project is left out.
        /// </summary>
        private int iComId = 0;
        private string iMefNam = "";
        // Children
        private List<ProductionPlanningProjectArchiveDependencyTree> iProdPls;
        private List<FeedbackFbkArchiveDependencyTree> iFbks;
        private List<AssociatedProjectArchiveDependencyTree> iAssProjs;

        public FabjobArchiveDependcyTree()
            : base()
        {
            this.self = ArchEntity.Fabjob;
        }
        public FabjobArchiveDependcyTree(int mefId, int comId)
            : this()
        {
            this.EntId = mefId;
            this.iComId = comId;
            this.computed = PrivateBuildDependencyTree();
        }

        protected override bool PrivateBuildDependencyTree()
        {
            // A non-positive id builds nothing and leaves all child lists null; CanMoveToArchive
            // then reports only the fabjob's own fatal error, since iArcMRef stays 0.
            if (this.EntId <= 0) { this.computed = false; return false; }
            Fabjob_Table fabTbl = Fabjob_Factory.GetById(this.EntId);
            // If no fabjob row is found, iArcMRef stays 0 and iMefNam stays empty, so the check
            // later fails with a fatal error for an unnamed fabjob.
            if ((fabTbl != null) && (fabTbl.Count > 0))
            {
                this.iArcMRef = fabTbl[0].MEF_DONE_ARCM.ToInt32();
                this.iMefNam = fabTbl[0].MEF_NAM.ToString();
            };
            // list of associated Projects with Ref n° on it
            this.iAssProjs = AssociatedProjectArchiveDependencyTree.GetTrees4Fabjob(this.EntId, this.iComId);
            // This list is null when no planning rows exist; the null checks in ClearExistingTree
            // and CanMoveToArchive cover that case.
            this.iProdPls = ProductionPlanningProjectArchiveDependencyTree.GetTrees4Fabjob(this.EntId);
            this.iFbks = FeedbackFbkArchiveDependencyTree.GetTrees4Fabjob(this.EntId);
            return true;
        }

        public override void ClearExistingTree()
        {
            // An empty list is left in place; only non-empty lists are walked and then set to
            // null.
            if ((this.iAssProjs != null) && (this.iAssProjs.Count > 0))
            {
                foreach (AssociatedProjectArchiveDependencyTree itm in this.iAssProjs)
                {
                    itm.ClearExistingTree();
                }
                this.iAssProjs = null;
            }
            if ((this.iProdPls != null) && (this.iProdPls.Count > 0))
            {
                foreach (ProductionPlanningProjectArchiveDependencyTree itm in this.iProdPls)
                {
                    itm.ClearExistingTree();
                }
                this.iProdPls = null;
            }
            if ((this.iFbks != null) && (this.iFbks.Count > 0))
            {
                foreach (FeedbackFbkArchiveDependencyTree itm in this.iFbks)
                {
                    itm.ClearExistingTree();
                }
                this.iFbks = null;
            }
        }
        public override bool CanMoveToArchive(ArchErrorList errorList)
        {
            bool ret = true;

            if (this.iAssProjs != null)
            {
                foreach (AssociatedProjectArchiveDependencyTree Tree in this.iAssProjs)
                {
                    // The non-short-circuit &= still calls every child, so each one adds its
                    // errors to the list even after an earlier child failed.
                    ret &= Tree.CanMoveToArchive(errorList);
                }
            }
            if (this.iProdPls != null)
            {
                foreach (ProductionPlanningProjectArchiveDependencyTree Tree in this.iProdPls)
                {
                    ret &= Tree.CanMoveToArchive(errorList);
                }
            }
            if (this.iFbks != null)
            {
                foreach (FeedbackFbkArchiveDependencyTree Tree in this.iFbks)
                {
                    ret &= Tree.CanMoveToArchive(errorList);
                }
            }
            if (this.iArcMRef <= 0)
            {
                errorList.AddError(ArchEntity.Fabjob, ArchSeverity.Fatal, this.iMefNam);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Returns null, not an empty list, when the project has no fabjobs; each tree is built at
        /// once, so every fabjob runs its own queries here.
        /// </summary>
        public static List<FabjobArchiveDependcyTree> GetTrees4Project(int comId)
        {
            List<FabjobArchiveDependcyTree> ret = null;
            foreach (Fabjob_Row fbjRow in Fabjob_Factory.GetByComId(comId))
            {
                if (ret == null) { ret = new List<FabjobArchiveDependcyTree>(); }
                ret.Add(new FabjobArchiveDependcyTree(fbjRow.MEF_ID.ToInt32(), comId));
            };
            return ret;
        }
    }
}
