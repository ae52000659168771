/*
 * Builds phase-filter tables from the PlmMain connection. Each factory overload assembles command
 * text from lm.iwe fragments, adding or skipping fragments according to whether comId and cntId
 * are positive. It runs that text through GetSPTableEtDataAdapter and wraps the resulting
 * SP_DataTable in a PhaseFilter_Table; the second overload also sends fasIds as an integer-list
 * parameter and sets a primary key on the result. Both overloads catch every exception, log its
 * message and return a table built with the parameterless constructor, so callers get a non-null
 * table on both paths.
 */
using Core = ValvoNia;
using System;
using System.Text;
using System.Data.Common;

namespace NormeLin.Plm.Analysis.PhaseFilter
{
    public class PhaseFilter_Table : Table<PhaseFilter_Row>
    {

        /// <summary>
        /// Wraps a table the factory has already filled; the parameterless constructor below is
        /// what the factory returns after a failure.
        /// </summary>
        public PhaseFilter_Table(SP_DataTable dt)
            : base(dt)
        { }

        public PhaseFilter_Table()
        { }

        protected override void SetDescription()
        {
            this.nomTable = lm.iwe(2216560);
            CreateColumn();

        }

        /// <summary>
        /// Empty override, so saving through the factory path does nothing for this table and row
        /// changes are not written back here.
        /// </summary>
        protected override void GoFactorySave() { }
    }

    public static class PhaseFilter_Factory
    {
        /// <summary>
        /// Holds the adapter from the most recent GetPhaseFilterTable call; because the field is
        /// static, both overloads share it and each call overwrites it.
        /// </summary>
        private static DbDataAdapter _ada;


        /// <summary>
        /// cpyId is always appended to the text, while comId and cntId each add their own block
        /// only when positive; a non-positive cntId instead adds the fragments guarded by the two
        /// cntId &lt;= 0 checks. Example: cpyId = 3, comId = 0, cntId = 7 appends "3" after its
        /// fragment, skips the comId block, skips both cntId &lt;= 0 fragments and appends "7" plus
        /// a blank line in the cntId block.
        /// </summary>
        public static PhaseFilter_Table GetPhaseFilterTable(int cpyId, int comId, int cntId)
        {
            try
            {
                System.Data.Common.DbCommand com = null;
                
                SP_DataTable dt = null;

                StringBuilder sSql = new StringBuilder();
                sSql.AppendLine(lm.iwe(2216536));
                





                if (cntId <= 0)
                    sSql.AppendLine(lm.iwe(2219159));

                sSql.AppendLine(lm.iwe(2219088));
                sSql.AppendLine(lm.iwe(2219051));

                {
                    sSql.AppendLine(lm.iwe(2220985));

                    if (cntId <= 0)
                        sSql.AppendLine(lm.iwe(2220928));

                    sSql.AppendLine(lm.iwe(2220918));
                }
                sSql.AppendLine(lm.iwe(2220812));
                sSql.AppendLine(lm.iwe(2220804));
                sSql.AppendLine(lm.iwe(2220804));
                sSql.AppendLine(lm.iwe(2220826));
                sSql.AppendLine(lm.iwe(2220797));
                sSql.AppendLine(lm.iwe(2220752) +
                                 cpyId.ToString());

                if (comId > 0)
                {
                    sSql.AppendLine(lm.iwe(2220804));
                    sSql.AppendLine(lm.iwe(2220720) +
                                     comId.ToString() + Environment.NewLine);
                }
                if (cntId > 0)
                {
                    sSql.AppendLine(lm.iwe(2220804));
                    sSql.AppendLine(lm.iwe(2220694) +
                                     cntId.ToString() + Environment.NewLine);
                }


                sSql.AppendLine(lm.iwe(2222200));

                // The ids are concatenated into the text itself, so this overload's command
                // carries no parameters.
                com = ConnexionManager.PlmMain.GetCommand(sSql.ToString());

                _ada = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, out dt);

                return new PhaseFilter_Table(dt);
           }
            catch (Exception ex)
            {
                // Only ex.Message is logged, not the stack trace.
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, lm.iwe(2222160) + ex.Message);

                return new PhaseFilter_Table();
            }
        }




        /// <summary>
        /// Same structure as the overload above, with its own fragment set and the fasIds array
        /// sent as one integer-list parameter.
        /// </summary>
        public static PhaseFilter_Table GetPhaseFilterTable(int cpyId, int comId, int cntId, int[] fasIds)
        {
            try
            {

                System.Data.Common.DbCommand com = null;
                SP_DataTable dt = null;

                StringBuilder sSql = new StringBuilder();
                sSql.AppendLine(lm.iwe(2222752));
                     
                    if (cntId <= 0)
                        sSql.AppendLine(lm.iwe(2225156));


                    sSql.AppendLine(lm.iwe(2226479));
                    sSql.AppendLine(lm.iwe(2226437));

                {
                    sSql.AppendLine(lm.iwe(2226412));

                    if (cntId <= 0)
                        sSql.AppendLine(lm.iwe(2226403));

                    sSql.AppendLine(lm.iwe(2226417));
                    sSql.AppendLine(lm.iwe(2226339));
                    sSql.AppendLine(lm.iwe(2226322));
                }
                sSql.AppendLine(lm.iwe(2226266));
                sSql.AppendLine(lm.iwe(2226258));
                sSql.AppendLine(lm.iwe(2226236));
                sSql.AppendLine(lm.iwe(2226236));
                sSql.AppendLine(lm.iwe(2226201));
                sSql.AppendLine(lm.iwe(2226236));
                sSql.AppendLine(lm.iwe(2226226) +
                                 cpyId.ToString());

                if (comId > 0)
                {
                    sSql.AppendLine(lm.iwe(2226236));
                    sSql.AppendLine(lm.iwe(2227171) +
                                     comId.ToString() + Environment.NewLine);
                }
                if (cntId > 0)
                {
                    sSql.AppendLine(lm.iwe(2226236));
                    sSql.AppendLine(lm.iwe(2227146) +
                                     cntId.ToString() + Environment.NewLine);
                }


                sSql.AppendLine(lm.iwe(2227153));

                // The cast to ConnectionMsSqlBase that follows throws InvalidCastException if
                // PlmMain is another connection type; the catch turns that into a logged error and
                // the fallback table.
                com = ConnexionManager.PlmMain.GetCommand(sSql.ToString());

                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(com, lm.iwe(2198789), fasIds);

                _ada = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, out dt);
                // A primary key lets rows be found by that column's value. If the returned rows
                // hold duplicate values in it, the assignment throws and the catch returns the
                // fallback table.
                dt.PrimaryKey = new[] { dt.Columns[lm.iwe(2198820)] };
                return new PhaseFilter_Table(dt);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error,
                    lm.iwe(2198810) + ex.Message);
                return new PhaseFilter_Table();
            }

        }



    }
}
