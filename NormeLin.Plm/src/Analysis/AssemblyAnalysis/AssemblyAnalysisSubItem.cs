/*
 * Represents a piece-level row nested under an AssemblyAnalysisItem. It blanks the company,
 * drawing and assembly name columns and READY_TO_ASS, reads the piece columns by name and takes
 * its Name from the piece.
 */
namespace NormeLin.Plm.Analysis.AssemblyAnalysis
{
    using ValvoNia.Base.Collections;
    using System.Data;

    public class AssemblyAnalysisSubItem : AssemblyAnalysis_Row, IExpandChildObject, IExpandObject
    {
        private AssemblyAnalysisItem localParentRow;

        /// <summary>
        /// Sub rows never expand: the getter always returns "----" and assignments are ignored.
        /// </summary>
        public override object Expand
        {
            get
            {
                return "----";
            }

            set
            {
            }
        }

        public override object COM_NAM => System.DBNull.Value;

        public override object DWG_NAM => System.DBNull.Value;

        public override object ASS_NAM => System.DBNull.Value;

        public override object PCE_NAM => this["PCE_NAM"];

        public override object ASS_QTY => this["ASS_QTY"];
        
        public override object PRF_NAM => this["PRF_NAM"];

        public override object ASS_WGT => this["ASS_WGT"];

        public override object ASS_SUR => this["ASS_SUR"];

        public override object ASS_LEN => this["ASS_LEN"];

        public override object ASS_WDT => this["ASS_WDT"];

        public override object ASS_DES => this["ASS_DES"];

        public override object ASS_TYP => this["ASS_TYP"];

        /// <summary>
        /// Arguments go in the order DWG_ID, ASS_ID, PCE_ID; with 5, 7 and 9 the text is "ASS_ID =
        /// 5 AND PCE_ID = 7 AND SUB_ID = 9".
        /// </summary>
        public override string JoinExpression
        {
            get
            {
                return string.Format("ASS_ID = {0} AND PCE_ID = {1} AND SUB_ID = {2}", base.DWG_ID, base.ASS_ID, base.PCE_ID);
            }
        }

        public override string Name => this.PCE_NAM.ToString();

        public override object READY_TO_ASS => System.DBNull.Value;

        public IExpandParentObject<IExpandChildObject> ParentRow => (IExpandParentObject<IExpandChildObject>)this.localParentRow;

        /// <summary>
        /// The constructor rejects a null parent and the field is assigned nowhere else, so this
        /// yields 0 for every constructed sub item.
        /// </summary>
        public int SecondOrder
        {
            get
            {
                if (this.localParentRow != null)
                {
                    return 0;
                }
                return -1;
            }
        }

        public AssemblyAnalysisSubItem(DataRow dataRow, AssemblyAnalysis_Table assemblyAnalysisTable, AssemblyAnalysisItem parentRow)
            : base(dataRow, assemblyAnalysisTable)
        {
            if (parentRow == null)
            {
                throw new System.ArgumentNullException();
            }
            this.localParentRow = parentRow;
        }
    }
}
