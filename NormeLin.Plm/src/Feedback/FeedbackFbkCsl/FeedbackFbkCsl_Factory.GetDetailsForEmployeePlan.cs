  /*
   * Builds and runs SQL Server queries that total time spent on items, jobs, machines and
   * operators, drawing on work-done rows (As_Fke_WorkDone) and time-card logs.
   * GetQueryForEmployeePlanForGroup only assembles the employee query text. Two callers share it:
   * GetDetailsForEmployeePlan fills a table from the detailed form, and
   * GetReaderForEmployeePlanForGroup returns a reader on the summary form.
   * GetReaderForEmployeePlan and GetReaderForFabjobEntityWSPlan build their own SQL. Each method
   * that runs a query builds the text first, then gets a command from ConnexionManager.PlmMain and
   * binds parameters by the placeholder names used in that text.
   */
  using System;

using System.Collections.Generic;

using System.Data;

using System.Data.Common;

using System.Data.SqlClient;



using System.Linq;



using System.Windows.Forms;

using DevComponents.DotNetBar;

using ValvoNia.Base;

using ValvoNia.Base.Enums;

using NormeLin;

using Jalvavel.Logic.Objects;

using ZalneBex.Enums;



namespace NormeLin.Plm.Feedback.FeedbackFbkCsl

{
  public static partial class FeedbackFbkCsl_Factory

  {

    public static System.Data.DataTable GetDetailsForEmployeePlan(int cpyId, DateTime startDateTime, DateTime endDateTime

      , int empId, AnalysisEventGroupMode groupBy, HashSet<int> itemIds, string itemName = null)

    {

      string _sql;

      DbCommand _cmd;

      // _sp is passed by ref to the adapter call below, which is the only place it is assigned
      // before being returned.
      SP_DataTable _sp = null;

      //

      // Begin getting datas

      // 

      _sql = GetQueryForEmployeePlanForGroup(groupBy, itemIds, itemName, withDetails: true);

      _cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(_sql); 

      // CommandTimeout is in seconds, so the query may run up to five minutes before the command
      // fails; GetReaderForEmployeePlanForGroup uses the same value.
      _cmd.CommandTimeout = 300;

      ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddDateTimeParameter(_cmd, "@startDateTime", startDateTime);

      ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddDateTimeParameter(_cmd, "@endDateTime", endDateTime);

      ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(_cmd, "@empId", empId);

      ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(_cmd, "@cpyId", cpyId);

      

      // itemname and itemIds can be null depending on groupBy

      ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(_cmd, itemIds, "@itemsIds");

      ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddStringParameter(_cmd, "@itemName", itemName);

      //

      // fill the _sp datasource

      //

      dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(_cmd, ref _sp, false, false); 

      return _sp;

    }

    

