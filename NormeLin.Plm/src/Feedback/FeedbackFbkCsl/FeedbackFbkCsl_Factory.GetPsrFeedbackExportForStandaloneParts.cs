/*
 * These methods of the static factory each build a command text by joining fixed text members of
 * close.Feedbackfbkcsl, get a DbCommand from ConnexionManager.PlmMain, bind parameters whose names
 * also come from close.Feedbackfbkcsl, and then either fill an SP_DataTable through
 * GetSPTableEtDataAdapter or read one scalar. Several of them store the returned adapter in the
 * dataAdapter field shared by the partial class, so each such call replaces the adapter left by
 * the one before. The two Psr exports choose their filter text from whichever of lastId or date is
 * given, and require one of them. Only the two Psr exports catch errors; the other methods let
 * exceptions from the database layer reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Enums;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    public static partial class FeedbackFbkCsl_Factory
    {
        #region Methodes
        #region GetPsrFeedbackExportForStandaloneParts
        /// <summary>
        /// lastId wins over date: when both are given, only the id filter and the LAST_ID_
        /// parameter are used, and date and dateEnd are ignored. When neither is given,
        /// ArgumentNullException is thrown before the try, so it reaches the caller instead of
        /// turning into null.
        /// </summary>
        public static DataTable GetPsrFeedbackExportForStandaloneParts
          ( int?     cpyId
          , int?     lastId   = null
          , DateTime?date     = null
          , DateTime?dateEnd  = null
          )
        {
            string wrk = null;
            if (lastId != null) wrk = close.Feedbackfbkcsl.BRADAVAN_ID_;
            else if (date != null)
            {
                wrk = close.Feedbackfbkcsl.DTTM_FROM_;
                // dateEnd is only read when date is set; a dateEnd without a date is dropped,
                // because the id branch and the throw both skip this block.
                if (dateEnd != null) wrk += close.Feedbackfbkcsl.DTTM_TO_;
            }
            else throw new ArgumentNullException(close.Feedbackfbkcsl.NO_UPDATE_);

            string cmp = null;
            // The company clause is added only when cpyId is set; when it is null AND_ is left
            // out as well.
            if (cpyId != null) cmp = close.Feedbackfbkcsl.CPY_FILTER_;

            string sel = null;
            string cdt = null;
            // In GUID mode cdt gets three fragments joined by newlines and is placed after FROM_.
            // Otherwise cdt stays null, and because concatenating a null string adds nothing, the
            // command then has nothing between FROM_ and WHERE_.
            if (Param.GestionGuid)
            {
                sel  = close.Feedbackfbkcsl.CMP_GUID_ + Environment.NewLine;
                sel += close.Feedbackfbkcsl.CMP_GUID_END_;
                cdt  = close.Feedbackfbkcsl.CDT_GUID_ + Environment.NewLine;
                cdt  = cdt + close.Feedbackfbkcsl.CDT_GUID_MAT_ + Environment.NewLine;
                cdt += close.Feedbackfbkcsl.CDT_GUID_END_;
            }
            else sel = close.Feedbackfbkcsl.CMP_CPY_GUID;

            SP_DataTable ot_table = null;
            try
            {
                // The pieces follow this order: head, select part, FROM_, optional cdt, WHERE_,
                // filter, optional AND_ plus company clause, then ORDER_DISTINCT. With cpyId 5,
                // lastId 10 and GestionGuid off, the text is PROD_PSR_PRJCT, CMP_CPY_GUID, FROM_,
                // WHERE_, BRADAVAN_ID_, AND_, CPY_FILTER_, ORDER_DISTINCT.
                string cmd = close.Feedbackfbkcsl.PROD_PSR_PRJCT + sel
                           + close.Feedbackfbkcsl.FROM_          + cdt
                           + close.Feedbackfbkcsl.WHERE_         + wrk
                           + (cmp != null ? close.Feedbackfbkcsl.AND_ + cmp : null)
                           + close.Feedbackfbkcsl.ORDER_DISTINCT;
                DbCommand dbc = ConnexionManager.PlmMain.GetCommand(cmd);
                // Parameters are added under the same tests that chose the fragments, with the
                // same lastId-over-date priority, so each bound name goes with text that was
                // actually added.
                if (cpyId != null) ConnexionManager.PlmMain.AddIntParameter(dbc, close.Feedbackfbkcsl.CPY_ID_, cpyId.Value);
                if (lastId != null) ConnexionManager.PlmMain.AddIntParameter(dbc, close.Feedbackfbkcsl.LAST_ID_, lastId.Value);
                else if (date != null)
                {
                    ConnexionManager.PlmMain.AddDateTimeParameter(dbc, close.Feedbackfbkcsl.DATE_FROM_, date.Value);
                    if (dateEnd != null) ConnexionManager.PlmMain.AddDateTimeParameter(dbc, close.Feedbackfbkcsl.DATE_TO_, dateEnd.Value);
                }
                // ot_table is filled through the ref argument, and the adapter is kept in
                // dataAdapter. Any exception while building, binding or filling is caught below
                // and returned as null, so callers must test the result for null.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbc, ref ot_table, false, false);
                return ot_table;
            }
            catch { return null; }
        }
        #endregion

        #region GetPsrFeedbackExportForOperations
        /// <summary>
        /// The date and id selection works as in the standalone export, but lastId has no default,
        /// so callers must pass it, as null when selecting by dates. The command has a fixed shape:
        /// PROD_PSR_ONL_DTS, then the chosen filter, then the ordering fragment.
        /// </summary>
        public static DataTable GetPsrFeedbackExportForOperations
            ( int?     cpyId
            , int?     lastId
            , DateTime?date    = null
            , DateTime?dateEnd = null
            )
        {
            string wrk = null;
            if (lastId != null) wrk = close.Feedbackfbkcsl.OPE_BRADAVAN_ID_;
            else if (date != null)
            {
                wrk = close.Feedbackfbkcsl.OPE_DTTM_FROM_;
                if (dateEnd != null) wrk += close.Feedbackfbkcsl.OPE_DTTM_TO_;
            }
            else throw new ArgumentNullException(close.Feedbackfbkcsl.NO_UPDATE_);

            SP_DataTable ot_table = null;
            try
            {
                string cmd = close.Feedbackfbkcsl.PROD_PSR_ONL_DTS
                           + wrk
                           + close.Feedbackfbkcsl.ORDERED_PLAT_CPY_SLW_KMPS_WK_XP_XPO;
                DbCommand dbc = ConnexionManager.PlmMain.GetCommand(cmd);
                if (lastId != null) ConnexionManager.PlmMain.AddIntParameter(dbc, close.Feedbackfbkcsl.LAST_ID_, lastId);
                else if (date != null)
                {
                    ConnexionManager.PlmMain.AddDateTimeParameter(dbc, close.Feedbackfbkcsl.DATE_FROM_, date.Value);
                    if (dateEnd != null) ConnexionManager.PlmMain.AddDateTimeParameter(dbc, close.Feedbackfbkcsl.DATE_TO_, dateEnd.Value);
                }
                // As above, failures inside the try give null rather than an exception.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbc, ref ot_table, false, false);
                return ot_table;
            }
            catch { return null; }
        }
        #endregion

        #region GetVelreviaNextLastId
        /// <summary>
        /// The count binds the company, the fixed type id 2, and lastId under the PRJCT_ID_ name,
        /// then runs ExecuteScalar. No try surrounds it, so command errors reach the caller.
        /// </summary>
        public static int  GetVelreviaNextLastId
          ( int cpyId
          , int lastId
          )
        {
            string cmd = close.Feedbackfbkcsl.VELREVIA_DTS_CPT
            ; DbCommand dbc = ConnexionManager.PlmMain.GetCommand(cmd)
            ; ConnexionManager.PlmMain.AddIntParameter(dbc, close.Feedbackfbkcsl.CPY_ID_, cpyId)
            ; ConnexionManager.PlmMain.AddIntParameter(dbc, close.Feedbackfbkcsl.TYPO_ID_, 2)
            ; ConnexionManager.PlmMain.AddIntParameter(dbc, close.Feedbackfbkcsl.PRJCT_ID_, lastId);

            // The scalar goes through the ToInt32 extension with 0 as its default value, so a
            // result it cannot convert comes back as 0.
            return dbc.ExecuteScalar().ToInt32(defaultValue: 0);
        }
        #endregion

        #region GetVelreviaFeedbackExport
        /// <summary>
        /// This uses the same three parameters as GetVelreviaNextLastId plus the barcodePrefix
        /// string. The SP_DataTable is returned typed as DataTable.
        /// </summary>
        public static DataTable GetVelreviaFeedbackExport(int cpyId, int lastId
          , string barcodePrefix)
        {
            SP_DataTable ot_table = null;
            string cmd = close.Feedbackfbkcsl.VELREVIA_DTS_EXPORT;
            DbCommand dbc = ConnexionManager.PlmMain.GetCommand(cmd);
            ConnexionManager.PlmMain.AddIntParameter   (dbc, close.Feedbackfbkcsl.CPY_ID_, cpyId);
            // The type id is fixed at 2 for both Velrevia queries, so the count and the export read
            // the same set.
            ConnexionManager.PlmMain.AddIntParameter   (dbc, close.Feedbackfbkcsl.TYPO_ID_, 2);
            ConnexionManager.PlmMain.AddIntParameter   (dbc, close.Feedbackfbkcsl.PRJCT_ID_, lastId);
            ConnexionManager.PlmMain.AddStringParameter(dbc, close.Feedbackfbkcsl.BRCD_PRFX, barcodePrefix);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbc, ref ot_table, false, false);
            return ot_table;
        }
        #endregion

        #region GetLorbeviaFeedbackExport
        /// <summary>
        /// Here the last id is bound before the company id, and GetSPTableEtDataAdapter is called
        /// without the two flag arguments the other methods pass. The filled table is wrapped in a
        /// new FeedbackFbkCsl_Table.
        /// </summary>
        public static FeedbackFbkCsl_Table GetLorbeviaFeedbackExport
          ( int cpyId
          , int lastId
          )
        {
            SP_DataTable ot_table = null;
            string cmd = close.Feedbackfbkcsl.LORBEVIA_EXPORT_93;
            DbCommand dbc = ConnexionManager.PlmMain.GetCommand(cmd);
            ConnexionManager.PlmMain.AddIntParameter(dbc, close.Feedbackfbkcsl.LAST_ID_, lastId);
            ConnexionManager.PlmMain.AddIntParameter(dbc, close.Feedbackfbkcsl.CPY_ID_, cpyId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbc, ref ot_table);
            return new FeedbackFbkCsl_Table(ot_table);
        }
        #endregion

        #region GetLanrinixFeedbackExport
        /// <summary>
        /// startDate and endDate are plain ints, bound as DbType.Int32 through the general
        /// AddParameter, not as DateTime values. The adapter returned by the fill is not stored, so
        /// dataAdapter keeps whatever an earlier call set.
        /// </summary>
        public static SP_DataTable GetLanrinixFeedbackExport(int startDate, int endDate)
        {
            SP_DataTable ot_table = null;
            string cmd = close.Feedbackfbkcsl.LANRINIX_EXPORT_93;
            DbCommand dbc = ConnexionManager.PlmMain.GetCommand(cmd);
            ConnexionManager.PlmMain.AddParameter(dbc, close.Feedbackfbkcsl.START_DATE_, DbType.Int32, startDate);
            ConnexionManager.PlmMain.AddParameter(dbc, close.Feedbackfbkcsl.END_DATE_, DbType.Int32, endDate);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbc, ref ot_table, false);
            return ot_table;
        }
        #endregion

        #region GetTornetorFeedbackExport
        public static SP_DataTable GetTornetorFeedbackExport
          ( int cpyId
          , int lastId
          )
        {
            SP_DataTable ot_table = null;
            // The two fragments are joined with a newline. The adapter from the fill at the end is
            // discarded, as in the Lanrinix export.
            string cmd = close.Feedbackfbkcsl.TORNETOR_EXPORT_93
                       + Environment.NewLine + close.Feedbackfbkcsl.EXISTS_BTTGNL__NO_INSIDE;
            DbCommand dbc = ConnexionManager.PlmMain.GetCommand(cmd);
            ConnexionManager.PlmMain.AddIntParameter(dbc, close.Feedbackfbkcsl.CPY_ID_, cpyId);
            ConnexionManager.PlmMain.AddIntParameter(dbc, close.Feedbackfbkcsl.LAST_ID_, lastId);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbc, ref ot_table, false);
            return ot_table;
        }
        #endregion

        #region GetMinonixFeedbackExport
        public static SP_DataTable GetMinonixFeedbackExport
          ( int cpyId
          , int lastId
          , bool plate
          )
        {
            DbCommand dbc;
            SP_DataTable ot_table = null;
            // The plate flag chooses only which type filter follows IN_TYP___MINONIX; the rest of
            // the command stays the same.
            string cmd = close.Feedbackfbkcsl.MINONIX_EXPORT_93 + Environment.NewLine
                       + close.Feedbackfbkcsl.IN_TYP___MINONIX
                       + (plate ? close.Feedbackfbkcsl.MINONIX_PLATE : close.Feedbackfbkcsl.MINONIX_NO_PLATE)
                       + close.Feedbackfbkcsl.ORDERED_XPCPY_WRK;
            // Parameters are bound in LAST_ID_, CPY_ID_ order, and the returned adapter is not
            // kept in dataAdapter.
            dbc = ConnexionManager.PlmMain.GetCommand(cmd);
            ConnexionManager.PlmMain.AddIntParameter(dbc, close.Feedbackfbkcsl.LAST_ID_, lastId);
            ConnexionManager.PlmMain.AddIntParameter(dbc, close.Feedbackfbkcsl.CPY_ID_, cpyId);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbc, ref ot_table, false);
            return ot_table;
        }
        #endregion

        #region GetManualBarsFeedbackByObjId
        /// <summary>
        /// The command is two SELECTs joined by UNION_. The first starts with
        /// MANUA_BARS_BY_OBJCTID_93 and the second with ALLX_MACHN; each gets the same join
        /// fragments and the same WHERE built from tbl, and ORDER_BY_ follows the second. tbl is
        /// spliced into the text as is, so a level whose attribute is empty or whitespace is
        /// rejected with ArgumentNullException naming level.
        /// </summary>
        public static FeedbackFbkCsl_Table GetManualBarsFeedbackByObjId
          ( int cpyId
          , IEnumerable<int> objIds
          , ProjectAnalysisFilter level
          )
        {
            DbCommand dbc;
            string tbl = level.GetTableFieldAttribute();
            if (string.IsNullOrWhiteSpace(tbl)) throw new ArgumentNullException(nameof(level));
            SP_DataTable ot_table = null;

            string cmd = close.Feedbackfbkcsl.MANUA_BARS_BY_OBJCTID_93 + Environment.NewLine;
            // Phase adds all three barcode joins, Job adds the first two, and other levels add
            // none. For example, Job gives BRCD_FROM_JOB and BRCD_FROM_JOB_PHASE in each half, but
            // no BRCD_FROM_PHASE.
            if (level == ProjectAnalysisFilter.Phase || level == ProjectAnalysisFilter.Job)
            {
                cmd += close.Feedbackfbkcsl.BRCD_FROM_JOB + Environment.NewLine;
                cmd += close.Feedbackfbkcsl.BRCD_FROM_JOB_PHASE + Environment.NewLine;
                if (level == ProjectAnalysisFilter.Phase)
                    cmd += close.Feedbackfbkcsl.BRCD_FROM_PHASE + Environment.NewLine;
            }
            cmd += close.Feedbackfbkcsl.WHERE_OBJCT_ + tbl + close.Feedbackfbkcsl.IN_OBJCT_ID_LIST + Environment.NewLine;

            // The second half repeats the join logic of the first block, so a change to one block
            // needs the same change in the other to keep both halves of the union joined alike.
            cmd += close.Feedbackfbkcsl.UNION_;
            cmd += close.Feedbackfbkcsl.ALLX_MACHN + Environment.NewLine;
            if (level == ProjectAnalysisFilter.Phase || level == ProjectAnalysisFilter.Job)
            {
                cmd += close.Feedbackfbkcsl.BRCD_FROM_JOB + Environment.NewLine;
                cmd += close.Feedbackfbkcsl.BRCD_FROM_JOB_PHASE + Environment.NewLine;
                if (level == ProjectAnalysisFilter.Phase)
                    cmd += close.Feedbackfbkcsl.BRCD_FROM_PHASE + Environment.NewLine;
            }
            cmd += close.Feedbackfbkcsl.WHERE_OBJCT_ + tbl + close.Feedbackfbkcsl.IN_OBJCT_ID_LIST + Environment.NewLine;
            cmd += close.Feedbackfbkcsl.ORDER_BY_;

            dbc = ConnexionManager.PlmMain.GetCommand(cmd);
            // DbCommand.CommandTimeout is in seconds, so this command alone may run up to five
            // minutes before the provider stops it.
            dbc.CommandTimeout = 300;
            ConnexionManager.PlmMain.AddIntParameter(dbc, close.Feedbackfbkcsl.PRJCT_ID_, cpyId);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(dbc, close.Feedbackfbkcsl.OBJECT_IDS_LIST, objIds);
            // Before filling, objIds is bound as one list parameter through a cast to
            // ConnectionMsSqlBase, which throws InvalidCastException if PlmMain is any other type.
            // The filled table is then kept as dataAdapter's source and wrapped in a new
            // FeedbackFbkCsl_Table.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbc, ref ot_table, false, false);
            return new FeedbackFbkCsl_Table(ot_table);
        }
        #endregion
        #endregion
    }
}
