using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;

namespace NormeLin.Plm.Archiving
{
    /// <summary>
    /// Dependency tree for a single FEEDBACK FBK record, identified by its FFC_ID.
    /// </summary>
    public class FeedbackFbkArchiveDependencyTree : FeedbackArchiveDependencyTree
    {

        public FeedbackFbkArchiveDependencyTree() : base()
        {
            self = ArchEntity.FeedbackFbk;

        }
        /// <summary>
        /// Builds an already-computed leaf node; self is set by the constructor above.
        /// </summary>
        public FeedbackFbkArchiveDependencyTree(int fbkId) : this()
        {
            entId = fbkId;
            computed = true;
        }

        /**
         * Renvoi une collection de tree pour tous les FEEDBACK FBK d'un projet
         */
        public static List<FeedbackFbkArchiveDependencyTree> GetTrees4Project(int comId)
        {
            return BuildTrees(Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetByComIdNoFabjob(comId));
        }

        /**
         * Renvoi une collection de tree pour tous les FEEDBACK FBK d'un fabjob
         */
        public static List<FeedbackFbkArchiveDependencyTree> GetTrees4Fabjob(int mefId)
        {
            return BuildTrees(Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetByMefId(mefId));
        }

        /// <summary>
        /// Returns null, not an empty list, when the table has no rows, so callers must check for
        /// null.
        /// </summary>
        private static List<FeedbackFbkArchiveDependencyTree> BuildTrees(FeedbackFbkCsl_Table feedbackList)
        {
            List<FeedbackFbkArchiveDependencyTree> result = null;
            foreach (FeedbackFbkCsl_Row row in feedbackList)
            {
                if (result == null)
                    result = new List<FeedbackFbkArchiveDependencyTree>();
                result.Add(new FeedbackFbkArchiveDependencyTree(row.FFC_ID.ToInt32()));
            }
            return result;
        }
    }
}