    public static string GetQueryForEmployeePlanForGroup(AnalysisEventGroupMode groupBy

      , HashSet<int> itemIds = null, string itemName = null, bool withDetails = false){

      // Work station type bar 

       var _sqlEnumTypeBar =  ValvoNia.Base.WorkstationType.WorkstationType.GetEnumMachineTypeBar();   

      // These fragments start as null; concatenating a null string in C# adds nothing, so a
      // fragment that is never set simply drops out of the final SQL.
      string _sqlQueryFilterItems = null;

      string _sqlSelect1 = null;

      // The join fragment is inserted right after the ON clause of the Gbl_Item join, so its AND
      // terms narrow that join. The query fragment lands after the WHERE and narrows the row
      // filter instead.
      string _sqlJoinFilterItems = null;

      string _sqlSelect2 = null;

      //

      // Filter on items, by ids or by name

      //

      if ((itemIds != null && itemIds.Count > 0) || !string.IsNullOrWhiteSpace(itemName)){

        // In Itm mode an id list takes precedence over a name: with both given, only the IN
        // (#tIdsItems) condition is emitted. In Mef mode the filter always goes through #tIdsItems
        // on Ac.Mef_Id, and any other groupBy value adds no filter.
        if (groupBy == AnalysisEventGroupMode.Itm){

          if (itemIds != null && itemIds.Count > 0)

            _sqlJoinFilterItems = string.Concat(_sqlJoinFilterItems, "AND I.Itm_id in (SELECT Id FROM #tIdsItems)", Environment.NewLine);

          else if (!string.IsNullOrWhiteSpace(itemName))

            _sqlQueryFilterItems = string.Concat(_sqlQueryFilterItems, "AND I.SItmCode like @itemName", Environment.NewLine);

        }

        else if (groupBy == AnalysisEventGroupMode.Mef)

          _sqlJoinFilterItems = string.Concat(_sqlJoinFilterItems, "AND Ac.Mef_Id in (SELECT Id FROM #tIdsItems)", Environment.NewLine);

      }

      if (withDetails){

        // MIN and MAX over the inner rows give the span of task dates; without withDetails these
        // columns are absent and the row holds only the three sums.
        _sqlSelect1 += ", MIN(dStart) as dStart, MAX(dStop) as dStop";

        // This extra column keeps the first branch's column count equal to the pre-assembly
        // branch's count. That branch always selects As_Fab_id and is appended only when
        // withDetails is true.
        _sqlSelect2 += ", Ac.As_Fab_id";

        // Appended after any id-list term, which already ends with a newline, so both AND terms
        // stay separate inside the Gbl_Item join condition.
        _sqlJoinFilterItems += "AND Ac.As_Fab_id is not null";

      }

      // A1 keeps rows with Tsk_Id 20 or 25 from fabrications that have a row with Tskble_Id 170 or
      // 175. A2 is the row whose ordinal is one less within the same Fab_id. A1's ROW_NUMBER is
      // computed after its WHERE, so it counts only those filtered rows, while A2's counts all
      // rows of the fabrication. The employee test compares against the negated id, so empId 42
      // matches Fke_EmployeeHID -42. Lunch and lost time are set to 0 here, so fTmpsWorked equals
      // the summed Fke_TmpsConsumed.
      string _sql = @"

select  SUM(ISNULL(fTmpsWorked, 0) - ISNULL(fLunchTime, 0)- ISNULL(fLostTime, 0)) as fTmpsWorked

        , SUM(fBilledTime) as fBilledTime

        , SUM(bIsPlanned) as bIsPlanned" + _sqlSelect1 + @"

from ( 

  select    Ac.dStart

        , Ac.dStop

        , Ac.dTimeCardStart

        , Ac.dTimeCardStop" + (groupBy == AnalysisEventGroupMode.Itm ? "\r\n\t, I.Itm_id" : "\r\n\t, Ac.Mef_Id") + @"

        , Ac.fTmpsWorked

        , Ac.fLunchTime

        , Ac.fLostTime

        , Ac.fTmpsAffected as fBilledTime

        , CASE WHEN I.ItmTyp = 316 THEN 0 ELSE 1 END as bIsPlanned" + _sqlSelect2 + @"

  from

    (select A2.Fke_EmployeeHID, A2.Fab_id as As_Fab_id, C.Itm_id, Fke.Mef_Id

          , A2.Fke_StartDate as dStart, A2.Fke_StopDate as dStop

          , D.dEventDate as dTimeCardStart, D.dEventDateStop as dTimeCardStop

          , A2.Fke_TmpsConsumed as fTmpsWorked, 0 as fLunchTime, 0 as fLostTime

          , A2.Fke_TmpsAffected as fTmpsAffected

    from

      (select *, Row_Number() Over (Partition By Fab_id Order By Fab_id, Fke_ID) Ordre from As_Fke_WorkDone

      where Fab_id in (select Fab_id from As_Fke_WorkDone where Tskble_Id in (170,175))

      And Tsk_Id in (20,25)

      ) A1

    left join (select *, Row_Number() Over (Partition By Fab_id Order By Fab_id, Fke_ID) Ordre from As_Fke_WorkDone) A2 On A2.Fab_id = A1.Fab_id AND A2.Ordre = A1.Ordre - 1

    left Join (SELECT Gai_Id, Itm_Id, Gai_Link, 0 as Mef_Id FROM As_Ga_ItemToFb --pour les tâches de type fb

               UNION SELECT Gai_Id, Itm_Id, Gai_Link, Mef_Id FROM As_Gai_ItemToMef_Affaire) C on C.Gai_id = A1.Gai_Id --recupération des articles facturés

    LEFT JOIN As_Fke_MaterielUsed Mat on Mat.Fke_Id = A1.Fke_id AND Mat.Gai_Link = C.Gai_Link

    LEFT JOIN (select As_Id, Mef_Id from As_Fse_MEf_Affaire union all select 0, 0) Fke ON Isnull(Mat.Mef_id, 0) = Fke.Mef_Id

    INNER JOIN dt$devicetimelog as D WITH (NOLOCK) ON (A2.Fke_EmployeeHID = D.ElementHID AND D.DeviceType != 2431) --Exclut les feuilles de temps à 0

    where A2.Fke_EmployeeHID = (-1 * @empId)

    ) Ac

  inner Join Gbl_Item I On I.Itm_id = Ac.Itm_id

  " + _sqlJoinFilterItems + @"

  where dbo.GLBffcBetweenEvent2(@startDateTime, @endDateTime, Ac.dTimeCardStart, Ac.dTimeCardStop, " + _sqlEnumTypeBar + @") > 0

  and (Ac.dStart is null or dbo.GLBffcBetweenEvent2(@startDateTime, @endDateTime, Ac.dStart, Ac.dStop, " + _sqlEnumTypeBar + @") > 0)

  " + _sqlQueryFilterItems + @"

  --fin groupe" + Environment.NewLine;

      // Adds work rows of other employees on fabrications where this employee also has work rows.
      // It is joined with UNION ALL inside the derived table T, after the "--fin groupe" line, so
      // its rows are summed together with the first branch. Its date test compares dStart and
      // dStop directly with the range instead of calling GLBffcBetweenEvent2, and it keeps rows
      // with no dStart. bIsPlanned is fixed at 1.
      if (Param.bPreAssemblage && withDetails)

        _sql = string.Concat(_sql, @"

  union all

  -- Montre les taches des cycle secondaire lancer par les operateur

  select    Ac.dStart

        , Ac.dStop

        , Ac.dTimeCardStart

        , Ac.dTimeCardStop

        , Ac.Itm_id

        , Ac.fTmpsWorked

        , Ac.fLunchTime

        , Ac.fLostTime

        , Ac.fTmpsAffected as fBilledTime

        , 1 as bIsPlanned

        , Ac.As_Fab_id

  from

    (select Fke.Fab_id as As_Fab_id, M.Itm_id

          , Fke.Fke_StartDate as dStart, Fke.Fke_StopDate as dStop

          , D.dEventDate as dTimeCardStart, D.dEventDateStop as dTimeCardStop

          , Fke.Fke_TmpsConsumed as fTmpsWorked, 0 as fLunchTime, 0 as fLostTime

          , Fke.Fke_TmpsAffected as fTmpsAffected

    from As_Fke_WorkDone Fke

    inner join As_Fab_Mef_Affaire Fab on Fab.Fab_Id = Fke.Fab_Id

    inner join GBL_MEF M on M.Mef_Id = Fab.Mef_Id

    INNER JOIN dt$devicetimelog as D WITH (NOLOCK) ON (Fke.Fke_EmployeeHID = D.ElementHID AND D.DeviceType != 2431)

    where Fke.Fab_id in (select Fab_id from As_Fke_WorkDone where Fke_EmployeeHID = (-1 * @empId))

    and Fke.Fke_EmployeeHID <> (-1 * @empId)

    ) Ac

  where Ac.dStart is null or (Ac.dStop > @startDateTime and Ac.dStart < @endDateTime)", Environment.NewLine);

      // Closing the derived table last lets both branches feed T. The outer WHERE then drops rows
      // whose grouping column is null; that column is Itm_id or Mef_Id according to groupBy.
      _sql = string.Concat(_sql, @"

) T

where T.", (groupBy == AnalysisEventGroupMode.Itm) ? "Itm_id is not null" : "Mef_Id is not null", @"

");

      return _sql;

    }



    /// <summary>
    /// Returns a reader of worked and billed hours per row of GBL_DorrevikBleMech and item. The
    /// hours come from work-done rows whose time card belongs to a closed time-entry calculation.
    /// employeeId -1, the default, covers all employees; any other value restricts rows to
    /// Fke_EmployeeHID equal to its negation.
    /// </summary>
    public static DbDataReader GetReaderForEmployeePlan(DateTime startDateTime, DateTime endDateTime

      , int employeeId=-1){

      // Work station type bar 

      var _sqlEnumTypeBar = ValvoNia.Base.WorkstationType.WorkstationType.GetEnumMachineTypeBar();

      // Worked time is the time-card length in seconds minus the lunch and lost values returned by
      // GLBffcBetweenEvent2, divided by 3600, so 5400 seconds become 1.5. Machines are
      // left-joined, so a machine with no matching work still gives one row: a null Itm_id and 0
      // for both sums, because ISNULL turns the missing values into 0 before SUM.
      string _sql = "";



      // In Fi the time-card start is dtPointStart1 when it precedes the lunch-start punch's stop,
      // otherwise dtPointStart2. The stop is chosen the same way against the lunch-stop punch.
      // With no lunch punch row, the comparison with NULL is not true, so the CASE falls to the
      // second value. Only rows with positive Fke_TmpsAffected enter Fi.
      _sql+= "with Fi as (  --on cherche les feuilles de temps de poste effectué (timbrage)"+ Environment.NewLine

        + "select Fke.Fke_DorrevikBleMech_Id, Fke.Fab_Id, Fke.Fke_EmployeeHID, P.Itm_id"+ Environment.NewLine

        + ", Fke.Fke_StartDate as dStart, Fke.Fke_StopDate as dStop"+ Environment.NewLine

        + ", Fke.Fke_StopPtgErrDate as dLostTimeStart, Fke.Fke_PtgStop as dLostTimeStop"+ Environment.NewLine

        + ", Fke.Fke_TmpsAffected as fTmpsAffected"+ Environment.NewLine

        + ", CASE WHEN T.dtPointStart1 < DeLunchStart.dEventDateStop THEN T.dtPointStart1 ELSE T.dtPointStart2 END as dTimeCardStart"+ Environment.NewLine

        + ", CASE WHEN T.dtPointStop1 > DeLunchStop.dEventDate THEN T.dtPointStop1 ELSE T.dtPointStop2 END as dTimeCardStop"+ Environment.NewLine

        + ", DeLunchStart.dEventDateStop as dLunchStart, DeLunchStop.dEventDate as dLunchStop"+ Environment.NewLine

        + "from As_Fke_WorkDone as Fke"+ Environment.NewLine

        + "INNER JOIN dt$devicetimelog as DeTime WITH (NOLOCK) ON (DeTime.EntryCalcHID = Fke.EntryCalcHID AND DeTime.DeviceType != 2431 AND DeTime.DeviceType != 2432) --feuille de temps"+ Environment.NewLine

        + "INNER JOIN dt$timeentrycalculations as T WITH (NOLOCK) ON (T.EntryCalcHID = DeTime.EntryCalcHID AND T.bDqClosed = 1)"+ Environment.NewLine

        + "LEFT JOIN dt$devicetimelog as DeLunchStart WITH (NOLOCK) ON (DeLunchStart.EntryCalcHID = DeTime.EntryCalcHID AND DeLunchStart.DeviceType = 360) --premier pointage de lunch"+ Environment.NewLine

        + "LEFT JOIN dt$devicetimelog as DeLunchStop WITH (NOLOCK) ON (DeLunchStop.EntryCalcHID = DeTime.EntryCalcHID AND DeLunchStop.DeviceType = 362) --second pointage de lunch"+ Environment.NewLine

        + "LEFT JOIN As_Fke_Pointing P ON P.Fke_Id = Fke.Fke_ID"+ Environment.NewLine

        + "WHERE Fke.Fke_TmpsAffected > 0"+ Environment.NewLine

        + ")"+ Environment.NewLine

        + "select M.DorrevikBleMech_Id, M.DorrevikBleMech_Name, M.SMachShortLabel"+ Environment.NewLine

        + ",CAST(SUM(ISNULL(Ac.fTmpsWorked, 0) - ISNULL(Ac.fLunchTime, 0)- ISNULL(Ac.fLostTime, 0)) as float)/3600 as fTmpsWorked"+ Environment.NewLine

        + ",CAST(SUM(ISNULL(Ac.fTmpsAffected, 0))as float)/3600 as fTmpsAffected"+ Environment.NewLine

        + ",MIN(Ac.dStart) as dStart, MAX(Ac.dStop) as dStop"+ Environment.NewLine

        + ",Ac.Itm_id"+ Environment.NewLine

        + "from GBL_DorrevikBleMech M"+ Environment.NewLine

        + "left join ("+ Environment.NewLine

        + "select Fi.Fke_DorrevikBleMech_Id, Fi.Itm_id, Fi.dStart, Fi.dStop, Fi.fTmpsAffected"+ Environment.NewLine

        + ", DATEDIFF(second, Fi.dTimeCardStart, Fi.dTimeCardStop) as fTmpsWorked"+ Environment.NewLine

        + ", dbo.GLBffcBetweenEvent2(Fi.dTimeCardStart, Fi.dTimeCardStop, Fi.dLunchStart, Fi.dLunchStop, "+ _sqlEnumTypeBar +") as fLunchTime"+ Environment.NewLine

        + ""+ Environment.NewLine

        + ", dbo.GLBffcBetweenEvent2(Fi.dTimeCardStart, Fi.dTimeCardStop, Fi.dLostTimeStart, Fi.dLostTimeStop, "+ _sqlEnumTypeBar +") as fLostTime"+ Environment.NewLine

        + "from Fi where Fi.dTimeCardStart is not null"+ Environment.NewLine;



      //

      // if startDatetime or/and endDateTime are set to min or max, do not filter on dates.

      //

      if (startDateTime != DateTime.MinValue && endDateTime != DateTime.MaxValue){

        // These AND terms extend the "where Fi.dTimeCardStart is not null" clause just emitted, so
        // they must be appended before the ") Ac ON" line closes the subquery. Passing
        // DateTime.MinValue as start or DateTime.MaxValue as end drops both bounds, not just one.
        // A null dStart or dStop passes its side of the test.
        _sql+= "and Fi.dTimeCardStop > @startDateTime"+ Environment.NewLine

          + "and Fi.dTimeCardStart < @endDateTime"+ Environment.NewLine

          + "and (Fi.dStop is null or Fi.dStop > @startDateTime)"+ Environment.NewLine

          + ""+ Environment.NewLine

          + "and (Fi.dStart is null or Fi.dStart < @endDateTime)"+ Environment.NewLine

          + "--fin groupe"+ Environment.NewLine;

      }

      if(employeeId!=-1){

        // Follows the same placement rule as the date terms; with the -1 default neither this term
        // nor the @empId parameter is added.
        _sql+= "and Fi.Fke_EmployeeHID = (-1 * @empId)"+ Environment.NewLine;

      }

      _sql+= ") Ac ON Ac.Fke_DorrevikBleMech_Id = M.DorrevikBleMech_Id"+ Environment.NewLine;

      // Machines linked to any outsourced resource in As_Sv_RscItemToDorrevikBleMach are excluded
      // even when they have work. Rows are grouped per machine and item and sorted by short label.
      _sql+= "where not exists(select 1 from As_Sv_RscItemToDorrevikBleMach V where V.Rsc_IsOutSourced = 1 and V.DorrevikBleMech_Id = M.DorrevikBleMech_Id) group by M.DorrevikBleMech_Id, M.DorrevikBleMech_Name, M.SMachShortLabel, Ac.Itm_id order by M.SMachShortLabel"+ Environment.NewLine;



      var _cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(_sql);



      // Parameters are bound under the same conditions that emitted their placeholders, keeping
      // the text and parameter list in step. Changing one condition without the other leaves a
      // placeholder with no parameter, or a parameter with no placeholder.
      if (startDateTime != DateTime.MinValue && endDateTime != DateTime.MaxValue){

        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(_cmd, "@startDateTime", DbType.DateTime, startDateTime);

        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(_cmd, "@endDateTime", DbType.DateTime, endDateTime);

      }

      if(employeeId!=-1){

        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(_cmd, "@empId", DbType.Int32, employeeId);

      }

      return ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetReader(_cmd);

    }





    /// Lecture des temps passés par les opérateurs sur les chantiers

    /// 

    ///     

    /// groupBy = 0 donne les temps des chantiers par article

    /// groupBy = 1 donne les temps des chantiers par affaire

    /// 

    public static DbDataReader GetReaderForEmployeePlanForGroup(int cpyId, DateTime startDateTime, DateTime endDateTime, int empId

      , AnalysisEventGroupMode groupBy, HashSet<int> itemIds = null){

      // Uses the summary form of the query: no itemName and withDetails false. That form has no
      // start/stop columns, no pre-assembly branch and no @itemName placeholder, so that parameter
      // is not bound here.
      DbCommand _cmd;

      var _sql = GetQueryForEmployeePlanForGroup(groupBy, itemIds);

      _cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(_sql);

      _cmd.CommandTimeout = 300;

      ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddDateTimeParameter(_cmd, "@startDateTime", startDateTime);

      ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddDateTimeParameter(_cmd, "@endDateTime", endDateTime);

      ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(_cmd, "@empId", empId); 

      ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(_cmd, "@cpyId", cpyId);

      // itemIds can be null depending on groupBy

      ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(_cmd, itemIds, "@itemsIds");

      // The reader yields the single aggregate row produced by the outer SELECT.
      return ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetReader(_cmd);

    }





  /// 

  /// Donne la liste des articles (chantiers)/machines/operators

  /// + heures réalisés (timbrage) par chantiers

  /// triés par fabrications

  ///

  public static DbDataReader GetReaderForFabjobEntityWSPlan(DateTime startDateTime, DateTime endDateTime

      , int mefId){

    // Builds a reader of time rows for one job, found by Mef.nMfjRef cast to int equal to mefId,
    // and sorted by fabrication, entity type and start. Each row carries an entity type, an entity
    // id, the fabrication, the task start and stop, and a duration in hours.
    DbCommand _cmd;



    // Each entry maps an entity type to the table cross-joined as E and to the column of E
    // compared with Gbl_EntityLink.nEntityId. The enum's integer value is matched against
    // L.nEntityType. Adding an entry adds one more UNION ALL branch.
    var _dicEntityType = new Dictionary<ProductionEntityType, Tuple<string, string>>();

    _dicEntityType.Add(ProductionEntityType.Machine, new Tuple<string, string>("GBL_DorrevikBleMech", "DorrevikBleMech_Id"));

    _dicEntityType.Add(ProductionEntityType.Operator, new Tuple<string, string>("GBL_Employee", "Fke_EmployeeHID"));



    // The second item branch already ends its text with "union all", so this flag only stops the
    // loop from emitting another UNION ALL before its first select.
    var _bIsFirstSelect = true;



    var _sql = string.Empty;



    #region Create SQL

    // UNION ALL takes column names from its first select, so R's names come from the first
    // branch's aliases. Later branches therefore need only the same column order and count.
    _sql += "select R.nEntityType, R.nEntityId, R.Fab_Id, R.dStart, R.dStop, R.fDuration from (" + Environment.NewLine;

    _sql += "select" + Environment.NewLine;

    _sql += "0 as nEntityType, Mef.Itm_Id as nEntityId, Fke.Fab_Id" + Environment.NewLine;

    _sql += ", Fke.Fke_StartDate as dStart, Fke.Fke_StopDate as dStop" + Environment.NewLine;

    // Durations are stored in seconds and divided by 3600, so 7200 becomes 2.0 hours; entity type
    // 0 marks rows keyed by Mef.Itm_Id.
    _sql += ", CAST(Fke.Fke_TmpsAffected as float)/3600 as fDuration" + Environment.NewLine;

    _sql += "from As_Fke_WorkDone as Fke inner join As_Fab_Mef_Affaire as Fab on (Fab.Fab_Id = Fke.Fab_Id)" + Environment.NewLine;

    // mefId is an int, so formatting it into the text yields only digits.
    _sql += string.Format("inner join As_Mef_Affaire as Mef on (Mef.Mef_Id = Fab.Mef_Id and cast(Mef.nMfjRef as int) = {0})", mefId) + Environment.NewLine;

    _sql += "where Fke.Fke_TmpsAffected > 0" + Environment.NewLine;

    _sql += "union all" + Environment.NewLine;

    _sql += "--taches en cours" + Environment.NewLine;

    _sql += "select" + Environment.NewLine;

    _sql += "0, Mef.Itm_Id, Fke.Fab_Id" + Environment.NewLine;

    _sql += ", Fke.Fke_StartDate as dStart, Fke.Fke_StopDate as dStop" + Environment.NewLine;

    // A task with no stop date is still open, so its duration runs from its start to the server's
    // current time: a task started 90 minutes ago gives 1.5. Neither item branch is limited by the
    // date range.
    _sql += ", CAST(DATEDIFF(second, Fke.Fke_StartDate, getdate()) as float)/3600" + Environment.NewLine;

    _sql += "--temps en cours de réalisation" + Environment.NewLine;

    _sql += "from As_Fke_WorkDone as Fke inner join As_Fab_Mef_Affaire as Fab on (Fab.Fab_Id = Fke.Fab_Id)" + Environment.NewLine;

    _sql += string.Format("inner join As_Mef_Affaire as Mef on (Mef.Mef_Id = Fab.Mef_Id and cast(Mef.nMfjRef as int) = {0}) where Fke.Fke_StopDate is null union all", mefId) + Environment.NewLine;



    foreach (var _entityType in _dicEntityType){

      if (!_bIsFirstSelect)

        _sql += "UNION ALL" + Environment.NewLine;

      _bIsFirstSelect = false;



      _sql += "select" + Environment.NewLine;

      _sql += "L.nEntityType, L.nEntityId" + Environment.NewLine;

      _sql += ", Fke.Fab_Id" + Environment.NewLine;

      _sql += ", Fke.Fke_StartDate, Fke.Fke_StopDate" + Environment.NewLine;

      _sql += ", CAST(Fke.Fke_TmpsAffected as float)/3600" + Environment.NewLine;

      _sql += "from As_Fke_WorkDone as Fke cross join" + Environment.NewLine;

      _sql += " " + _entityType.Value.Item1 + " as E" + Environment.NewLine;

      _sql += "inner join Gbl_EntityLink as L" + Environment.NewLine;

      _sql += "on (L.Fke_ID = Fke.Fke_ID)" + Environment.NewLine;

      _sql += "inner join As_Fab_Mef_Affaire as Fab" + Environment.NewLine;

      _sql += "on (Fab.Fab_Id = Fke.Fab_Id)" + Environment.NewLine;

      _sql += "inner join As_Mef_Affaire as Mef" + Environment.NewLine;

      _sql += "on (Mef.Mef_Id = Fab.Mef_Id)" + Environment.NewLine;

      _sql += "inner join dt$timeentrycalculations as T" + Environment.NewLine;

      // Entity branches keep only rows from closed time-entry calculations, which neither item
      // branch requires.
      _sql += "on (T.EntryCalcHID = Fke.EntryCalcHID and T.bDqClosed = 1)" + Environment.NewLine;

      _sql += "where L.nEntityId = E." + Environment.NewLine;

      _sql += " " + _entityType.Value.Item2 + " --identifiant de l'entité" + Environment.NewLine;

      _sql += "and Fke.Fke_TmpsAffected > 0" + Environment.NewLine;

      _sql += string.Format("and cast(Mef.nMfjRef as int) = {0}", mefId) + Environment.NewLine;

      _sql += "" + Environment.NewLine;

      _sql += string.Format("and L.nEntityType = {0}", (int)_entityType.Key) + Environment.NewLine;

      //

      // If start or stop date is set to min or max, do not filter on dates

      //

      if (startDateTime != DateTime.MinValue && endDateTime != DateTime.MaxValue){

        // Only entity branches get these date terms. Each side passes when its date is null, and
        // either sentinel bound drops both terms, as in GetReaderForEmployeePlan.
        _sql += "" + Environment.NewLine;

        _sql += "and (Fke.Fke_StopDate is null" + Environment.NewLine;

        _sql += "or Fke.Fke_StopDate > @startDateTime)" + Environment.NewLine;

        _sql += "and (Fke.Fke_StartDate is null" + Environment.NewLine;

        _sql += "or Fke.Fke_StartDate < @endDateTime)" + Environment.NewLine;

        _sql += "--fin des dates" + Environment.NewLine;

      }

    }

    _sql += ") R" + Environment.NewLine;

    _sql += "order by R.Fab_Id, R.nEntityType, R.dStart" + Environment.NewLine;



    _cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(_sql);



    // Uses the same condition as the terms emitted in the loop, so the parameters exist exactly
    // when some branch references them.
    if (startDateTime != DateTime.MinValue && endDateTime != DateTime.MaxValue){

      ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(_cmd, "@startDateTime", DbType.DateTime, startDateTime);

      ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(_cmd, "@endDateTime", DbType.DateTime, endDateTime);

    }

    #endregion

    return ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetReader(_cmd);

  }

    }

}
