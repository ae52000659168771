/*
 * Leaf trees for planning and feedback entries, which have no children of their own. The abstract
 * planning base gives every planning entry the same behaviour: building does nothing, and the
 * archive check always records a fatal error and returns false, so any provisional or production
 * planning entry blocks its parent. The generic factory turns a planning table into a list of
 * trees, with provisional entries listed per project and production entries per fabjob. The
 * feedback base applies the same always-fatal check to feedback entries.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base;
using NormeLin.Base.Project;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Plan.PlanningProject;
using System.Collections.Generic;

namespace NormeLin.Plm.Archiving
{
    /// <summary>
    /// With Project planning, Provisionnal and Definitive
    /// </summary>
    public abstract class PlanningProjectArchiveDependencyTree : BaseArchiveDependencyTree
    {

        public PlanningProjectArchiveDependencyTree()
            : base()
        {
        }
        protected override bool PrivateBuildDependencyTree()
        {
            return true;
        }

        public override void ClearExistingTree()
        {
            // do nothing at the moment
        }

        /// <summary>
        /// The message is the translated text with Desc filled in, and the fatal result holds
        /// regardless of the entry's state.
        /// </summary>
        public override bool CanMoveToArchive(ArchErrorList errorLevel)
        {
            // currently always fatal
            errorLevel.AddError(this.self, ArchSeverity.Fatal, string.Format(Traduction.TradWord("De {0} existe ..."), this.Desc));
            return false;
        }

        /// <summary>
        /// Setting the id clears and rebuilds the tree; the generic factory relies on this because
        /// the new() constraint only allows the parameterless constructor, which sets self but
        /// takes no id.
        /// </summary>
        public int PlpId
        {
            get { return EntId; }
            set
            {
                EntId = value;
                ClearExistingTree();
                PrivateBuildDependencyTree();
            }
        }

        /// <summary>
        /// Returns null when the table is null or has no rows, otherwise one tree per row in table
        /// order; for example, a table with two rows yields two trees whose PlpId values are those
        /// rows' PLP_ID.
        /// </summary>
        public static List<T> GetTreeFromPlanningProject_Table<T>(PlanningProject_Table table) where T : PlanningProjectArchiveDependencyTree, new()
        {
            List<T> result = null;
            if (table != null)
            {
                foreach (PlanningProject_Row prow in table)
                {
                    if (result == null) { result = new List<T>(); }
                    T Itm = new T(); Itm.PlpId = prow.PLP_ID.ToInt32();
                    result.Add(Itm);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// With Project planning, Provisionnal 
    /// </summary>
    public class ProvisionnalPlanningProjectArchiveDependencyTree : PlanningProjectArchiveDependencyTree
    {

        public ProvisionnalPlanningProjectArchiveDependencyTree()
            : base()
        {
            this.self = ArchEntity.ProvPlanning;
        }
        public ProvisionnalPlanningProjectArchiveDependencyTree(int plpId)
        {
            this.EntId = plpId;
            this.computed = PrivateBuildDependencyTree();
        }

        public static List<ProvisionnalPlanningProjectArchiveDependencyTree> GetTrees4Project(int comId)
        {
            return GetTreeFromPlanningProject_Table<ProvisionnalPlanningProjectArchiveDependencyTree>(NormeLin.Plm.Plan.PlanningProject.PlanningProject_Factory.GetProvByComId(comId));
        }
    }

    /// <summary>
    /// With Project planning, Production 
    /// </summary>
    public class ProductionPlanningProjectArchiveDependencyTree : PlanningProjectArchiveDependencyTree
    {

        public ProductionPlanningProjectArchiveDependencyTree()
            : base()
        {
            this.self = ArchEntity.ProdPlanning;
        }
        public ProductionPlanningProjectArchiveDependencyTree(int plpId)
        {
            this.EntId = plpId;
            this.computed = PrivateBuildDependencyTree();
        }

        /// <summary>
        /// Production planning is found through the fabjob id, unlike the provisional kind, which
        /// is found through the project id.
        /// </summary>
        public static List<ProductionPlanningProjectArchiveDependencyTree> GetTrees4Fabjob(int mefId)
        {
            return GetTreeFromPlanningProject_Table<ProductionPlanningProjectArchiveDependencyTree>(NormeLin.Plm.Plan.PlanningProject.PlanningProject_Factory.GetByMefId(mefId));
        }
    }

    /// <summary>
    /// With Project Feedback, Prov or Def
    /// </summary>
    public abstract class FeedbackArchiveDependencyTree : BaseArchiveDependencyTree
    {
        public FeedbackArchiveDependencyTree()
            : base()
        {
        }

        protected override bool PrivateBuildDependencyTree()
        {
            return true;
        }

        public override void ClearExistingTree()
        {
            // do nothing at the moment
        }

        public override bool CanMoveToArchive(ArchErrorList errorLevel)
        {
            // currently always fatal
            errorLevel.AddError(this.self, ArchSeverity.Fatal, string.Format(Traduction.TradWord("De {0} existe ..."), this.Desc));
            return false;
        }
    }
}
