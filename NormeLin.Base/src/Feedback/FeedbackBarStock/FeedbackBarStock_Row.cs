/*
 * Exposes one record of the feedback bar stock table as typed properties over the underlying row,
 * read and written by column key. The identifier, status flag and message columns can be read and
 * written, while every relation and "FFC+" column is read-only and guarded by ContainProperty, so
 * a row loaded by a query that omits those joined columns yields DBNull.Value instead of failing.
 * New rows get their status flag from FeedbackBarStock_Factory.GetFbsFlagDefaultValue, which ties
 * the starting status to the StockFeedbackAuto parameter.
 */
using ValvoNia.Base;
using ValvoNia.Cad;
using NormeLin.Base;
using ZalneBex.Enums.Feedback;
using static ed;
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using ZalneBex.Enums;

namespace NormeLin.Base.Feedback.FeedbackBarStock
{
    /// <summary>
    /// The debugger summary reads the guarded properties too, so a missing column shows as DBNull
    /// rather than raising an error while inspecting.
    /// </summary>
    [DebuggerDisplay("FFC_ID={this.FFC_ID}, CPY_ID={this.CPY_ID}, FFC_NEST={this.FFC_NEST}, BAR_ID={this.BAR_ID}, CNT_ID={this.CNT_ID}, COM_ID={this.COM_ID}, NES_ID={this.NES_ID}, PRF_ID={this.PRF_ID}, MAT_ID={this.MAT_ID}, TRT_ID={this.TRT_ID}, FBS_FLG={this.FBS_FLG}, FFC_LEN={this.FFC_LEN}, FFC_WDT={this.FFC_WDT}, FFC_CL={this.FFC_CL}")]
    public class FeedbackBarStock_Row : Row
    {
        /// <summary>
        /// The identifier, status flag and message columns are assumed present in every loaded row,
        /// so they are accessed directly without a ContainProperty check.
        /// </summary>
        public object FFC_ID { get { return this[azm(587381)]; } set { this[azm(587332)] = value; } }

        public object FBS_FLG { get { return this[azm(587349)]; } set { this[azm(586299)] = value; } }

        public object FBS_MSG { get { return this[azm(586243)]; } set { this[azm(589310)] = value; } }

        #region Relations

        /// <summary>
        /// Each relation column is returned only if the row's table contains it; otherwise the
        /// getter returns DBNull.Value, so callers must handle DBNull whatever query produced the
        /// row.
        /// </summary>
        public object CPY_ID { get { return ContainProperty(azm(589256)) ? this[azm(589256)] : DBNull.Value; } }
        public object BAR_ID { get { return ContainProperty(azm(588669)) ? this[azm(588669)] : DBNull.Value; } }
        public object CNT_ID { get { return ContainProperty(azm(588621)) ? this[azm(588621)] : DBNull.Value; } }
        public object CNT_NAM { get { return ContainProperty(azm(588569)) ? this[azm(588569)] : DBNull.Value; } }
        public object COM_ID { get { return ContainProperty(azm(588001)) ? this[azm(588001)] : DBNull.Value; } }
        public object COM_NAM { get { return ContainProperty(azm(588008)) ? this[azm(588008)] : DBNull.Value; } }
        public object NES_ID { get { return ContainProperty(azm(588016)) ? this[azm(588016)] : DBNull.Value; } }
        public object PRF_ID { get { return ContainProperty(azm(588027)) ? this[azm(588027)] : DBNull.Value; } }
        public object PRF_NAM { get { return ContainProperty(azm(587970)) ? this[azm(587970)] : DBNull.Value; } }
        public object MAT_ID { get { return ContainProperty(azm(587978)) ? this[azm(587978)] : DBNull.Value; } }
        public object MAT_NAM { get { return ContainProperty(azm(587981)) ? this[azm(587981)] : DBNull.Value; } }
        public object TRT_ID { get { return ContainProperty(azm(587989)) ? this[azm(587989)] : DBNull.Value; } }
        public object TRT_NAM { get { return ContainProperty(azm(587996)) ? this[azm(587996)] : DBNull.Value; } }
        public object NST_LEN { get { return ContainProperty(azm(587940)) ? this[azm(587940)] : DBNull.Value; } }
        public object NST_WDT { get { return ContainProperty(azm(587948)) ? this[azm(587948)] : DBNull.Value; } }
        public object PLO_ID { get { return ContainProperty(azm(587852)) ? this[azm(587852)] : DBNull.Value; } }
        public object PLO_NAM { get { return ContainProperty(azm(587824)) ? this[azm(587824)] : DBNull.Value; } }

