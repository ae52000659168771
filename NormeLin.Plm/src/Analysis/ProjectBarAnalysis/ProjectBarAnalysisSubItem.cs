/*
 * Represents one piece row shown under a ProjectBarAnalysisItem in the bar analysis grid. A parent
 * is required at construction. The piece-level column getters replace the bar-level ones, so
 * shared grid columns show values from the piece.
 */
using System;
using System.Data;
using ValvoNia.Base.Collections;

namespace NormeLin.Plm.Analysis.ProjectBarAnalysis
{
    public class ProjectBarAnalysisSubItem : ProjectBarAnalysis_Row, IExpandChildObject
    {
        ProjectBarAnalysisItem parentItem = null;
        /// <summary>
        /// Always returns the fixed text "NB_PART" and ignores assignments, so a piece row never
        /// toggles open or closed.
        /// </summary>
        public override object Expand { get => "NB_PART"; set { } }
        public override object MEF_NAM => this["PCE_MEF_NAM"];
        public override object PRF_NAM => this["PCE_PRF_NAM"];
        public override object NST_LEN => this["NST_PCE_LEN"];
        public override object NST_WDT => this["NST_PCE_WDT"];
        public override object PRODUCED_TIM => this["NST_PCE_PRODUCED_TIM"];
        public IExpandParentObject<IExpandChildObject> ParentRow => (IExpandParentObject<IExpandChildObject>)parentItem;
        /// <summary>
        /// Sorts children by their parent's position, for example ITM_ORD -3 gives 3. The value is
        /// -1 only when no parent is set.
        /// </summary>
        public int SecondOrder
        {
            get
            {
                if (parentItem != null)
                {
                    return Math.Abs(Convert.ToInt32(parentItem.ITM_ORD));
                }
                return -1;
            }
        }
        public ProjectBarAnalysisSubItem(DataRow dataRow,ProjectBarAnalysis_Table projectBarAnalysisTable, ProjectBarAnalysisItem parentRow) : base(dataRow, projectBarAnalysisTable)
        {
            if (parentRow == null)
            {
                throw new ArgumentNullException();
            }
            parentItem = parentRow;
        }
    }
}
