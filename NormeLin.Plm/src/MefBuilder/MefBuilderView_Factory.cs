/*
 * Builds the text of a multi-statement query for one MefBuilderLevel, runs it through
 * ConnexionManager.PlmMain into a MefBuilderView_Table, and writes edits back through the adapter
 * from that load. QuerySelectByLevel puts the text together in a fixed order: a script around
 * #tmpFabdetInit, a script around #tmpFabdet, an optional script around #tmpToolCodes, one or two
 * query blocks, the ordering, and a closing part naming all three. GetByLevel and GetParts pass
 * that text to PlmMain with a "com" parameter set to the current company, then adjust columns of
 * the returned table. Both loaders store their adapter in one static field, so Save writes through
 * the adapter of whichever load ran last.
 */
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Data.Common;//DbCommand

namespace NormeLin.Plm.MefBuilder
{
  /// <summary>
  /// Has no instance state; the only state is the static adapter field, which every caller in the
  /// process shares.
  /// </summary>
  public static class MefBuilderView_Factory
  {
    /// <summary>
    /// Each GetByLevel or GetParts call replaces this adapter and Save reads it. It is null until
    /// the first load, and each later load replaces the adapter of the one before.
    /// </summary>
    private static DbDataAdapter dataAdapter;
    /// <summary>
    /// ProjectId goes into the comId slot of QuerySelectByLevel, so a positive value adds the comId
    /// filter, and the assembly filter is always off (-1). Any other id at or below zero leaves its
    /// filter out. A null statusFilter keeps all four drawing statuses when DrawingStatus is on.
    /// </summary>
    public static MefBuilderView_Table GetByLevel(MefBuilderLevel level, int ProjectId = -1, int DrawingId = -1, int ProfileId = -1, int MaterialId = -1, int JobId = -1, ValvoNia.Base.Enums.DrawingStatus[] statusFilter = null, bool bypassPartCheckingParam = false, int groupProfileId = -1)
    {
      string query;
      DbCommand cmd;
      bool b = false;
      bool is_loading = true;
      SP_DataTable dataTable = null;
      // The numeric filters are written into the query text as digits. Only the company id travels
      // as a command parameter.
      query = QuerySelectByLevel(level, ProjectId, DrawingId, -1, ProfileId, MaterialId, JobId, statusFilter, bypassPartCheckingParam, groupProfileId);
      cmd = ConnexionManager.PlmMain.GetCommandOnSavingConnection(query);
      // CommandTimeout is in seconds, so the whole batch, including the preparatory scripts, may
      // run for up to 300 seconds before the provider abandons it.
      cmd.CommandTimeout = 300;
      // The parameter value comes from CurrentCompany.ID and not from any argument of this method,
      // so it does not follow ProjectId.
      ConnexionManager.PlmMain.AddParameter(cmd, "com", DbType.Int32, CurrentCompany.ID);
      // With GestionGuid on, is_loading is passed to the table loader as false instead of its
      // default true.
      if (Param.GestionGuid)
      {
        b = false;
        is_loading = false;
      }

      // dataTable goes in null by ref and comes back filled, since it is dereferenced next. The
      // returned adapter replaces the static one, so a later Save targets this load.
      dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, b, is_loading);
      // Clears the ReadOnly flag of the column found by that name so callers can assign to it,
      // because setting a value in a read-only DataColumn throws. If the result has no column of
      // that name, the indexer yields null and this line throws.
      dataTable.Columns[global::lm.iwe(1217893)].ReadOnly = false;
      // The added string column is not in the query result; it exists only in the DataTable and
      // starts as DBNull in every loaded row.
      dataTable.Columns.Add(global::lm.iwe(1217939), typeof(string));
      return new MefBuilderView_Table(dataTable);
    }


    /// <summary>
    /// Loads at the Part level, or at PhaseEx when bLoadAsPhaseEx is true. Unlike GetByLevel, it
    /// forwards assId, never narrows the drawing statuses (all four when DrawingStatus is on),
    /// never bypasses the part-state filter, leaves the profile-group filter off and adds no extra
    /// column.
    /// </summary>
    public static MefBuilderView_Table GetParts(int comId = -1, int dwgId = -1, int assId = -1, int prfId = -1, int matId = -1, int jobId = -1, bool bLoadAsPhaseEx = false)
    {
      MefBuilderView_Table result;
      SP_DataTable dataTable = null;
      string query = "";
      // Only the level differs between the two branches; every id is passed through unchanged, and
      // ids at or below zero add no filter.
      if (!bLoadAsPhaseEx)
        query = QuerySelectByLevel(MefBuilderLevel.Part, comId, dwgId, assId, prfId, matId, jobId);
      else
        query = QuerySelectByLevel(MefBuilderLevel.PhaseEx, comId, dwgId, assId, prfId, matId, jobId);

      // Same command setup as GetByLevel: 300 second timeout and the com parameter taken from the
      // current company.
      DbCommand cmd = ConnexionManager.PlmMain.GetCommandOnSavingConnection(query);
      cmd.CommandTimeout = 300;
      ConnexionManager.PlmMain.AddParameter(cmd, "com", DbType.Int32, CurrentCompany.ID);
      // Failures in building the query and the command, and in the load, reach the caller.
      bool b = false;
      bool is_loading = true;
      // As in GetByLevel, GestionGuid switches is_loading to false for the table loader.
      if (Param.GestionGuid)
      {
        b = false;
        is_loading = false;
      }

      // Replaces the shared adapter, so Save afterwards writes through this load even if a
      // GetByLevel table was loaded earlier.
      dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, b, is_loading);

      // Makes a column writable by a different name than GetByLevel uses. If the part result lacks
      // that column, the indexer returns null and this throws.
      dataTable.Columns[global::lm.iwe(1217828)].ReadOnly = false;

      result = new MefBuilderView_Table(dataTable);