        #endregion

        #region FFC+ Relations

        /// <summary>
        /// Same guarded, read-only pattern as the relations: these values can be displayed, but
        /// changing them through this row is not possible.
        /// </summary>
        public object FFC_CL { get { return ContainProperty(azm(525730)) ? this[azm(525730)] : DBNull.Value; } }
        public object FFC_DAT_FIN { get { return ContainProperty(azm(525741)) ? this[azm(525741)] : DBNull.Value; } }
        public object FFC_ECR { get { return ContainProperty(azm(525753)) ? this[azm(525753)] : DBNull.Value; } }
        public object FFC_CHU { get { return ContainProperty(azm(525697)) ? this[azm(525697)] : DBNull.Value; } }
        public object FFC_LEN { get { return ContainProperty(azm(525705)) ? this[azm(525705)] : DBNull.Value; } }
        public object FFC_WDT { get { return ContainProperty(azm(525713)) ? this[azm(525713)] : DBNull.Value; } }
        public object NES_TYP { get { return ContainProperty(azm(525721)) ? this[azm(525721)] : DBNull.Value; } }
        public object FFC_NEST { get { return ContainProperty(azm(525665)) ? this[azm(525665)] : DBNull.Value; } }
        public object FFC_CNC { get { return ContainProperty(azm(525678)) ? this[azm(525678)] : DBNull.Value; } }
        public object NST_CST { get { return ContainProperty(azm(525686)) ? this[azm(525686)] : DBNull.Value; } }
        public object STR_ID { get { return ContainProperty(azm(525646)) ? this[azm(525646)] : DBNull.Value; } }
        public object FFC_STR { get { return ContainProperty(azm(525649)) ? this[azm(525649)] : DBNull.Value; } }
        public object LOC_ID { get { return ContainProperty(azm(525657)) ? this[azm(525657)] : DBNull.Value; } }
        public object FFC_LOC { get { return ContainProperty(azm(525600)) ? this[azm(525600)] : DBNull.Value; } }
        public object STR_ID_RMT { get { return ContainProperty(azm(525608)) ? this[azm(525608)] : DBNull.Value; } }
        public object LOC_ID_RMT { get { return ContainProperty(azm(525623)) ? this[azm(525623)] : DBNull.Value; } }

        #endregion

        /// <summary>
        /// The starting status depends on a global parameter read at call time, so rows created
        /// before and after that parameter changes can start with different flags.
        /// </summary>
        public override void SetDefaultValue()
        {
            // The enum is cast to int before storing. For example, with StockFeedbackAuto true the
            // flag is (int)FeedbackBarStockStatus.None; with it false it is
            // (int)FeedbackBarStockStatus.ToBeProcessed.
            FBS_FLG = (int)FeedbackBarStock_Factory.GetFbsFlagDefaultValue();
        }

        /// <summary>
        /// Wraps an existing DataRow, such as one returned by the factory's queries.
        /// </summary>
        public FeedbackBarStock_Row(DataRow dtRow) : base(dtRow) {}
        /// <summary>
        /// Builds the row from a DataTable through the base Row constructor, for adding a record to
        /// an already loaded table.
        /// </summary>
        public FeedbackBarStock_Row(DataTable dt) : base(dt) {}
    }
}
