using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.FeedbackPntCsl;

namespace NormeLin.Plm.Archiving
{
    /// <summary>
    /// Dependency tree for a single FEEDBACK PNT record, identified by its FPC_ID.
    /// </summary>
    public class FeedbackPntArchiveDependencyTree : FeedbackArchiveDependencyTree
    {

        public FeedbackPntArchiveDependencyTree() : base()
        {
            self = ArchEntity.FeedbackPnt;

        }
        /// <summary>
        /// Leaf node marked as computed, so its dependencies are never looked up again; self is
        /// set to FeedbackPnt by the constructor above.
        /// </summary>
        public FeedbackPntArchiveDependencyTree(int fbkId) : this()
        {
            entId = fbkId;
            computed = true;
        }

        /**
         *  Renvoi une collection de tree pour tous les FEEDBACK PNT d'un projet
         */
        public static List<FeedbackPntArchiveDependencyTree> GetTrees4Project(int comId)
        {
            List<FeedbackPntArchiveDependencyTree> result = null;
            foreach (FeedbackPntCsl_Row row in FeedbackPntCsl_Factory.GetByComId(comId))
            {
                if (result == null)
                    result = new List<FeedbackPntArchiveDependencyTree>();
                result.Add(new FeedbackPntArchiveDependencyTree(row.FPC_ID.ToInt32()));
            }
            return result;
        }
    }
}
