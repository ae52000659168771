/*
 * Fetches the detail rows of one fabrication job. It builds a single SELECT that joins the job row
 * with its assignment item, assignment, component and component type, and filters it by the job
 * id. The query runs through a NormeLin connection, which is the default connection unless the
 * caller passes one. The result is wrapped in a FabJobDetails_Table. Any failure is returned as
 * null instead of being thrown.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap.Data
{
    using System;
    using System.Data;
    using System.Data.Common;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using NormeLin;

    public static class FabJobDetails_Factory
    {

        /// <summary>
        /// Holds the adapter from the most recent call; it is static, so every call on any caller's
        /// behalf replaces the one before.
        /// </summary>
        private static System.Data.Common.DbDataAdapter da;

        /// <summary>
        /// Returns a table with one row per joined match for mefId, an empty table when nothing
        /// matches, or null when any step throws.
        /// </summary>
        public static FabJobDetails_Table GetForFabJob(int mefId,
            NormeLin.ConnectionFlavorBase cnxObject = null
)
        {
            // Passing null selects NormeLin.ConnexionManager.Default, so most callers can omit the
            // connection.
            if (cnxObject == null)
                cnxObject = NormeLin.ConnexionManager.Default;
            NormeLin.SP_DataTable sptable = null;
            try
            {
                // The statement text is the same on every call, with clauses separated by
                // Environment.NewLine; only the job id varies, and it is bound as a parameter
                // rather than spliced into the text.
                string sqlStatement = string.Empty;

                sqlStatement = sqlStatement + "SELECT" + System.Environment.NewLine;
                // This column carries the job id; the next carries the assignment name.
                sqlStatement = sqlStatement + "	exo_advance_fabjobs_mes.mef_id AS MEF_ID," + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	alm_assignment.ass_name AS BAR_ASS_NAM," + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	alm_assignment.ass_type AS BAR_ASS_TYPE," + System.Environment.NewLine;
                // Every alias after MEF_ID matches a column name declared in
                // FabJobDetails_Table.SetDescription, so renaming an alias here means renaming it
                // there too.
                sqlStatement = sqlStatement + "	cad_parts.pce_id AS BAR_BAR_ID," + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	cad_parts.pce_name AS BAR_BAR_NAM," + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	alm_assignment_item.ass_rank AS BAR_BAR_RANG," + System.Environment.NewLine;

                sqlStatement = sqlStatement + "	exo_advance_fabjobs_mes.mef_remp_cut_chute AS BAR_CHU," + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	exo_advance_fabjobs_mes.mef_infinite_odp AS BAR_INV_ODP," + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	exo_advance_fabjobs_mes.mef_production_name AS BAR_ODP_NAM," + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	exo_advance_fabjobs_mes.mef_prod_quantity AS BAR_ODP_QTE," + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	exo_advance_fabjobs_mes.mef_com_name AS BAR_PRO_NAM," + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	exo_advance_fabjobs_mes.mac_id AS BAR_WS_ID," + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	exo_advance_fabjobs_mes.mac_name AS BAR_WS_NAM," + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	cad_component.com_id AS NED_ID," + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	cad_component.com_name AS NED_NAM," + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	cad_componenttype.cot_klavoir_name AS NES_BON," + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	cad_componenttype.cot_name AS NES_NOM," + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	exo_advance_fabjobs_mes.mef_cleimp AS NST_CLEIMP" + System.Environment.NewLine;
                sqlStatement = sqlStatement + "FROM" + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	exo_advance_fabjobs_mes" + System.Environment.NewLine;
                // All joins are inner joins, so a job row with no matching assignment item,
                // assignment, component or component type drops out and yields an empty table
                // rather than null.
                sqlStatement = sqlStatement + "	INNER JOIN alm_assignment_item ON alm_assignment_item.ass_item_id = exo_advance_fabjobs_mes.ass_item_id" + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	INNER JOIN alm_assignment ON alm_assignment.ass_id = alm_assignment_item.ass_id" + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	INNER JOIN cad_component ON exo_advance_fabjobs_mes.mef_com_id = cad_component.com_id" + System.Environment.NewLine;
                // cad_component is joined a second time under the alias cad_parts on the same
                // mef_com_id key, and pce_id and pce_name are read from that copy.
                sqlStatement = sqlStatement + "	INNER JOIN cad_component cad_parts ON cad_parts.com_id = exo_advance_fabjobs_mes.mef_com_id" + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	INNER JOIN cad_componenttype ON cad_componenttype.cot_id = cad_component.cot_id" + System.Environment.NewLine;
                sqlStatement = sqlStatement + "WHERE" + System.Environment.NewLine;
                sqlStatement = sqlStatement + "	mef_id = @MefId" + System.Environment.NewLine;
                // The command is created on the chosen connection and then gets the Int32 @MefId
                // parameter before it is executed.
                var command = cnxObject.GetCommand(sqlStatement);
                cnxObject.AddParameter(command, "@MefId", DbType.Int32, mefId);
                // sptable is passed by ref and is set through that argument, while the returned
                // adapter is kept in the static field.
                da = cnxObject.GetSPTableEtDataAdapter(command, ref sptable);
                return new FabJobDetails_Table(sptable);
            }
            catch
            {
                // The exception is discarded, so connection errors, SQL errors and table
                // construction errors all look the same to the caller.
                return null;
            }
        }

    }
}
