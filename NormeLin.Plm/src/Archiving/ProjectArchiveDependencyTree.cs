/*
 * Root of the archive dependency tree for one project. Building it queries the project's fabjobs,
 * shipments, provisional planning entries and both kinds of feedback, and each fabjob in turn
 * builds its own children, so the whole tree is loaded when the constructor returns.
 * CanMoveToArchive walks every child and collects all their errors into one list, returning false
 * if any child failed. MoveToArchive changes only the archive field of the project row it is
 * given, and only from the states 0 or 3.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base;
using NormeLin.Base;
using NormeLin.Base.Project;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Plan.PlanningProject;
using NormeLin.Plm.Ship.Shipment;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;

namespace NormeLin.Plm.Archiving
{
    /// <summary>
    /// Project segment of dependecy tree for archiving
    /// </summary>
    public class ProjectArchiveDependencyTree : BaseArchiveDependencyTree
    {
        private int iComArcM = -1;
        public int ComArcM { get { return iComArcM; } }
        private List<FabjobArchiveDependcyTree> iFabs;
        private List<ShippingArchiveDependencyTree> iSuis;
        private List<ProvisionnalPlanningProjectArchiveDependencyTree> iProvPls;
        private List<FeedbackArchiveDependencyTree> iFbs;

        public ProjectArchiveDependencyTree()
            : base()
        {
            this.self = ArchEntity.Project;
        }
        /// <summary>
        /// The build result is not kept here because PrivateBuildDependencyTree sets computed
        /// itself.
        /// </summary>
        public ProjectArchiveDependencyTree(int comId) : this()
        {
            this.EntId = comId;
            PrivateBuildDependencyTree();
        }
        protected override bool PrivateBuildDependencyTree()
        {
            // A non-positive id leaves every child list null, and CanMoveToArchive then returns
            // true because there is nothing to check.
            if (this.EntId <= 0) { this.computed = false; return false; }
            this.iFabs = FabjobArchiveDependcyTree.GetTrees4Project(this.EntId);
            this.iSuis = ShippingArchiveDependencyTree.GetTrees4Project(this.EntId);
            this.iProvPls = ProvisionnalPlanningProjectArchiveDependencyTree.GetTrees4Project(this.EntId);
            List<FeedbackFbkArchiveDependencyTree> fbkTree = FeedbackFbkArchiveDependencyTree.GetTrees4Project(this.EntId);
            List<FeedbackPntArchiveDependencyTree> pntTree;

            // The two feedback kinds are merged into one list of their common base type; this list
            // is never null after a build, though it may be empty, while the other three lists are
            // null when their queries find nothing.
            this.iFbs = new List<FeedbackArchiveDependencyTree>();
            if (fbkTree != null) { this.iFbs.AddRange(fbkTree); }
            pntTree = FeedbackPntArchiveDependencyTree.GetTrees4Project(this.EntId);
            if (pntTree != null) { this.iFbs.AddRange(pntTree); }
            this.computed = true;
            return true;
        }
        /// <summary>
        /// Each child clears its own subtree before its list is dropped; empty lists are kept as
        /// they are.
        /// </summary>
        public override void ClearExistingTree()
        {
            if ((this.iFabs != null) && (this.iFabs.Count > 0))
            {
                foreach (FabjobArchiveDependcyTree itm in this.iFabs)
                {
                    itm.ClearExistingTree();
                }
                this.iFabs = null;
            }
            if ((this.iSuis != null) && (this.iSuis.Count > 0))
            {
                foreach (ShippingArchiveDependencyTree itm in this.iSuis)
                {
                    itm.ClearExistingTree();
                }
                this.iSuis = null;
            }
            if ((this.iProvPls != null) && (this.iProvPls.Count > 0))
            {
                foreach (ProvisionnalPlanningProjectArchiveDependencyTree itm in this.iProvPls)
                {
                    itm.ClearExistingTree();
                }
                this.iProvPls = null;
            }
            if ((this.iFbs != null) && (this.iFbs.Count > 0))
            {
                foreach (FeedbackArchiveDependencyTree itm in this.iFbs)
                {
                    itm.ClearExistingTree();
                }
                this.iFbs = null;
            }
        }
        public override bool CanMoveToArchive(ArchErrorList errorLevel)
        {
            bool ret = true;

            if (this.iFabs != null)
            {
                foreach (FabjobArchiveDependcyTree tree in this.iFabs)
                {
                    // The &= operator is used rather than && so later children are still checked
                    // and add their own errors after an earlier failure.
                    ret &= tree.CanMoveToArchive(errorLevel);
                }
            }
            if (this.iSuis != null)
            {
                foreach (ShippingArchiveDependencyTree tree in this.iSuis)
                {
                    ret &= tree.CanMoveToArchive(errorLevel);
                }
            }
            if (this.iProvPls != null)
            {
                foreach (ProvisionnalPlanningProjectArchiveDependencyTree tree in this.iProvPls)
                {
                    ret &= tree.CanMoveToArchive(errorLevel);
                }
            }
            if (this.iFbs != null)
            {
                foreach (FeedbackArchiveDependencyTree tree in this.iFbs)
                {
                    ret &= tree.CanMoveToArchive(errorLevel);
                }
            }
            return ret;
        }

        /// <summary>
        /// Expects the Project_Row of this project; null or any other type throws
        /// NotImplementedException, so a wrong call fails at once instead of quietly returning
        /// false.
        /// </summary>
        public override bool MoveToArchive(object prm = null)
        {
            int comArcM = 0;
            Project_Row prmComRow;


            if (prm == null) { throw new NotImplementedException("Programming Error - Dependency Tree for Project - Null Parameter"); }
            if (prm is Project_Row)
            {
                prmComRow = prm as Project_Row;
                comArcM = prmComRow.COM_ARCM.ToInt32();

                // Only states 0 and 3 move to 1: a row with COM_ARCM 3 becomes 1 and returns true,
                // while a row already at 1 or at 2 is left unchanged and returns false.
                if ((comArcM == 0) || (comArcM == 3))
                {
                    prmComRow.COM_ARCM = 1;
                    return true;
                };
                return false;
            }
            throw new NotImplementedException(
                String.Format("Programming Error - Dependency Tree for Project - Unhandled Parameter type = {0}", prm.GetType().ToString()));
        }

    }
}