      return result;
    }


    /// <summary>
    /// Returns the batch text and executes nothing. Part and PhaseEx go through partQuery, which
    /// hands its column and join text to delegates so the text can change between the plain pass
    /// and the subassembly pass. Every other level fills the fragment strings directly in the
    /// switch. Integer filters appear only when greater than zero, so -1 and 0 both mean no filter.
    /// </summary>
    public static string QuerySelectByLevel(MefBuilderLevel level, int comId = -1, int dwgId = -1, int assId = -1, int prfId = -1, int matId = -1, int jobId = -1, DrawingStatus[] statusFilter = null, bool bypassPartCheckingParam = false, int profileGroupId = -1)
    {
      // Each of these names is written into its creating script, into the joins and into the
      // closing part. Changing one here keeps all of those references in step.
      string toolCodesTmpTableName = "#tmpToolCodes";
      string fabdetTmpTableName = "#tmpFabdet";
      string fabdetInitTmpTableName = "#tmpFabdetInit";
      string str = string.Empty;
      string table = string.Empty;
      string join = string.Empty;
      // These three delegates stay null for every level except Part and PhaseEx. The loop calls
      // each one only when it is set; otherwise it uses the strings the switch filled.
      Func<bool, string> joinQuery = null;
      Func<bool, (string, string)> colListQuery = null;
      Func<bool, string> fabdetJoinQuery = null;
      string where = string.Empty;
      string orderBy = string.Empty;
      string sumCols = string.Empty;
      string fabdetJoin = string.Empty;
      string fabdetInitTmpTable = string.Empty;
      string fabdetTmpTable = string.Empty;
      string toolcodeTmpTable = string.Empty;
      // false puts sumCols in the earlier slot of each query block, before the where text. true
      // moves it to the slot after the where text. Only Part and PhaseEx keep it false, since
      // every other case sets it true.
      bool is_loading = false;

      // Prepares Part and PhaseEx: sets the three delegates, builds both fabdet scripts and the
      // ordering, and builds the tool-code script when DisplayToolingCod is on. It captures level
      // from the enclosing method, so every PhaseEx test inside it checks the caller's level.
      void partQuery()
      {
        // Returns the column list and the sum fragment for one pass. subassemblyMode matters here
        // only when bPreAssemblage is on, which is also the only case in which a second pass runs.
        colListQuery = (subassemblyMode) =>
        {
          string fabdetColsQuery = string.Empty;
          string fabdetSumColsQuery = string.Empty;

          // With GestionGuid on, one extra column fragment leads the list.
          if (Param.GestionGuid)
          {
            fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1294286) + Environment.NewLine;
          }

          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1294299) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1294232) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1328040) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1294260) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1327767) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1327734) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1327959) + Environment.NewLine;
          // With bPreAssemblage on, the pass picks one of two fragments here; with it off, neither
          // is added.
          if (Param.bPreAssemblage)
          {
            if (subassemblyMode)
            {
              fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1327699) + Environment.NewLine;
            }
            else
            {
              fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1327675) + Environment.NewLine;
            }
          }

          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1327631) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1329509) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1329546) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1328470) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1327639) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1328410) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1328495) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1328585) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1328433) + Environment.NewLine;
          // PhaseEx adds eight fragments here. The only other level that reaches this lambda is
          // Part, and it adds two different ones.
          if (level == MefBuilderLevel.PhaseEx)
          {
            fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1329557) + Environment.NewLine;
            fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1329578) + Environment.NewLine;
            fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1329594) + Environment.NewLine;
            fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1328603) + Environment.NewLine;
            fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1328497) + Environment.NewLine;
            fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1328451) + Environment.NewLine;
            fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1328523) + Environment.NewLine;
            fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1328558) + Environment.NewLine;
          }
          else
          {
            fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1329527) + Environment.NewLine;
            fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1329453) + Environment.NewLine;
          }

          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1329423) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1329304) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1329428) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1329327) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1329400) + Environment.NewLine;
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1330592) + Environment.NewLine;
          // The weight expression comes from PartWeight.DbField with false and sits between two
          // fragments. The same call is repeated in every weight fragment below.
          fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1329369) + NormeLin.Base.Tools.PartWeight.DbField(global::lm.iwe(1329372), false) + global::lm.iwe(1329361) + Environment.NewLine;
          // The tooling-code column is listed only under the same DisplayToolingCod condition that
          // adds the tool-code join and script.
          if (Param.DisplayToolingCod)
          {
            fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1330554) + Environment.NewLine;
          }

          // With GestionGuid, three more fragments follow, then a choice by bPreAssemblage and the
          // pass. With bPreAssemblage off, only the fragment used by the plain pass is added.
          if (Param.GestionGuid)
          {
            fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1332050) + Environment.NewLine;
            fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1331953) + Environment.NewLine;
            fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1331931) + Environment.NewLine;
            if (Param.bPreAssemblage)
            {
              if (subassemblyMode)
              {
                fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1331899) + Environment.NewLine;
                fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1331786) + Environment.NewLine;
              }
              else
              {
                fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1332703) + Environment.NewLine;
                fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1332647) + Environment.NewLine;
              }
            }
            else
            {
              fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1332647) + Environment.NewLine;
            }

            if (level == MefBuilderLevel.PhaseEx)
            {
              // Two weight expressions surround a middle fragment. The four combinations of
              // GestionGuid and PhaseEx each have their own middle fragment but share the opening
              // and closing ones.
              fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1332825) + NormeLin.Base.Tools.PartWeight.DbField(global::lm.iwe(1329372), false) + global::lm.iwe(1332776) + NormeLin.Base.Tools.PartWeight.DbField(global::lm.iwe(1329372), false) + global::lm.iwe(1334580) + Environment.NewLine;
            }
            else
            {
              fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1332825) + NormeLin.Base.Tools.PartWeight.DbField(global::lm.iwe(1329372), false) + global::lm.iwe(1334547) + NormeLin.Base.Tools.PartWeight.DbField(global::lm.iwe(1329372), false) + global::lm.iwe(1334580) + Environment.NewLine;
            }

            fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1334370) + Environment.NewLine;
            // The sum fragment is chosen by level, and the pair of choices differs between
            // GestionGuid on and off, four fragments in all. It becomes the second element of the
            // tuple.
            if (level == MefBuilderLevel.PhaseEx)
            {
              fabdetSumColsQuery += global::lm.iwe(1336829);
            }
            else
            {
              fabdetSumColsQuery += global::lm.iwe(1336638);
            }
          }
          else
          {
            if (level == MefBuilderLevel.PhaseEx)
            {
              fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1332825) + NormeLin.Base.Tools.PartWeight.DbField(global::lm.iwe(1329372), false) + global::lm.iwe(1336500) + NormeLin.Base.Tools.PartWeight.DbField(global::lm.iwe(1329372), false) + global::lm.iwe(1334580) + Environment.NewLine;
            }
            else
            {
              fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1332825) + NormeLin.Base.Tools.PartWeight.DbField(global::lm.iwe(1329372), false) + global::lm.iwe(1336328) + NormeLin.Base.Tools.PartWeight.DbField(global::lm.iwe(1329372), false) + global::lm.iwe(1334580) + Environment.NewLine;
            }

            fabdetColsQuery = fabdetColsQuery + global::lm.iwe(1336976) + Environment.NewLine;
            if (level == MefBuilderLevel.PhaseEx)
            {
              fabdetSumColsQuery += global::lm.iwe(1336848);
            }
            else
            {
              fabdetSumColsQuery += global::lm.iwe(1337607);
            }
          }

          // The caller unpacks this pair into str and sumCols for the current pass, replacing
          // whatever those held.
          return (fabdetColsQuery, fabdetSumColsQuery);
        };
        // The init script opens with a fragment chosen by bPreAssemblage. Unlike the column list,
        // the script does not depend on the pass, because it is built once.
        if (Param.bPreAssemblage)
        {
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1288853) + Environment.NewLine;
        }
        else
        {
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1289607) + Environment.NewLine;
        }

        // GestionGuid with bPreAssemblage adds three fragments, GestionGuid alone two, and without
        // GestionGuid two others. The fabdet script reuses those last two under the same
        // condition.
        if (Param.GestionGuid)
        {
          if (Param.bPreAssemblage)
          {
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1289530) + Environment.NewLine;
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1289471) + Environment.NewLine;
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1289322) + Environment.NewLine;
          }
          else
          {
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1290181) + Environment.NewLine;
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1290122) + Environment.NewLine;
          }
        }
        else
        {
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1290141) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1290081) + Environment.NewLine;
        }

        // PhaseEx adds one more fragment, chosen by bPreAssemblage. Part adds nothing here.
        if (level == MefBuilderLevel.PhaseEx)
        {
          if (Param.bPreAssemblage)
          {
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1290016) + Environment.NewLine;
          }
          else
          {
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1290006) + Environment.NewLine;
          }
        }

        // Names fabdetInitTmpTableName. The fabdet script built next reads from that name, so this
        // script has to come first in the batch.
        fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1289959) + fabdetInitTmpTableName + global::lm.iwe(1289974) + Environment.NewLine;
        fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1289928) + Environment.NewLine;
        // The literal 100 is written into the text as digits right after the fragment.
        fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1289950) + 100 + Environment.NewLine;
        if (Param.bPreAssemblage)
        {
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1289848) + Environment.NewLine;
        }

        fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1289754) + Environment.NewLine;
        fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1290700) + Environment.NewLine;
        fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1290625) + Environment.NewLine;
        fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1290673) + Environment.NewLine;
        fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1290736) + Environment.NewLine;
        // With DrawingStatus on, the literals 50, 40, 40, 50, 60 and 60 are interleaved with
        // fragments in that order. With it off, a single 100 follows one fragment.
        if (Param.DrawingStatus)
        {
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1290570) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1290510) + 50 + global::lm.iwe(1290479) + 40 + global::lm.iwe(1290376) + 40 + global::lm.iwe(1290479) + 50 + global::lm.iwe(1290479) + 60 + global::lm.iwe(1290387) + 60 + global::lm.iwe(1290363) + Environment.NewLine;
        }
        else
        {
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1290365) + 100 + Environment.NewLine;
        }/*else*/
        fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1290311) + Environment.NewLine;
        // The fabdet script opens with a fragment chosen by level, PhaseEx or not.
        if (level == MefBuilderLevel.PhaseEx)
        {
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1290323) + Environment.NewLine;
        }
        else
        {
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1291226) + Environment.NewLine;
        }

        // The same GestionGuid and bPreAssemblage fragments reappear after the fabdet table is
        // named, so the two places must be kept in step.
        if (Param.GestionGuid)
        {
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1291126) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1291078) + Environment.NewLine;
          if (Param.bPreAssemblage)
          {
            fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1291094) + Environment.NewLine;
          }
        }
        else
        {
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1290141) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1290081) + Environment.NewLine;
          if (Param.bPreAssemblage)
          {
            fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1291064) + Environment.NewLine;
          }
        }

        // Names fabdetTmpTableName, which fabdetJoinQuery later joins by that name.
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1289959) + fabdetTmpTableName + global::lm.iwe(1289974) + Environment.NewLine;
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1292232) + Environment.NewLine;
        // Reads from fabdetInitTmpTableName, which is why the batch places the init script before
        // this one.
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1291957) + fabdetInitTmpTableName + global::lm.iwe(1291860) + Environment.NewLine;
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1292154) + Environment.NewLine;
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1290736) + Environment.NewLine;
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1292088) + Environment.NewLine;
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1292674) + Environment.NewLine;
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1292044) + Environment.NewLine;
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1292721) + Environment.NewLine;
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1292030) + Environment.NewLine;
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1292231) + Environment.NewLine;
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1290984) + Environment.NewLine;
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1292163) + Environment.NewLine;
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1292110) + Environment.NewLine;
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1292181) + Environment.NewLine;
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1292774) + Environment.NewLine;
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1292740) + Environment.NewLine;
        fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1291785) + Environment.NewLine;
        if (Param.GestionGuid)
        {
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1291126) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1291078) + Environment.NewLine;
          if (Param.bPreAssemblage)
          {
            fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1291094) + Environment.NewLine;
          }
        }

        // PhaseEx closes the fabdet script with one extra fragment.
        if (level == MefBuilderLevel.PhaseEx)
        {
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1292641) + Environment.NewLine;
        }

        // Builds the join to the fabdet table for one pass. The subassembly choice matters only
        // when GestionGuid and bPreAssemblage are both on, and PhaseEx adds one final fragment in
        // either pass.
        fabdetJoinQuery = (joinSubassemblyMode) =>
        {
          string result = string.Empty;
          result = result + global::lm.iwe(1338336) + fabdetTmpTableName + global::lm.iwe(1338357);
          if (Param.GestionGuid)
          {
            result = result + global::lm.iwe(1338170) + Environment.NewLine;
            result = result + global::lm.iwe(1338214) + Environment.NewLine;
            if (Param.bPreAssemblage)
            {
              if (joinSubassemblyMode)
              {
                result = result + global::lm.iwe(1338110) + Environment.NewLine;
              }
              else
              {
                result = result + global::lm.iwe(1337995) + Environment.NewLine;
              }
            }
          }

          if (level == MefBuilderLevel.PhaseEx)
          {
            result = result + global::lm.iwe(1337955) + Environment.NewLine;
          }

          return result;
        };
        // The source fragment for Part and PhaseEx. It is set once and used by both passes.
        table = global::lm.iwe(1292671);
        // Builds the join list for one pass. The subassembly pass adds two fragments where the
        // plain pass adds one, and with GestionGuid it also adds two more at the end.
        joinQuery = (joinSubassemblyMode) =>
        {
          string joinStr = string.Empty;
          joinStr = joinStr + global::lm.iwe(1338831) + Environment.NewLine;
          joinStr = joinStr + global::lm.iwe(1337890) + Environment.NewLine;
          joinStr = joinStr + global::lm.iwe(1338800) + Environment.NewLine;
          joinStr = joinStr + global::lm.iwe(1337873) + Environment.NewLine;
          if (joinSubassemblyMode)
          {
            joinStr = joinStr + global::lm.iwe(1338722) + Environment.NewLine;
            joinStr = joinStr + global::lm.iwe(1338684) + Environment.NewLine;
          }
          else
          {
            joinStr = joinStr + global::lm.iwe(1338497) + Environment.NewLine;
          }

          if (level == MefBuilderLevel.PhaseEx)
          {
            joinStr = joinStr + global::lm.iwe(1338491) + Environment.NewLine;
            joinStr = joinStr + global::lm.iwe(1339344) + Environment.NewLine;
            joinStr = joinStr + global::lm.iwe(1339319) + Environment.NewLine;
          }

          joinStr = joinStr + global::lm.iwe(1339238) + Environment.NewLine;
          joinStr = joinStr + global::lm.iwe(1339177) + Environment.NewLine;
          joinStr = joinStr + global::lm.iwe(1339166) + Environment.NewLine;
          if (Param.GestionGuid)
          {
            joinStr = joinStr + global::lm.iwe(1339087) + Environment.NewLine;
            joinStr = joinStr + global::lm.iwe(1338957) + Environment.NewLine;
            joinStr = joinStr + global::lm.iwe(1338884) + Environment.NewLine;
            joinStr = joinStr + global::lm.iwe(1339834) + Environment.NewLine;
            if (joinSubassemblyMode)
            {
              joinStr = joinStr + global::lm.iwe(1339682) + Environment.NewLine;
              joinStr = joinStr + global::lm.iwe(1339553) + Environment.NewLine;
            }
          }

          // Joins toolCodesTmpTableName under the same DisplayToolingCod condition that builds its
          // script at the end of partQuery, so the join never names a table that was not created.
          if (Param.DisplayToolingCod)
          {
            joinStr = joinStr + global::lm.iwe(1340391) + toolCodesTmpTableName + global::lm.iwe(1340403) + Environment.NewLine;
          }

          return joinStr;
        };
        // joinQuery reassigns join on every pass of the loop, so this empty value never reaches
        // the output.
        join = string.Empty;
        // Ordering starts with one fragment, and PhaseEx appends a second.
        orderBy += global::lm.iwe(1292616);
        if (level == MefBuilderLevel.PhaseEx)
        {
          orderBy += global::lm.iwe(1292553);
        }

        if (Param.DisplayToolingCod)
        {
          // The tool-code script takes the same comId, dwgId and assId as the filters of the main
          // blocks, so both are narrowed alike.
          toolcodeTmpTable += MefBuilderView_Factory.QueryToolCodesTmpTable(comId, dwgId, assId, toolCodesTmpTableName);
        }/*if*/
      }

      // Each case other than Part and PhaseEx fills str, sumCols, table, join, fabdetJoin, where
      // and both fabdet scripts directly, and sets is_loading to true. Part and PhaseEx share
      // partQuery. Any level not listed falls to default.
      switch (level)
      {
        case MefBuilderLevel.Phase:
          str = str + global::lm.iwe(1218241) + Environment.NewLine;
          str = str + global::lm.iwe(1218234) + Environment.NewLine;
          str = str + global::lm.iwe(1218190) + Environment.NewLine;
          str = str + global::lm.iwe(1218195) + Environment.NewLine;
          str = str + global::lm.iwe(1218151) + Environment.NewLine;
          str = str + global::lm.iwe(1218124) + Environment.NewLine;
          str = str + global::lm.iwe(1218129) + Environment.NewLine;
          str = str + global::lm.iwe(1218087) + Environment.NewLine;
          str = str + global::lm.iwe(1218053) + Environment.NewLine;
          str = str + global::lm.iwe(1219043) + Environment.NewLine;
          str = str + global::lm.iwe(1219023) + Environment.NewLine;
          str = str + global::lm.iwe(1218901) + Environment.NewLine;
          str = str + global::lm.iwe(1218827) + Environment.NewLine;
          str = str + global::lm.iwe(1218797) + Environment.NewLine;
          str = str + global::lm.iwe(1218766) + Environment.NewLine;
          // GestionGuid adds two column fragments and selects a different ending for the weight
          // fragment and a different sum fragment.
          if (Param.GestionGuid)
          {
            str = str + global::lm.iwe(1218734) + Environment.NewLine;
            str = str + global::lm.iwe(1218696) + Environment.NewLine;
            str = str + global::lm.iwe(1218657) + NormeLin.Base.Tools.PartWeight.DbField(global::lm.iwe(1220785), false) + global::lm.iwe(1220743) + Environment.NewLine;
            sumCols += global::lm.iwe(1221768);
          }
          else
          {
            str = str + global::lm.iwe(1218657) + NormeLin.Base.Tools.PartWeight.DbField(global::lm.iwe(1220785), false) + global::lm.iwe(1222493) + Environment.NewLine;
            sumCols += global::lm.iwe(1222362);
          }/*else*/
          // PhasePart repeats this init script exactly. Assembly and the default case share a
          // different opening and differ from each other only in one DrawingStatus fragment.
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1222185) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1222145) + fabdetInitTmpTableName + global::lm.iwe(1223141) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1223143) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1223117) + 100 + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1223068) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1222996) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1222941) + Environment.NewLine;
          if (Param.DrawingStatus)
          {
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1222893) + Environment.NewLine;
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1222817) + 50 + global::lm.iwe(1222786) + 40 + global::lm.iwe(1222788) + 40 + global::lm.iwe(1222786) + 50 + global::lm.iwe(1222786) + 60 + global::lm.iwe(1222767) + 60 + global::lm.iwe(1222734) + Environment.NewLine;
          }
          else
          {
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1224263) + 100 + Environment.NewLine;
          }/*else*/
          // The fabdet script opens with the weight expression from PartWeight.DbField, then a
          // fragment chosen by GestionGuid.
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1225192) + NormeLin.Base.Tools.PartWeight.DbField(global::lm.iwe(1220785), false) + global::lm.iwe(1224923) + Environment.NewLine;
          if (Param.GestionGuid)
            fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1225567) + Environment.NewLine;
          else
            fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1226586) + Environment.NewLine;
          // Names fabdetTmpTableName; the next fragment reads from fabdetInitTmpTableName, which
          // has to exist already.
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1222145) + fabdetTmpTableName + global::lm.iwe(1223141) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1226552) + fabdetInitTmpTableName + global::lm.iwe(1226502) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1226358) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1227257) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1227450) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1227402) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1228689) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1228630) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1228536) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1228321) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1228307) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1261985) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1261899) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1261907) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1261800) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1261703) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1262475) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1262415) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1265654) + Environment.NewLine;
          // With GestionGuid, the fragment used at the head of this script is appended again at
          // its end.
          if (Param.GestionGuid)
            fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1225567) + Environment.NewLine;
          // Joins the fabdet table by name; a second fragment follows only with GestionGuid.
          fabdetJoin = fabdetJoin + global::lm.iwe(1227257) + fabdetTmpTableName + global::lm.iwe(1266031) + Environment.NewLine;
          if (Param.GestionGuid)
            fabdetJoin = fabdetJoin + global::lm.iwe(1265968) + Environment.NewLine;
          // is_loading is set here, so the is_loading test further down in this case appends its
          // two fragments, and the loop places sumCols after the where text.
          is_loading = true;
          // The source fragment for Phase. The loop writes it after a fixed fragment in the single
          // block.
          table = global::lm.iwe(1265868);
          join = join + global::lm.iwe(1268993) + Environment.NewLine;
          join = join + global::lm.iwe(1269320) + Environment.NewLine;
          join = join + global::lm.iwe(1269260) + Environment.NewLine;
          join = join + global::lm.iwe(1270259) + Environment.NewLine;
          join = join + global::lm.iwe(1271680) + Environment.NewLine;
          if (Param.GestionGuid)
          {
            join = join + global::lm.iwe(1271584) + Environment.NewLine;
            join = join + global::lm.iwe(1271478) + Environment.NewLine;
          }

          where = where + global::lm.iwe(1271348) + Environment.NewLine;
          where = where + global::lm.iwe(1272502) + Environment.NewLine;
          where = where + global::lm.iwe(1272475) + Environment.NewLine;
          where = where + global::lm.iwe(1272443) + Environment.NewLine;
          where = where + global::lm.iwe(1272384) + Environment.NewLine;
          where = where + global::lm.iwe(1272406) + Environment.NewLine;
          where = where + global::lm.iwe(1272380) + Environment.NewLine;
          where = where + global::lm.iwe(1272349) + Environment.NewLine;
          where = where + global::lm.iwe(1273335) + Environment.NewLine;
          where = where + global::lm.iwe(1273310) + Environment.NewLine;
          where = where + global::lm.iwe(1273203) + Environment.NewLine;
          where = where + global::lm.iwe(1273088) + Environment.NewLine;
          where = where + global::lm.iwe(1276655) + Environment.NewLine;
          where = where + global::lm.iwe(1276555) + Environment.NewLine;
          if (Param.GestionGuid)
          {
            where = where + global::lm.iwe(1276429) + Environment.NewLine;
            where = where + global::lm.iwe(1277378) + Environment.NewLine;
          }/*if*/
          if (is_loading)
          {
            where = where + global::lm.iwe(1277317) + Environment.NewLine;
            where = where + global::lm.iwe(1277284) + Environment.NewLine;
          }

          where = where + global::lm.iwe(1277914) + Environment.NewLine;
          // Appended to the ordering, which is empty at this point for every case except Part and
          // PhaseEx.
          orderBy = orderBy + global::lm.iwe(1245636);
          break;
        // Assembly has its own column list with no GestionGuid variants, a single sum fragment,
        // and eight where fragments against Phase's fourteen.
        case MefBuilderLevel.Assembly:
          str = str + global::lm.iwe(1218241) + Environment.NewLine;
          str = str + global::lm.iwe(1218234) + Environment.NewLine;
          str = str + global::lm.iwe(1218190) + Environment.NewLine;
          str = str + global::lm.iwe(1218195) + Environment.NewLine;
          str = str + global::lm.iwe(1218151) + Environment.NewLine;
          str = str + global::lm.iwe(1246664) + Environment.NewLine;
          str = str + global::lm.iwe(1218901) + Environment.NewLine;
          str = str + global::lm.iwe(1246653) + Environment.NewLine;
          str = str + global::lm.iwe(1246622) + Environment.NewLine;
          // Same weight-column pattern as the default case: the same opening and closing fragments
          // around PartWeight.DbField.
          str = str + global::lm.iwe(1246591) + NormeLin.Base.Tools.PartWeight.DbField(global::lm.iwe(1220785), false) + global::lm.iwe(1246433) + Environment.NewLine;
          sumCols += global::lm.iwe(1247177);
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1247102) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1247336) + fabdetInitTmpTableName + global::lm.iwe(1223141) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1247335) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1247315) + 100 + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1248226) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1248217) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1248114) + Environment.NewLine;
          if (Param.DrawingStatus)
          {
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1248076) + Environment.NewLine;
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1222817) + 50 + global::lm.iwe(1222786) + 40 + global::lm.iwe(1222788) + 40 + global::lm.iwe(1222786) + 50 + global::lm.iwe(1222786) + 60 + global::lm.iwe(1222767) + 60 + global::lm.iwe(1222734) + Environment.NewLine;
          }
          else
          {
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1224263) + 100 + Environment.NewLine;
          }/*else*/
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1248020) + NormeLin.Base.Tools.PartWeight.DbField(global::lm.iwe(1220785), false) + global::lm.iwe(1224923) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1247336) + fabdetTmpTableName + global::lm.iwe(1223141) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1252923) + fabdetInitTmpTableName + global::lm.iwe(1226502) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1247775) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1248718) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1247925) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1247896) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1249391) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1249366) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1252122) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1251986) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1248732) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1248662) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1248890) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1249727) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1249478) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1249466) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1247817) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1247315) + 100 + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1248572) + Environment.NewLine;
          // Unlike the fragments above it, this one has no trailing newline. The batch adds one
          // right after the fabdet script.
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1248469);
          // fabdetJoin has no newline here, and the loop appends it without one, so the next
          // fragment follows on the same line.
          fabdetJoin = fabdetJoin + global::lm.iwe(1248718) + fabdetTmpTableName + global::lm.iwe(1250232);
          is_loading = true;
          table = global::lm.iwe(1250173);
          join = join + global::lm.iwe(1252137) + Environment.NewLine;
          join = join + global::lm.iwe(1248283) + Environment.NewLine;
          join = join + global::lm.iwe(1248968) + Environment.NewLine;
          join = join + global::lm.iwe(1271680) + Environment.NewLine;
          where = where + global::lm.iwe(1271348) + Environment.NewLine;
          where = where + global::lm.iwe(1272502) + Environment.NewLine;
          where = where + global::lm.iwe(1272475) + Environment.NewLine;
          where = where + global::lm.iwe(1272443) + Environment.NewLine;
          where = where + global::lm.iwe(1272384) + Environment.NewLine;
          where = where + global::lm.iwe(1252977) + Environment.NewLine;
          where = where + global::lm.iwe(1273088) + Environment.NewLine;
          where = where + global::lm.iwe(1250249) + Environment.NewLine;
          if (is_loading)
          {
            where = where + global::lm.iwe(1277317) + Environment.NewLine;
            where = where + global::lm.iwe(1277284) + Environment.NewLine;
          }

          where = where + global::lm.iwe(1277914) + Environment.NewLine;
          orderBy = orderBy + global::lm.iwe(1252876);
          break;

        // PhasePart sets is_loading and its source fragment first. Its sumCols ends in a newline,
        // unlike the other levels, and its where has just two fragments and no is_loading pair.
        case MefBuilderLevel.PhasePart:
          is_loading = true;
          table = global::lm.iwe(1253861);
          str = str + global::lm.iwe(1218241) + Environment.NewLine;
          str = str + global::lm.iwe(1253875) + Environment.NewLine;
          str = str + global::lm.iwe(1218234) + Environment.NewLine;
          str = str + global::lm.iwe(1218190) + Environment.NewLine;
          str = str + global::lm.iwe(1253827) + Environment.NewLine;
          str = str + global::lm.iwe(1253843) + Environment.NewLine;
          str = str + global::lm.iwe(1253815) + Environment.NewLine;
          str = str + global::lm.iwe(1254360) + Environment.NewLine;
          str = str + global::lm.iwe(1254495) + Environment.NewLine;
          str = str + global::lm.iwe(1254457) + Environment.NewLine;
          str = str + global::lm.iwe(1254420) + Environment.NewLine;
          sumCols = sumCols + global::lm.iwe(1255342) + Environment.NewLine;
          // Seven join fragments make up the whole join list for this level, with no GestionGuid
          // or DrawingStatus variants.
          join = join + global::lm.iwe(1255245) + Environment.NewLine;
          join = join + global::lm.iwe(1255219) + Environment.NewLine;
          join = join + global::lm.iwe(1255151) + Environment.NewLine;
          join = join + global::lm.iwe(1255082) + Environment.NewLine;
          join = join + global::lm.iwe(1255000) + Environment.NewLine;
          join = join + global::lm.iwe(1255893) + Environment.NewLine;
          join = join + global::lm.iwe(1255751) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1222185) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1222145) + fabdetInitTmpTableName + global::lm.iwe(1223141) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1223143) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1223117) + 100 + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1223068) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1222996) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1222941) + Environment.NewLine;
          if (Param.DrawingStatus)
          {
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1222893) + Environment.NewLine;
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1222817) + 50 + global::lm.iwe(1222786) + 40 + global::lm.iwe(1222788) + 40 + global::lm.iwe(1222786) + 50 + global::lm.iwe(1222786) + 60 + global::lm.iwe(1222767) + 60 + global::lm.iwe(1222734) + Environment.NewLine;
          }
          else
          {
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1224263) + 100 + Environment.NewLine;
          }/*else*/
          // The fabdet script follows Phase's pattern, with its own opening fragment and several
          // middle fragments taken from Assembly.
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1255638) + NormeLin.Base.Tools.PartWeight.DbField(global::lm.iwe(1220785), false) + global::lm.iwe(1224923) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1222145) + fabdetTmpTableName + global::lm.iwe(1223141) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1226552) + fabdetInitTmpTableName + global::lm.iwe(1226502) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1258015) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1227257) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1258796) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1247896) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1249391) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1249366) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1252122) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1251986) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1248732) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1248662) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1248890) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1249727) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1249478) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1249466) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1247817) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1258859) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1262415) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1255481) + Environment.NewLine;
          // Joins the fabdet table by name with this level's own closing fragment.
          fabdetJoin = fabdetJoin + global::lm.iwe(1227257) + fabdetTmpTableName + global::lm.iwe(1257723) + Environment.NewLine;
          where = where + global::lm.iwe(1257606) + Environment.NewLine;
          where = where + global::lm.iwe(1258946) + Environment.NewLine;
          orderBy = orderBy + global::lm.iwe(1258918);
          break;

        // Both levels share partQuery, which reads level itself to tell them apart.
        case MefBuilderLevel.Part:
        case MefBuilderLevel.PhaseEx:
          partQuery();
          break;

        // Used for any level not named above. It reuses Assembly's sum fragment and most of its
        // fabdet script but has its own column list, source fragment, final where fragment and
        // ordering.
        default:
          str = str + global::lm.iwe(1258807) + Environment.NewLine;
          str = str + global::lm.iwe(1218234) + Environment.NewLine;
          str = str + global::lm.iwe(1218190) + Environment.NewLine;
          str = str + global::lm.iwe(1258726) + Environment.NewLine;
          str = str + global::lm.iwe(1218901) + Environment.NewLine;
          str = str + global::lm.iwe(1218797) + Environment.NewLine;
          str = str + global::lm.iwe(1258706) + Environment.NewLine;
          str = str + global::lm.iwe(1258656) + Environment.NewLine;
          str = str + global::lm.iwe(1258608) + Environment.NewLine;
          str = str + global::lm.iwe(1259509) + Environment.NewLine;
          str = str + global::lm.iwe(1259443) + Environment.NewLine;
          str = str + global::lm.iwe(1246591) + NormeLin.Base.Tools.PartWeight.DbField(global::lm.iwe(1220785), false) + global::lm.iwe(1246433) + Environment.NewLine;
          sumCols += global::lm.iwe(1247177);
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1247102) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1247336) + fabdetInitTmpTableName + global::lm.iwe(1223141) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1247335) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1247315) + 100 + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1248226) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1248217) + Environment.NewLine;
          fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1248114) + Environment.NewLine;
          if (Param.DrawingStatus)
          {
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1222893) + Environment.NewLine;
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1222817) + 50 + global::lm.iwe(1222786) + 40 + global::lm.iwe(1222788) + 40 + global::lm.iwe(1222786) + 50 + global::lm.iwe(1222786) + 60 + global::lm.iwe(1222767) + 60 + global::lm.iwe(1222734) + Environment.NewLine;
          }
          else
          {
            fabdetInitTmpTable = fabdetInitTmpTable + global::lm.iwe(1224263) + 100 + Environment.NewLine;
          }/*else*/
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1259113) + NormeLin.Base.Tools.PartWeight.DbField(global::lm.iwe(1220785), false) + global::lm.iwe(1224923) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1247336) + fabdetTmpTableName + global::lm.iwe(1223141) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1252923) + fabdetInitTmpTableName + global::lm.iwe(1226502) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1260001) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1248718) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1247925) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1247896) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1249391) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1249366) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1252122) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1251986) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1248732) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1248662) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1248890) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1249727) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1249478) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1249466) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1247817) + Environment.NewLine;
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1248572) + Environment.NewLine;
          // Like Assembly's fabdet script, it ends without a newline, and the batch supplies one.
          fabdetTmpTable = fabdetTmpTable + global::lm.iwe(1259773);
          fabdetJoin = fabdetJoin + global::lm.iwe(1248718) + fabdetTmpTableName + global::lm.iwe(1259684) + Environment.NewLine;
          is_loading = true;
          table = global::lm.iwe(1259543);
          join = join + global::lm.iwe(1259634) + Environment.NewLine;
          join = join + global::lm.iwe(1248283) + Environment.NewLine;
          join = join + global::lm.iwe(1248968) + Environment.NewLine;
          join = join + global::lm.iwe(1271680) + Environment.NewLine;
          where = where + global::lm.iwe(1271348) + Environment.NewLine;
          where = where + global::lm.iwe(1272502) + Environment.NewLine;
          where = where + global::lm.iwe(1272475) + Environment.NewLine;
          where = where + global::lm.iwe(1260512) + Environment.NewLine;
          where = where + global::lm.iwe(1273088) + Environment.NewLine;
          if (is_loading)
          {
            where = where + global::lm.iwe(1277317) + Environment.NewLine;
            where = where + global::lm.iwe(1277284) + Environment.NewLine;
          }

          where = where + global::lm.iwe(1307175) + Environment.NewLine;
          orderBy = orderBy + global::lm.iwe(1307160);
          break;
      }/*switch*/
      // where is empty only for Part and PhaseEx, so every other level gets this closing fragment
      // appended.
      if (!string.IsNullOrWhiteSpace(where))
      {
        where = where + global::lm.iwe(1308149) + Environment.NewLine;
      }

      // The batch begins with the init script, then the fabdet script, then the tool-code script.
      // The tool-code script is empty unless Part or PhaseEx runs with DisplayToolingCod.
      string qs = string.Empty;
      qs = qs + fabdetInitTmpTable + Environment.NewLine;
      qs = qs + fabdetTmpTable + Environment.NewLine;
      qs = qs + toolcodeTmpTable + Environment.NewLine;
      // One query block, or two for Part and PhaseEx when bPreAssemblage is on. For example, Part
      // with bPreAssemblage runs passes 0 and 1, and the second runs with joinSubassemblyMode
      // true.
      Int32 i = 1;
      if (level == MefBuilderLevel.Part || level == MefBuilderLevel.PhaseEx)
      {
        if (Param.bPreAssemblage)
        {
          i = 2;
        }

      }/*if*/
      for (Int32 index1 = 0; index1 < i; ++index1)
      {
        Boolean joinSubassemblyMode = index1 == 1;
        if (joinSubassemblyMode)
        {
          // A connecting fragment is written only before the second block, separating it from the
          // first.
          qs = qs + global::lm.iwe(1308996) + Environment.NewLine;
        }

        // The delegates are evaluated once per pass, so the second pass overwrites str, sumCols,
        // fabdetJoin and join with its subassembly variants.
        if (colListQuery != null)
        {
          var (cols, colsSum) = colListQuery.Invoke(joinSubassemblyMode);
          str = cols;
          sumCols = colsSum;
        }/*if*/
        if (fabdetJoinQuery != null)
        {
          fabdetJoin = fabdetJoinQuery.Invoke(joinSubassemblyMode);
        }
        if (joinQuery != null)
        {
          join = joinQuery.Invoke(joinSubassemblyMode);
        }
        // Each block is made of fixed fragments, the column list, sumCols, the source fragment,
        // the joins and the fabdet join, written in that order.
        qs = qs + global::lm.iwe(1309023) + Environment.NewLine;
        qs = qs + str + Environment.NewLine;
        qs = qs + sumCols + global::lm.iwe(1308962) + Environment.NewLine;
        qs = qs + global::lm.iwe(1308953) + Environment.NewLine;
        qs = qs + global::lm.iwe(1308898) + table + Environment.NewLine;
        qs = qs + join + Environment.NewLine;
        qs = qs + fabdetJoin;
        qs = qs + global::lm.iwe(1308920);
        // One closing fragment is chosen by pass, then a fixed one follows.
        if (joinSubassemblyMode)
        {
          qs = qs + global::lm.iwe(1308832) + Environment.NewLine;
        }
        else
        {
          qs = qs + global::lm.iwe(1309646) + Environment.NewLine;
        }
        qs = qs + global::lm.iwe(1309535) + Environment.NewLine;
        // With is_loading false (Part and PhaseEx), sumCols goes here between two fragments. With
        // it true, sumCols goes after the where text instead, so each block carries it exactly
        // once.
        if (!is_loading)
        {
          qs = qs + global::lm.iwe(1309439) + sumCols + global::lm.iwe(1309346) + Environment.NewLine;
        }
        qs = qs + global::lm.iwe(1309317) + Environment.NewLine;
        qs = qs + global::lm.iwe(1309308) + Environment.NewLine;
        qs = qs + global::lm.iwe(1310703) + Environment.NewLine;
        qs = qs + global::lm.iwe(1310640) + Environment.NewLine;
        // For example, comId 42 appends the fragment followed by 42, while comId -1 or 0 appends
        // nothing. Each block of the loop repeats the same filters.
        if (comId > 0)
        {
          qs = qs + global::lm.iwe(1310529) + comId.ToString() + Environment.NewLine;
        }

        if (dwgId > 0)
        {
          qs = qs + global::lm.iwe(1278357) + dwgId.ToString() + Environment.NewLine;
        }

        if (assId > 0)
        {
          qs = qs + global::lm.iwe(1278334) + assId.ToString() + Environment.NewLine;
        }

        // The profile-group filter comes before the profile filter, and both can apply together
        // when both ids are positive.
        if (profileGroupId > 0)
        {
          qs = qs + global::lm.iwe(1278880) + profileGroupId.ToString() + Environment.NewLine;
        }

        if (prfId > 0)
        {
          qs = qs + global::lm.iwe(1278903) + prfId.ToString() + Environment.NewLine;
        }

        if (matId > 0)
        {
          qs = qs + global::lm.iwe(1278843) + matId.ToString() + Environment.NewLine;
        }

        // Only PhaseEx and PhasePart get the fragment with 1 and 3 formatted into its
        // placeholders, and only they apply jobId; for other levels jobId is ignored.
        if (level == MefBuilderLevel.PhaseEx || level == MefBuilderLevel.PhasePart)
        {
          qs = qs + string.Format(global::lm.iwe(1278803), 1, 3) + Environment.NewLine;
          if (jobId > 0)
          {
            qs = qs + global::lm.iwe(1278749) + jobId.ToString() + Environment.NewLine;
          }
        }

        // The candidate statuses are CONCEPTION, QUOTATION, DRAWING and CHECKING, in that order. A
        // non-null statusFilter keeps only the candidates it contains, and statuses outside these
        // four are ignored.
        if (Param.DrawingStatus)
        {
          var dwgStatus = new List<DrawingStatus>();
          dwgStatus.Add(DrawingStatus.CONCEPTION);
          dwgStatus.Add(DrawingStatus.QUOTATION);
          dwgStatus.Add(DrawingStatus.DRAWING);
          dwgStatus.Add(DrawingStatus.CHECKING);
          HashSet<DrawingStatus> statusFilterSet = null;
          if (statusFilter != null)
          {
            // A HashSet gives constant-time lookups and absorbs duplicates, so a status listed
            // twice in statusFilter still appears once in the output.
            statusFilterSet = new HashSet<DrawingStatus>(statusFilter);
          }

          List<int> dwgStatusToUse = new List<Int32>();
          // Keeps the candidate order, not the filter order. For example, a filter of CHECKING
          // then CONCEPTION emits CONCEPTION first.
          foreach (var v in dwgStatus)
          {
            if (statusFilterSet != null) // condition to filter
            {
              if (statusFilterSet.Contains(v) == false)
              {
                continue;
              }

            }
            dwgStatusToUse.Add((Int32)v);
          }
          // For example, a filter of DRAWING, CHECKING and DRAWING again yields the integer values
          // of DRAWING and CHECKING joined by a comma. An empty array keeps nothing and joins to
          // an empty string.
          var statusFilterStr = string.Join(",", dwgStatusToUse.ToArray());
          qs = qs + global::lm.iwe(1278633) + statusFilterStr + global::lm.iwe(1222734) + Environment.NewLine;
        }

        // The part-state filter applies only when PartChecking is on, ExportUncheckedPart is off
        // and the caller did not bypass it. It allows the integer values of LOAD and VALIDATED.
        if (Param.PartChecking)
        {
          if (!Param.ExportUncheckedPart)
          {
            if (!bypassPartCheckingParam)
            {
              var partState = new List<Int32>() { (Int32)PartState.LOAD, (Int32)PartState.VALIDATED };
              qs = qs + string.Format(global::lm.iwe(1279199), string.Join(",", partState.ToArray())) + global::lm.iwe(1279037) + Environment.NewLine;
            }/*if*/
          }/*if*/
        }
        // The grouping fragment differs between the plain pass and the subassembly pass.
        if (!joinSubassemblyMode)
        {
          qs = qs + global::lm.iwe(1279904) + Environment.NewLine;
        }
        else
        {
          qs = qs + global::lm.iwe(1279820) + Environment.NewLine;
        }
        qs = qs + where + Environment.NewLine;
        // For every level except Part and PhaseEx, sumCols is written here, after the where text.
        if (is_loading)
        {
          qs = qs + global::lm.iwe(1279772) + sumCols + global::lm.iwe(1279739) + Environment.NewLine;
        }
      }/*for*/
      // The ordering is written once, after all blocks, so with two passes it applies to the
      // combined result.
      qs = qs + global::lm.iwe(1279696) + Environment.NewLine;
      qs = qs + orderBy + Environment.NewLine;
      // The three names are each preceded by the same separator fragment and followed by one final
      // fragment.
      qs = qs + global::lm.iwe(1280954) + fabdetTmpTableName + global::lm.iwe(1280954) + fabdetInitTmpTableName + global::lm.iwe(1280954) + toolCodesTmpTableName + global::lm.iwe(1280924);
      return qs;
    }

    /// <summary>
    /// Writes the table's changes through the adapter stored by the most recent GetByLevel or
    /// GetParts call, so the table should come from that same load. Before any load the field is
    /// still null.
    /// </summary>
    public static void Save(MefBuilderView_Table tblMefBuilderView)
    {
      ConnexionManager.PlmMain.SaveTable(dataAdapter, tblMefBuilderView);
    }

    /// <summary>
    /// Builds the tool-code script for the given table name.
    /// </summary>
    private static string QueryToolCodesTmpTable(Int32 comId, Int32 dwgId, Int32 assId, string toolCodesTmpTableName)
    {
      string result = global::lm.iwe(1286139) + Environment.NewLine;
      result = result + global::lm.iwe(1287157) + Environment.NewLine;
      // Each of comId, dwgId and assId adds its fragment, value and newline only when positive;
      // otherwise an empty string takes its place, and the connecting fragments between them stay
      // in every case.
      result = result + global::lm.iwe(1287022) + toolCodesTmpTableName + global::lm.iwe(1286990) + (comId > 0 ? global::lm.iwe(1287994) + comId.ToString() + Environment.NewLine : "") + global::lm.iwe(1287937) + (dwgId > 0 ? global::lm.iwe(1287897) + dwgId.ToString() + Environment.NewLine : "") + global::lm.iwe(1287937) + (assId > 0 ? global::lm.iwe(1287840) + assId.ToString() + Environment.NewLine : "") + global::lm.iwe(1287816);
      result = result + global::lm.iwe(1288973) + Environment.NewLine;
      result = result + global::lm.iwe(1288993) + Environment.NewLine;
      result = result + global::lm.iwe(1288615) + Environment.NewLine;
      return result;
    }

  }/*end of class definition*/
}
