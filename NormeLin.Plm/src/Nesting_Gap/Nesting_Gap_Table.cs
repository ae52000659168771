/*
 * Describes the nesting-gap table, whose rows are keyed by OIDX, NENID and MAG_TH. It saves the
 * table through Nesting_Gap_Factory and decides for each changed row whether its database update
 * becomes an insert, a delete or no command at all. That decision compares the row's current
 * forced flag and NEG_STA with the original version of NEN_FRC, so rows must still keep their
 * original values when commands are built.
 */
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Nesting_Gap
{
    public class Nesting_Gap_Table : Table<Nesting_Gap_Row>
    {
        public Nesting_Gap_Table(SP_DataTable dt) : base(dt) { }

        public Nesting_Gap_Table() : base()
        {
        }

        protected override void SetDescription()
        {
            nomTable = "非貫通";
            CreateStandardColumn("オーダー", "品名", "板番", "定尺失敗理由");
            CreateKey("OIDX", "NENID", "MAG_TH");
            CreateColumn("NEG_STA", "NEG_RSN");
        }

        protected override void GoFactorySave()
        {
            Nesting_Gap_Factory.Save(this, null);
        }

        protected override System.Data.Common.DbCommand BuildUpdateCommand(SP_DataRow row)
        {
            // The base update command is the default result, and the checks below may replace it.
            var cmd = base.BuildUpdateCommand(row);
            if (row.Row != null)
            {
                var neg = ((System.Data.DataRow)row).ToSpRow<Nesting_Gap_Row>();
                if (neg.HasForcedFlag())
                {
                    // The row is forced now but its original NEN_FRC was 0, so it is written as an
                    // insert instead of an update.
                    if (neg.DataRow["NEN_FRC", System.Data.DataRowVersion.Original].ToInt32(0) == 0)
                    {
                        // 切板⇒ 非切板の切り替えはInsert
                        cmd = BuildInsertCommand(row);
                    }
                }
                else
                {
                    if (neg.NEG_STA.ToEnumType<NegStatus>().HasFlag(NegStatus.AllForced))
                    {
                        var orgNeg = neg.DataRow["NEN_FRC", System.Data.DataRowVersion.Original].ToEnumType<NegStatus>();
                        // The row is no longer forced, and its original NEN_FRC held the part-gap
                        // or common-cut forced flag, so the row is deleted.
                        if (orgNeg.HasFlag(NegStatus.PartGapForced) || orgNeg.HasFlag(NegStatus.CommonCutForced))
                        {
                            // 強制部品非貫通->強制でない、共割り->共割りなし
                            cmd = BuildDeleteCommand(row);
                        }
                        else
                        {
                            // Returning null means no command is issued for this row.
                            return null;
                        }
                    }
                }
            }
            return cmd;
        }
    }
}
