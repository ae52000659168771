/*
 * Works out the valid routes (the rows of wayValidTable) for a production entity made of bars. It
 * first gathers the distinct parts of the matching nest bars as piece, group and quantity, and
 * finds the stations that can cut all of them. It then takes the routes of the first group from
 * the cut station onward and merges each part's operations into way, level, station and tool rows.
 * BuildWayValidTable or LoadFirstWay fill the table, LoadWayWs adds routes for one station on
 * demand, and BuildWayErrorFull reads the result to set error messages and full ways. When
 * everything is cut to length and there is a single distinct part, the table of that part's own
 * entity is used instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Grp_Ws_Way;

namespace NormeLin.Plm.Production;

/// <summary>  
/// Classe commune pour les productionEntity composées de barres.  
/// </summary>  
public abstract class ProductionEntityBarBundle : ProductionEntity
{
  /// <summary>
  /// Cache of the distinct parts. It stays null until the bradavanDistinctpart property first calls
  /// LoadlstDistinctPart, and nothing in this class resets it.
  /// </summary>
  private List<DistinctPart> _bradavanDistinctpart;
  /// <summary>
  /// Cache of the distinct group ids taken from the distinct parts. Element 0 is the reference
  /// group whose routes SetWsWay and LoadFirstWay walk.
  /// </summary>
  private List<int> _bradavanGrpDistinctPart;

  /// <summary>
  /// Receives the distinct stations of one way from BuildWayErrorFull. A true result adds that way
  /// to wayFull.
  /// </summary>
  public abstract bool TestFullChildren(List<int> bradavanWs);

  /// <summary>
  /// Filter that decides which nest bars belong to this entity. The distinct-part load and the
  /// NED_ID search both apply it to every joined bar and item pair.
  /// </summary>
  protected abstract bool GetConditionDistinctPart(NestBar.NestBar_Row nestBarRow);

  /// <summary>  
  /// déterminer le message d'erreur qui sera afficher pour le poste de coupe.  
  /// </summary>  
  public abstract string GetErrorMessageWsCut(int wsId);

  /// <summary>  
  /// Permet de savoir si tous les éléments composants cet élément supérieur sont tous coupé à la bonne longeur.  
  /// </summary>  
  public abstract bool AllCutLength();

  /// <summary>
  /// Lazy accessor. The list is built once on first read and then returned as is, so later changes
  /// to the nest tables are not picked up.
  /// </summary>
  private List<DistinctPart> bradavanDistinctpart
  {
    get
    {
      if (_bradavanDistinctpart == null) { LoadlstDistinctPart(); }

      return _bradavanDistinctpart;
    }
  }

  /// <summary>
  /// Lazy accessor built once from bradavanDistinctpart. It holds one entry per group id, because
  /// Distinct on the anonymous type compares GrpId by value.
  /// </summary>
  private List<int> bradavanGrpDistinctPart
  {
    get
    {
      if (_bradavanGrpDistinctPart == null)
      {
        // If two distinct parts share group 7, only one 7 is kept.
        var listDistinctGrp = bradavanDistinctpart.Select(distinctgrp => new { GrpId = distinctgrp.GrpId }).Distinct();
        _bradavanGrpDistinctPart = new();

        foreach (var it in listDistinctGrp)
        {
          _bradavanGrpDistinctPart.Add(it.GrpId);
        }
      }

      return _bradavanGrpDistinctPart;
    }
  }

  /// <summary>
  /// Station ids, as the raw strings passed to LoadWayWs, that have already been processed. Each
  /// string is loaded once, so "3;5" and "3,5" count as different keys.
  /// </summary>
  private List<string> ListWsWayRun = new List<string>();

  public ProductionEntityBarBundle(Production_Entity_Row productionEntityRow, ProcessProductionData processProductionData) : base(productionEntityRow, processProductionData)
  {
  }

  public ProductionEntityBarBundle(Production_Entity_Row productionEntityRow, Row row, ProcessProductionData processProductionData) : base(productionEntityRow, row, processProductionData)
  {
  }

  /// <summary>  
  /// Permet de calculer tous les postes et chemins pour ce bundle.  
  /// </summary>  
  protected override void BuildWayValidTable()
  {
    // The base work runs first. The table is then replaced by a new one built from the empty
    // template, so every route below is built from scratch.
    base.BuildWayValidTable();
    wayValidTable = new WayValid_Table(processProductionData.WayValidTableEmpty);

    #region Déterminer NedId au besoin

    //Déterminer si le nedId est toujours la même, si oui on l'associe au wayValidTable.  
    List<int> bradavanWsCutPossible = GetlstWsCutPossible(bradavanDistinctpart);
    // This flag has two uses: it makes the first station of each route count as the cut start, and
    // it allows the part's own table to be reused.
    bool allCutLength = AllCutLength();
    int nedIdUnique = -1;

    if (allCutLength)
    {
      // Joins bars to their items on BAR_ID, keeps the bars of this entity and collects the
      // distinct NED_ID values they cut.
      var nedId = processProductionData.NestbarTable.Join(processProductionData.NestItemTable
        , nestbar => nestbar.BAR_ID
        , nestitem => nestitem.BAR_ID
        , (nestbar, nestitem) => new { nestbar = nestbar, nestitem = nestitem }).Where(a => GetConditionDistinctPart(a.nestbar)).Select(a => new { NedId = a.nestitem.NED_ID }).Distinct();

      // For example, two bars that both hold nest detail 12 give one distinct id, so nedIdUnique
      // becomes 12. With a single distinct part, the first id is taken even when several exist.
      if (nedId.Count() == 1 || bradavanDistinctpart.Count == 1) { nedIdUnique = nedId.First().NedId.ToInt32(0); }
    }

    #endregion

    // Merged routes are needed when some part is not cut to length or when the bars hold more than
    // one distinct part.
    if (allCutLength == false || bradavanDistinctpart.Count > 1)
    {
      // Gives the same group ids as bradavanGrpDistinctPart, in a local list passed to
      // SetWsWayUni.
      var bradavanGrps = bradavanDistinctpart.Select(distinctgrp => new { GrpId = distinctgrp.GrpId }).Distinct();
      List<int> bradavanUniqueGrp = new List<int>();
      foreach (var t in bradavanGrps) { bradavanUniqueGrp.Add(t.GrpId); }

      // preWay holds the group way of the run being collected. A run closes whenever the way value
      // changes from the previous row.
      int preWay = -1;
      bool cutFound = false;
      // Stations are inserted at the front, so the list is reversed. For the route A, B, C with a
      // cut at B, it ends as [C, B].
      List<int> bradavanWs = new List<int>();//list des ws du chemin à partir du poste de coupe  
      List<List<int>> bradavanWays = new List<List<int>>();//liste des chemins déjà ajoutés  

      #region Build Chemin
      //boucler sur les chemins du premier grp distinct et garder les ws à partir du poste de coupe.  
      var rows = processProductionData.GrpWsWayTable.SelectDataRows($"{Grp_Ws_Way_Row.GRP_ID_S} = {bradavanUniqueGrp[0]}", $"{Grp_Ws_Way_Row.GWW_LEVEL_S}, {Grp_Ws_Way_Row.GWW_WAY_S}");
      // Rows are sorted by level and then by way, and the filter keeps only the first distinct
      // group.
      if (rows != null)
      {
        foreach (var t in rows)
        {
          // A change of way closes the run collected so far. The run is dropped if an identical
          // station list was already added.
          if (t[Grp_Ws_Way_Row.GWW_WAY_S].ToInt32(0) != preWay)
          {
            // CompareListInt compares the new run with each route already accepted. The first
            // match empties the run so it is not added again.
            for (var wayExemple = 0; wayExemple < bradavanWays.Count; wayExemple++)
            {
              if (CompareFunctions.CompareListInt(bradavanWays[wayExemple], bradavanWs))
              {
                bradavanWs.Clear();
                break;
              }
            }

            // An empty run, which is a way that never reached a cut station, adds nothing.
            if (bradavanWs.Count > 0)
            {
              // A copy is stored because bradavanWs is cleared and reused for the next run.
              bradavanWays.Add(new List<int>(bradavanWs));
              // The written way number is the running count of accepted routes, starting at 1.
              // preWay is passed as the first group's own way so its part rows can be found.
              SetWsWayUni(bradavanWs, bradavanUniqueGrp, bradavanWays.Count, preWay, bradavanDistinctpart);
            }

            // Cut detection starts again for each way, so stations before that way's cut station
            // are left out.
            cutFound = false;
            preWay = t[Grp_Ws_Way_Row.GWW_WAY_S].ToInt32(0);
            bradavanWs.Clear();
          }

          if (!cutFound)
          {
            // Once a station that can cut every part is seen, it and every later station of the
            // same way are kept. With allCutLength the very first station already counts.
            cutFound = allCutLength || bradavanWsCutPossible.IndexOf(t[Grp_Ws_Way_Row.WS_ID_S].ToInt32(0)) >= 0;
          }

          if (cutFound)
          {
            bradavanWs.Insert(0, t[Grp_Ws_Way_Row.WS_ID_S].ToInt32(0));
          }
        }
      }
      #endregion

      //Comparer le dernier chemin car il ne sera pas checker  
      for (var wayExemple = 0; wayExemple < bradavanWays.Count; wayExemple++)
      {
        // The last run is compared here because no way change follows it inside the loop.
        if (CompareFunctions.CompareListInt(bradavanWays[wayExemple], bradavanWs))
        {
          bradavanWs.Clear();
          break;
        }
      }

      // A duplicate or empty final run adds nothing.
      if (bradavanWs.Count > 0)
      {
        // The number is Count + 1 because this final run was never added to bradavanWays.
        SetWsWayUni(bradavanWs, bradavanUniqueGrp, bradavanWays.Count + 1, preWay, bradavanDistinctpart);
      }
    }
    else
    {
      // Single-part, cut-to-length case: the table of the Part entity for nedIdUnique is used. If
      // that entity is not found, the empty table created above stays in place.
      var productionEntityRow = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, nedIdUnique, null, false);
      if (productionEntityRow != null && productionEntityRow.ProductionEntity != null)
      {
        wayValidTable = productionEntityRow.ProductionEntity.WayValidTable;
      }
    }
  }

  /// <summary>
  /// Collects the distinct tool ids listed in DtToolOnlySubContract for every distinct group. When
  /// that table is null, the existing list is left untouched.
  /// </summary>
  protected override void GetListSubContractToolOnly()
  {
    if (processProductionData.DtToolOnlySubContract != null)
    {
      bradavanSubContractToolOnly = new List<int>();
      // Each group id is visited once, even when several distinct parts share it.
      foreach (var distinctgrp in bradavanDistinctpart.Select(distinctgrp => new { GrpId = distinctgrp.GrpId }).Distinct())
      {
        // DataTable.Select with a filter expression returns the matching rows, possibly none.
        var dr = processProductionData.DtToolOnlySubContract.Select($"{Grp_Ws_Way_Row.GRP_ID_S}={distinctgrp.GrpId}");

        foreach (var t in dr)
        {
          // A tool is added only once, even when several groups list it.
          if (bradavanSubContractToolOnly.IndexOf(t[Grp_Ws_Way_Row.TOL_ID_S].ToInt32(0)) < 0)
          {
            bradavanSubContractToolOnly.Add(t[Grp_Ws_Way_Row.TOL_ID_S].ToInt32(0));
          }
        }
      }
    }
  }

  /// <summary>
  /// Adds routes that pass through wsId, which may be one station or a list. With oneWay, nothing
  /// is loaded when the current table already has a way through every listed station.
  /// </summary>
  protected override void LoadWayWs(string wsId, bool oneWay = false)
  {
    //Afficher les postes ou le drag & drop est possible  
    if (WayValidTable != null)
    {
      // Stays true, so loading goes ahead, unless an existing way already covers the request.
      // Without oneWay it always stays true.
      bool pasDansLeLot = true;

      if (oneWay)
      {
        // The list may be separated by ';' or ','.
        if (wsId.IndexOfAny(new char[] { ';', ',' }) > 0)
        {
          // The split is made only when the separator is not the first character. A string that
          // starts with a separator goes to the single-station branch instead.
          var lstwsid = wsId.Split(new char[] { ';', ',' });
          bool trouveCoupe = false;
          int grp = -1;

          // Candidate ways are those that hold the first listed station, in way order.
          DataRow[] dr = wayValidTable.SelectDataRows($"{Grp_Ws_Way_Row.WS_ID_S}={lstwsid[0]}", Grp_Ws_Way_Row.GWW_WAY_S);

          foreach (DataRow t in dr)
          {
            // grp holds the way that just failed, so further rows of that same way are skipped.
            if (t[Grp_Ws_Way_Row.GWW_WAY_S].ToInt32(0) == grp)
            {
              continue;
            }

            // Starts true so that a single-element list matches at once.
            trouveCoupe = true;
            // Every other listed station must appear on the same way. For example, with "3;5;8" on
            // way 2, stations 5 and 8 must both be on way 2.
            for (int j = 1; j < lstwsid.Length; j++)
            {
              trouveCoupe = wayValidTable.SelectFirst($"{Grp_Ws_Way_Row.GWW_WAY_S}={t[Grp_Ws_Way_Row.GWW_WAY_S]} AND {Grp_Ws_Way_Row.WS_ID_S}={lstwsid[j]}") != null;

              if (trouveCoupe == false)
              {
                break;
              }
            }

            // One covering way is enough to skip the load.
            if (trouveCoupe)
            {
              pasDansLeLot = false;
              break;
            }

            // Only reached when this way failed.
            grp = t[Grp_Ws_Way_Row.GWW_WAY_S].ToInt32(0);
          }
        }
        else
        {
          // A single station anywhere in the table counts as already loaded.
          if (wayValidTable.SelectFirst($"{Grp_Ws_Way_Row.WS_ID_S}={wsId}") != null)
          {
            pasDansLeLot = false;
          }
        }
      }

      // Loads only when nothing covers the request and this exact string has not been processed
      // before.
      if (pasDansLeLot && ListWsWayRun.IndexOf(wsId) < 0)
      {
        // This flag is read again, here and in SetWsWay, to choose between merging and reusing.
        bool allCutLength = AllCutLength();
        ProductionEntity_Part firstEntityPart = null;

        // Each distinct part's own entity first loads its routes for wsId. The merge below reads
        // those part routes.
        foreach (var distinctDetail in bradavanDistinctpart)
        {
          ProductionEntity_Part entityPart = null;
          // The Part entity is looked up by piece id, not by NED_ID.
          var entity = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, null, distinctDetail.PceId, true);
          if (entity != null)
          {
            entityPart = entity.ProductionEntity as ProductionEntity_Part;
          }

          if (entityPart != null)
          {
            // The first part that has an entity is kept, to provide the group way numbers.
            entityPart.SelectWayValidRowsForWs(wsId, oneWay);
            if (firstEntityPart == null)
            {
              firstEntityPart = entityPart;
            }
          }
        }

        // The same split as in BuildWayValidTable. A single part cut to length relies on that
        // part's own table, so nothing is merged.
        if (allCutLength == false || bradavanDistinctpart.Count > 1)
        {
          var wsOffSet = new List<int>();
          if (firstEntityPart != null)
          {
            // oneWay is false here, so every way of the first part through wsId is listed, with
            // each way number once.
            var drs = firstEntityPart.SelectWayValidRowsForWs(wsId, false);

            foreach (var t in drs)
            {
              if (wsOffSet.IndexOf(t[Grp_Ws_Way_Row.GWW_WAY_S].ToInt32(0)) < 0)
              {
                wsOffSet.Add(t[Grp_Ws_Way_Row.GWW_WAY_S].ToInt32(0));
              }
            }
          }

          // Computed again, because it depends on the distinct parts and the cut tooling.
          List<int> bradavanWsCutPossible = GetlstWsCutPossible(bradavanDistinctpart);

          foreach (var t in wsOffSet)
          {
            // SetWsWay skips any way already in bradavanWsWay, so calling it again for a way
            // already built adds nothing.
            SetWsWay(t, bradavanWsCutPossible, allCutLength);

            // With oneWay, only the first way found is built.
            if (oneWay)
            {
              break;
            }
          }

          // Runs after the new routes exist, so their rows are included.
          SetErrorWayValidTable();
        }

        // The string is recorded even when no route was added, so the same request is not tried
        // again.
        ListWsWayRun.Add(wsId);
      }
    }
  }

  /// <summary>
  /// Builds a single starting route instead of every route, using the same reuse rule as
  /// BuildWayValidTable.
  /// </summary>
  protected override void LoadFirstWay()
  {
    // A new empty table, so only the route chosen below is present afterwards.
    wayValidTable = new WayValid_Table(processProductionData.WayValidTableEmpty);

    bool allCutLength = AllCutLength();
    int nedIdUnique = -1;

    if (allCutLength)
    {
      var nedId = processProductionData.NestbarTable.Join(processProductionData.NestItemTable
        , nestbar => nestbar.BAR_ID
        , nestitem => nestitem.BAR_ID
        , (nestbar, nestitem) => new { nestbar = nestbar, nestitem = nestitem }).Where(a => GetConditionDistinctPart(a.nestbar)).Select(a => new { NedId = a.nestitem.NED_ID }).Distinct();

      if (nedId.Count() == 1 || bradavanDistinctpart.Count == 1) { nedIdUnique = nedId.First().NedId.ToInt32(0); }
    }

    if (allCutLength == false || bradavanDistinctpart.Count > 1)
    {
      List<int> bradavanWsCutPossible = GetlstWsCutPossible(bradavanDistinctpart);
      // In the new mode, with a known cut station WsIdCut that can cut every part, routes through
      // that station are tried first.
      if (Param.NewProdMod && WsIdCut > 0 && bradavanWsCutPossible.Contains(WsIdCut))
      {
        // Ways of the reference group that pass through WsIdCut, in way order.
        var rows = processProductionData.GrpWsWayTable.SelectDataRows($"{Grp_Ws_Way_Row.GRP_ID_S}={bradavanGrpDistinctPart[0]} AND {Grp_Ws_Way_Row.WS_ID_S}={WsIdCut}", $"{Grp_Ws_Way_Row.GWW_WAY_S}");
        if (rows.Length > 0)
        {
          foreach (var row in rows)
          {
            SetWsWay(row[Grp_Ws_Way_Row.GWW_WAY_S].ToInt32(0), bradavanWsCutPossible, allCutLength);
            // The table was empty, so any row means a route was just added. The first way that
            // produces rows wins.
            if (wayValidTable.Count > 0)
            {
              break;
            }
          }
        }
        else
        {
          // Falls back to group way 1 when no way of the reference group passes through WsIdCut.
          SetWsWay(1, bradavanWsCutPossible, allCutLength);
        }
      }
      else
      {
        SetWsWay(1, bradavanWsCutPossible, allCutLength);
      }

      SetErrorWayValidTable();
    }
    else
    {
      // Reuse case: the Part entity for nedIdUnique provides the table. If it is missing, the
      // empty table remains.
      var productionEntityRow = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, nedIdUnique, null, false)?.ProductionEntity;
      if (productionEntityRow != null)
      {
        wayValidTable = productionEntityRow.WayValidTable;
      }
    }
  }

  /// <summary>
  /// Adds error messages for ways at cut stations, then lists in wayFull the error-free ways that
  /// TestFullChildren accepts.
  /// </summary>
  protected override void BuildWayErrorFull()
  {
    base.BuildWayErrorFull();

    // Ways that have already received a cut-station message. Each way gets at most one message,
    // and these ways are kept out of wayFull.
    var bradavanWayErroRepeated = new List<int>();
    // Only stations that appear in the table are checked.
    foreach (var wsCut in GetlstWsCutPossible(bradavanDistinctpart))
    {
      DataRow[] dr = WayValidTable.SelectDataRows($"{Grp_Ws_Way_Row.WS_ID_S}={wsCut}");
      if (dr == null || dr.Length == 0) { continue; }

      //s'il y a un message d'erreur a envoyer on l'envoit  
      string msgErreur = GetErrorMessageWsCut(wsCut);
      // A null or empty result from GetErrorMessageWsCut means no error for that station.
      if (msgErreur != null && msgErreur != String.Empty)
      {
        foreach (DataRow row in dr)
        {
          // A way already given a message is skipped, even when it passes through another cut
          // station.
          if (bradavanWayErroRepeated.IndexOf(row[Grp_Ws_Way_Row.GWW_WAY_S].ToInt32(0)) >= 0) { continue; }
          // A way gets the message only when no row of wayValidTable matches this way and group.
          DataRow[] validForPartRows = wayValidTable.SelectDataRows($"{Grp_Ws_Way_Row.GWW_WAY_S}={row[Grp_Ws_Way_Row.GWW_WAY_S]} AND {Grp_Ws_Way_Row.GRP_ID_S}={row[Grp_Ws_Way_Row.GRP_ID_S]}");
          if (validForPartRows != null && validForPartRows.Length != 0) { continue; }

          // The way is recorded before its message is added, so it is also kept out of wayFull
          // below.
          bradavanWayErroRepeated.Add(row[Grp_Ws_Way_Row.GWW_WAY_S].ToInt32(0));
          WayErrorMessage wem = new WayErrorMessage(row[Grp_Ws_Way_Row.GWW_WAY_S].ToInt32(0), msgErreur);
          wayError.Add(wem);
        }
      }
    }

    // Rebuilt on every call.
    wayFull = new List<int>();
    // An empty filter selects every row, sorted by way, so each way's rows are contiguous.
    DataRow[] drs = WayValidTable.SelectDataRows(string.Empty, Grp_Ws_Way_Row.GWW_WAY_S);
    // Starting at -1 makes the first row open a run. The empty list at that point means no test is
    // made.
    int preWay = -1;
    var bradavanCompare = new List<int>();
    int i = 0;

    // For example, way 1 with stations 3, 5, 5 and way 2 with station 7 tests [3, 5] for way 1
    // when way 2 starts, and tests [7] after the loop.
    for (; i < drs.Length; i++)
    {
      var dr = drs[i];
      int wsId = dr[Grp_Ws_Way_Row.WS_ID_S].ToInt32(0);
      int gwwWay = dr[Grp_Ws_Way_Row.GWW_WAY_S].ToInt32(0);

      // A way change closes the previous way's run.
      if (preWay != gwwWay)
      {
        // Ways that carry a cut error are never marked full.
        if (bradavanWayErroRepeated.Contains(preWay) == false && bradavanCompare.Count > 0)
        {
          if (TestFullChildren(bradavanCompare))
          {
            wayFull.Add(preWay);
          }
        }

        bradavanCompare.Clear();
        preWay = gwwWay;
      }

      if (bradavanCompare.Contains(wsId) == false)
      {
        bradavanCompare.Add(wsId);
      }
    }

    // The last way has no following change, so it is tested here.
    if (bradavanWayErroRepeated.Contains(preWay) == false && bradavanCompare.Count > 0)
    {
      if (TestFullChildren(bradavanCompare))
      {
        wayFull.Add(preWay);
      }
    }
  }

  /// <summary>
  /// Ajoute le tooling subcontract à cette entité et aux pièces qui la composent.
  /// </summary>
  public override void AddToolingSubContract(int tolId, bool addparent = false)
  {
    // The base receives only tolId, so its addparent argument keeps its default.
    base.AddToolingSubContract(tolId);
    // Each nest detail row of BradavanPENestdetRow leads to the Part entity for its NED_ID, which
    // gets the same tool with addparent set to true.
    foreach (var nestdetRow in BradavanPENestdetRow)
    {
      // Parts that have no entity are skipped.
      var productionEntityRow = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, nestdetRow.NED_ID.ToInt32(0))?.ProductionEntity as ProductionEntity_Part;
      if (productionEntityRow != null)
      {
        productionEntityRow.AddToolingSubContract(tolId, true);
      }
    }
  }

  /// <summary>
  /// renvoi la liste des ws possible pour couper la matière.
  /// </summary>
  internal virtual List<int> GetlstWsCutPossible(List<DistinctPart> bradavanDistinctPart)
  {
    // Returns the stations that can cut every distinct part. Without the new mode this comes from
    // the cut rows of PartWsWayValidTable; otherwise it comes from cut tooling.
    if (!Param.NewProdMod)
    {
      // Distinct (part, station) pairs whose USI_CUT equals the Cut type.
      var listWsCut = processProductionData.PartWsWayValidTable.Where(partWsWayValid => partWsWayValid.USI_CUT.ToInt32(0) == (int)eType.Cut).Select(partWsWayValid => new { ID = partWsWayValid.ID, WS_ID = partWsWayValid.WS_ID }).Distinct();
      // The keys are compared as objects, so ID must hold the same boxed type as the int PceId to
      // match. The matches are then grouped by station.
      var distinctWsCut = bradavanDistinctPart.Join(listWsCut, distPart => (object)distPart.PceId, distinctWs => distinctWs.ID, (distPart, distinctWs) => new { distPart, distinctWs }).GroupBy(a => a.distinctWs.WS_ID, a => a.distinctWs);
      // Counts how many distinct parts each station can cut.
      var distinctWsCutCount = distinctWsCut.Select(grpWs => new { WsId = grpWs.Key, count = grpWs.Count() });

      var wsCutPossible = new List<int>();
      foreach (var it in distinctWsCutCount)
      {
        // A station is kept only if it matches every distinct part. With three parts, a station
        // matched three times is kept and one matched twice is dropped.
        if (it.count == bradavanDistinctPart.Count)
        {
          wsCutPossible.Add(it.WsId.ToInt32(0));
        }
      }

      return wsCutPossible;
    }
    else
    {
      // Tools of the distinct parts that appear in BradavanToolingCut, each tool once.
      var listWsCut = bradavanDistinctPart.Join(processProductionData.PartToolTable
        , distPart => (object)distPart.PceId
        , partTool => partTool.PCE_ID
        , (distPart, partTool) => new { distPart = distPart, partTool = partTool }).Where(a => processProductionData.BradavanToolingCut.Contains(a.partTool.TOL_ID.ToInt32(0))).Select(a => new { TolId = a.partTool.TOL_ID.ToInt32(0) }).Distinct();

      var bradavanWsCutPossible = new List<int>();
      foreach (var it in listWsCut)
      {
        // Stations that carry this tool.
        var inv = processProductionData.WstoolTable.SelectDataRows($"{Grp_Ws_Way_Row.TOL_ID_S} = {it.TolId}");
        int wsid = 0;
        while (wsid < inv.Length)
        {
          bool found = true;
          // The station must lie on some route of every distinct group.
          foreach (var grp in bradavanGrpDistinctPart)
          {
            // No route of this group passes through the station, so the station is rejected.
            if (processProductionData.GrpWsWayTable.SelectFirst($"{Grp_Ws_Way_Row.GRP_ID_S} = {grp} AND {Grp_Ws_Way_Row.WS_ID_S} = {inv[wsid][Grp_Ws_Way_Row.WS_ID_S]}") == null)
            {
              found = false;
              break;
            }

            // The tool is marked as removed at this station for this group, so the station is
            // rejected.
            if (processProductionData.GrpWsToolRemovedTable.SelectFirst($"{Grp_Ws_Way_Row.GRP_ID_S} = {grp} AND {Grp_Ws_Way_Row.WS_ID_S} = {inv[wsid][Grp_Ws_Way_Row.WS_ID_S]} AND {Grp_Ws_Way_Row.TOL_ID_S} = {it.TolId}") != null)
            {
              found = false;
              break;
            }
          }

          // A station reached through several cut tools is added only once.
          if (found && bradavanWsCutPossible.IndexOf(inv[wsid][Grp_Ws_Way_Row.WS_ID_S].ToInt32(0)) < 0)
          {
            bradavanWsCutPossible.Add(inv[wsid][Grp_Ws_Way_Row.WS_ID_S].ToInt32(0));
          }

          wsid++;
        }
      }

      return bradavanWsCutPossible;
    }
  }

  /// <summary>
  /// charger les bradavanDistinctpart
  /// </summary>
  private void LoadlstDistinctPart()
  {
    // Rebuilt from scratch, with three sources added in turn.
    _bradavanDistinctpart = new();

    // Bars of this entity joined to their items and nest details, grouped by piece and group, with
    // item quantities summed. For example, items of 2 and 3 for the same piece and group give one
    // entry with Qty 5.
    foreach (var nest in processProductionData.NestbarTable.Join(processProductionData.NestItemTable
      , nestbar => nestbar.BAR_ID
      , nestitem => nestitem.BAR_ID
      , (nestbar, nestitem) => new { nestbar = nestbar, nestitem = nestitem }).Join(processProductionData.NestdetTable
      , a => a.nestitem.NED_ID
      , nestdet => nestdet.NED_ID
      , (a, nestdet) => new { a = a, nestdet = nestdet }).Where(a => GetConditionDistinctPart(a.a.nestbar))
      .GroupBy(a => new { PceId = a.nestdet.PCE_ID.ToInt32(0), GrpId = a.nestdet.GRP_ID.ToInt32(0) }, a => a.a.nestitem)
      .Select(itemgroup => new DistinctPart(itemgroup.Key.PceId, itemgroup.Key.GrpId, itemgroup.Sum(nestitem => nestitem.ITM_QTY.ToInt32(0)))))
    {
      _bradavanDistinctpart.Add(nest);
    }

    // Items that point to another bar through BAR_IDS.
    foreach (var nest in processProductionData.NestbarTable.Join(processProductionData.NestItemTable
      , nestbar => nestbar.BAR_ID
      , nestitem => nestitem.BAR_ID
      , (nestbar, nestitem) => new { nestbar = nestbar, nestitem = nestitem }).Where(a => GetConditionDistinctPart(a.nestbar)).Where(a => a.nestitem.BAR_IDS != DBNull.Value).Select(a => new { BarIds = a.nestitem.BAR_IDS.ToInt32(0) }))
    {
      // If GestionT's part table has a piece for that sub-bar, it is added with Qty 1. Plain Add
      // is used here, with no check for duplicates.
      if (processProductionData.GestionT != null)
      {
        if (processProductionData.GestionT.PartTable != null)
        {
          // BAR_ID is compared as a quoted string in this filter.
          var row = processProductionData.GestionT.PartTable.SelectFirst($"{Part.Part_Row.BAR_ID_S}='{nest.BarIds}' AND {Part.Part_Row.PCE_ID_S} IS NOT NULL");
          if ((row is not null))
          {
            _bradavanDistinctpart.Add(new DistinctPart(row.PCE_ID.ToInt32(0), row.GRP_ID.ToInt32(0), 1));
          }
        }
      }

      // Goes down into the sub-bar's own items, whether or not a piece was found above.
      AddDistinctGrp(nest.BarIds, _bradavanDistinctpart);
    }

    // A sub-bar also adds the piece tied to its own key PDE_KEY_1, if one exists.
    if (this is ProductionEntity_SubBar)
    {
      if (processProductionData.GestionT != null)
      {
        if (processProductionData.GestionT.PartTable != null)
        {
          // Same lookup as above, using this entity's own key.
          var row = processProductionData.GestionT.PartTable.SelectFirst($"{Part.Part_Row.BAR_ID_S}='{PDE_KEY_1}' AND {Part.Part_Row.PCE_ID_S} IS NOT NULL");
          if ((row is not null))
          {
            _bradavanDistinctpart.Add(new DistinctPart(row.PCE_ID.ToInt32(0), row.GRP_ID.ToInt32(0), 1));
          }
        }
      }
    }
  }

  /// <summary>
  /// Ajoute au wayValidTable le chemin formé des ws de bradavanWsUni pour toutes les pièces distinctes.
  /// </summary>
  private void SetWsWayUni(List<int> bradavanWsUni, List<int> bradavanGrp, int way, int grpWay, IEnumerable<DistinctPart> bradavanDistinct)
  {
    // In the new mode, nothing is added when an existing way already covers every station of
    // bradavanWsUni.
    if (Param.NewProdMod)
    {
      // Distinct way and station pairs are kept when the station is in the route, then counted per
      // way. For example, the route [4, 2] and a way with stations 2, 3 and 4 give a count of 2,
      // so that way already covers the route.
      var bradavanWayExist = wayValidTable.Select(wayValid => new { way = wayValid.GWW_WAY, wsId = wayValid.WS_ID }).Distinct()
        .Where(wayValid => bradavanWsUni.Contains(wayValid.wsId.ToInt32(0)))
        .GroupBy(wayValid => wayValid.way)
        .Select(maxway => new { noway = maxway.Key, Count = maxway.Count() })
        .Where(t => t.Count == bradavanWsUni.Count)
        .Select(t => new { t.noway })
        .ToList();

      //un chemin contenant déjà tous ces ws existe
      if (bradavanWayExist.Count != 0)
      {
        return;
      }
    }

    // Every other group must also have a way that matches the route. One failure drops the whole
    // route.
    bool good = true;
    var bradavanWayByGrp = new List<int>();
    var bradavanTolUsed = new List<int>();
    // Index 0 is the first group's way, the one the route came from, so the loop below starts at
    // 1.
    bradavanWayByGrp.Add(grpWay);

    for (var i = 1; i < bradavanGrp.Count; i++)
    {
      // SetwayGetFirstLine can shorten or replace bradavanWsUni, so the stations written below reflect
      // every group.
      good = SetwayGetFirstLine(bradavanGrp[i], bradavanWsUni, out int grpWayFound);
      if (!good)
      {
        break;
      }

      bradavanWayByGrp.Add(grpWayFound);
    }

    // The route was not added for any part.
    if (!good)
    {
      return;
    }

    // Skeleton rows are written first, one per station without a tool, at level = position in the
    // route. Parts are mapped onto these levels.
    int level = 0;
    for (var i = 0; i < bradavanWsUni.Count; i++)
    {
      // The rows use ID = PDE_KEY_1 and the way number given by the caller.
      var wayRow = new WayValid_Row(WayValidTable.GetTable());
      wayRow.ID = productionEntityRow.PDE_KEY_1;
      wayRow.GWW_WAY = way;
      wayRow.GWW_LEVEL = level;
      wayRow.WS_ID = bradavanWsUni[i];
      wayValidTable.NewRow(wayRow);
      level++;
    }

    // The highest skeleton level, which limits how far a part's rows can be placed.
    int maxLevel = level - 1;

    // Merges one part's route rows, in level order, into the skeleton levels of this way.
    void AddPartRows(DataRow[] rows, DistinctPart distinctPart)
    {
      // levelPart is the skeleton level reached so far, and preWs is the station of the previous
      // row.
      int levelPart = -1, preWs = -1;

      for (var r = 0; r < rows.Length; r++)
      {
        DataRow partRow = rows[r];
        int wsId = partRow[Grp_Ws_Way_Row.WS_ID_S].ToInt32(0);

        // The part's rows stop at the first station that is not in the route.
        if (bradavanWsUni.IndexOf(wsId) < 0)
        {
          break;
        }

        // Each new station moves to the next skeleton level beyond levelPart that holds it, so
        // repeated stations map to successive levels. For example, the route [3, 5, 3] maps part
        // rows at 3, 5, 3 to levels 0, 1, 2.
        if (preWs != wsId)
        {
          // Once the last level is reached, no further station can be placed.
          if (levelPart >= maxLevel)
          {
            break;
          }

          // Takes the lowest matching level above levelPart.
          levelPart = wayValidTable.SelectDataRows($"{Grp_Ws_Way_Row.GWW_WAY_S}={way} AND {Grp_Ws_Way_Row.GWW_LEVEL_S}>{levelPart} AND {Grp_Ws_Way_Row.WS_ID_S}={wsId}", Grp_Ws_Way_Row.GWW_LEVEL_S)[0][Grp_Ws_Way_Row.GWW_LEVEL_S].ToInt32(0);
          preWs = wsId;
        }

        // -1 stands for a row without a tool and is used in the tool query below.
        int tolId = -1;
        // A cut without a tool: each level keeps one row with no tool.
        if (partRow[Grp_Ws_Way_Row.TOL_ID_S] == DBNull.Value && partRow[Grp_Ws_Way_Row.USI_CUT_S].ToInt32(0) == 1)
        {
          // Looks for a row at this level that has no tool.
          DataRow[] cutRows = wayValidTable.SelectDataRows($"{Grp_Ws_Way_Row.GWW_WAY_S}={way} AND {Grp_Ws_Way_Row.GWW_LEVEL_S}={levelPart} AND {Grp_Ws_Way_Row.TOL_ID_S} IS NULL", Grp_Ws_Way_Row.GWW_LEVEL_S);
          // None exists, so a cut row with quantity 0 is created from the part row.
          if (cutRows == null || cutRows.Length == 0)
          {
            var cutRow = new WayValid_Row(wayValidTable.GetTable());
            cutRow.ID = productionEntityRow.PDE_KEY_1;
            cutRow.GWW_WAY = way;
            cutRow.GWW_LEVEL = levelPart;
            cutRow.WS_ID = wsId;
            cutRow.TOL_ID = DBNull.Value;
            cutRow.USI_QTY = 0;
            cutRow.USI_CUT = 1;
            if (partRow[Grp_Ws_Way_Row.GWW_OBL_S].ToInt32(0) == 1)
            {
              cutRow.GWW_OBL = 1;
            }
            // GWW_USI is copied from the part row.
            cutRow.GWW_USI = partRow[Grp_Ws_Way_Row.GWW_USI_S].ToInt32(0);
            // Bundles keep the part's BUNDLE_EXPLOSION, with 0 replaced by 2. Other entity types
            // always get 0.
            if (this is ProductionEntity_Bundle)
            {
              cutRow.BUNDLE_EXPLOSION = partRow[Grp_Ws_Way_Row.BUNDLE_EXPLOSION_S];
              if (cutRow.BUNDLE_EXPLOSION.ToInt32(0) == 0)
              {
                cutRow.BUNDLE_EXPLOSION = 2;
              }
            }
            else
            {
              cutRow.BUNDLE_EXPLOSION = 0;
            }
            cutRow.WS_TYP = partRow[Grp_Ws_Way_Row.WS_TYP_S];
            wayValidTable.NewRow(cutRow);
            // After a cut row is created, the remaining rows of this part are still merged into
            // this way.
            continue;
          }

          // The existing tool-less row takes this part's station type, its obligatory flag and its
          // explosion value.
          cutRows[0][Grp_Ws_Way_Row.WS_TYP_S] = partRow[Grp_Ws_Way_Row.WS_TYP_S];
          cutRows[0][Grp_Ws_Way_Row.GWW_OBL_S] = partRow[Grp_Ws_Way_Row.GWW_OBL_S];
          if (this is ProductionEntity_Bundle)
          {
            cutRows[0][Grp_Ws_Way_Row.BUNDLE_EXPLOSION_S] = partRow[Grp_Ws_Way_Row.BUNDLE_EXPLOSION_S];
            if (cutRows[0][Grp_Ws_Way_Row.BUNDLE_EXPLOSION_S].ToInt32(0) == 0)
            {
              cutRows[0][Grp_Ws_Way_Row.BUNDLE_EXPLOSION_S] = 2;
            }
          }
          else
          {
            cutRows[0][Grp_Ws_Way_Row.BUNDLE_EXPLOSION_S] = 0;
          }
        }
        else if (partRow[Grp_Ws_Way_Row.GWW_PES_S].ToInt32(0) == 0)
        {
          // Only rows with GWW_PES 0 reach this branch. Their tool is recorded so AddToolRows does
          // not add it again for a later part in the same call.
          if (partRow[Grp_Ws_Way_Row.TOL_ID_S] != DBNull.Value)
          {
            tolId = partRow[Grp_Ws_Way_Row.TOL_ID_S].ToInt32(0);
            if (bradavanTolUsed.IndexOf(tolId) < 0)
            {
              bradavanTolUsed.Add(tolId);
            }
          }

          // Looks for a row at this level and way that already has the same tool, to merge into
          // it.
          DataRow[] toolRows = wayValidTable.SelectDataRows($"{Grp_Ws_Way_Row.GWW_WAY_S}={way} AND {Grp_Ws_Way_Row.GWW_LEVEL_S}={levelPart} AND {Grp_Ws_Way_Row.TOL_ID_S}={tolId}", Grp_Ws_Way_Row.GWW_LEVEL_S);
          if (toolRows != null && toolRows.Length != 0)
          {
            // The merged row keeps the cut flag and the obligatory flag if any part sets them, and
            // the highest GWW_USI.
            var toolRow = toolRows[0].ToSpRow<WayValid_Row>();
            if (Param.NewProdMod && partRow[Grp_Ws_Way_Row.USI_CUT_S].ToInt32(0) == 1)
            {
              toolRow.USI_CUT = 1;
            }
            if (partRow[Grp_Ws_Way_Row.GWW_OBL_S].ToInt32(0) == 1)
            {
              toolRow.GWW_OBL = 1;
            }
            if (partRow[Grp_Ws_Way_Row.GWW_USI_S].ToInt32(0) > toolRow.GWW_USI.ToInt32(0))
            {
              toolRow.GWW_USI = partRow[Grp_Ws_Way_Row.GWW_USI_S].ToInt32(0);
            }
            // Quantities add up as usage per part × part quantity. For example, a usage of 2 with
            // Qty 5 adds 10.
            toolRow.USI_QTY = toolRow.USI_QTY.ToInt32(0) + partRow[Grp_Ws_Way_Row.USI_QTY_S].ToInt32(0) * distinctPart.Qty;
            toolRow.WS_TYP = partRow[Grp_Ws_Way_Row.WS_TYP_S];
            toolRow.BUNDLE_EXPLOSION = this is ProductionEntity_Bundle ? partRow[Grp_Ws_Way_Row.BUNDLE_EXPLOSION_S].ToInt32(0) : 0;
          }
          else
          {
            // No row for this tool at this level, so a new row is created.
            var newRow = new WayValid_Row(wayValidTable.GetTable());
            newRow.ID = productionEntityRow.PDE_KEY_1;
            newRow.GWW_WAY = way;
            newRow.GWW_LEVEL = levelPart;
            newRow.WS_ID = wsId;
            newRow.TOL_ID = partRow[Grp_Ws_Way_Row.TOL_ID_S].ToInt32(0);
            // The starting quantity is the usage × the distinct part's quantity.
            newRow.USI_QTY = partRow[Grp_Ws_Way_Row.USI_QTY_S].ToInt32(0) * distinctPart.Qty;
            if (partRow[Grp_Ws_Way_Row.USI_CUT_S].ToInt32(0) == 1)
            {
              newRow.USI_CUT = 1;
            }
            if (partRow[Grp_Ws_Way_Row.GWW_OBL_S].ToInt32(0) == 1)
            {
              newRow.GWW_OBL = 1;
            }
            newRow.GWW_USI = partRow[Grp_Ws_Way_Row.GWW_USI_S].ToInt32(0);
            newRow.BUNDLE_EXPLOSION = this is ProductionEntity_Bundle ? partRow[Grp_Ws_Way_Row.BUNDLE_EXPLOSION_S].ToInt32(0) : 0;
            if (Param.NewProdMod)
            {
              newRow.WS_CON = partRow[Grp_Ws_Way_Row.WS_CON_S];
            }
            newRow.WS_TYP = partRow[Grp_Ws_Way_Row.WS_TYP_S];
            wayValidTable.NewRow(newRow);
          }
        }
      }
    }

    // Fallback for a part that has no route rows. It places the part's tools from GestionT on the
    // route's stations.
    void AddToolRows(Part.Part_Row part, DistinctPart distinctPart, int grpWayPart)
    {
      // Every tool listed for the piece.
      var bradavanPartTool = processProductionData.GestionT.ParttoolTable.SelectDataRows($"{Part.Part_Row.PCE_ID_S}={part.PCE_ID}");

      foreach (DataRow partTool in bradavanPartTool)
      {
        int tolId = partTool[Grp_Ws_Way_Row.TOL_ID_S].ToInt32(0);
        // Tools already placed through route rows in this call are skipped.
        if (bradavanTolUsed.IndexOf(tolId) >= 0)
        {
          continue;
        }

        // Each station that carries the tool is checked.
        foreach (DataRow wsTool in processProductionData.WstoolTable.SelectDataRows($"{Grp_Ws_Way_Row.TOL_ID_S}={tolId}"))
        {
          int wsId = wsTool[Grp_Ws_Way_Row.WS_ID_S].ToInt32(0);
          if (bradavanWsUni.IndexOf(wsId) < 0)
          {
            continue;
          }

          // The station must be on the chosen way of the part's group.
          if (processProductionData.GrpWsWayTable.SelectDataRows($"{Grp_Ws_Way_Row.GRP_ID_S}={distinctPart.GrpId} AND {Grp_Ws_Way_Row.GWW_WAY_S}={grpWayPart} AND {Grp_Ws_Way_Row.WS_ID_S}={wsId}").Length == 0)
          {
            continue;
          }

          // Skipped when the tool is marked as removed at this station for this group.
          if (processProductionData.GrpWsToolRemovedTable.SelectDataRows($"{Grp_Ws_Way_Row.GRP_ID_S}={distinctPart.GrpId} AND {Grp_Ws_Way_Row.WS_ID_S}={wsId} AND {Grp_Ws_Way_Row.TOL_ID_S}={tolId}").Length != 0)
          {
            continue;
          }

          var row = new WayValid_Row(wayValidTable.GetTable());
          row.ID = productionEntityRow.PDE_KEY_1;
          row.GWW_WAY = way;
          // The level is the station's index in the route, so a station repeated in bradavanWsUni
          // always takes its first index.
          row.GWW_LEVEL = bradavanWsUni.IndexOf(wsId);
          row.WS_ID = wsId;
          row.TOL_ID = tolId;
          // The tool's usage × the part's quantity.
          row.USI_QTY = partTool[Grp_Ws_Way_Row.USI_QTY_S].ToInt32(0) * distinctPart.Qty;
          // GWW_USI is fixed at 1 and BUNDLE_EXPLOSION at 0 for these rows.
          row.GWW_USI = 1;
          row.BUNDLE_EXPLOSION = 0;

          // The station type is read from WsTable when the station is found there.
          var itemRow = processProductionData.WsTable.FindPrimaryKey(new object[] { row.WS_ID });
          if (itemRow != null) { row.WS_TYP = itemRow.WS_TYP; }

          wayValidTable.NewRow(row);
        }
      }
    }

    // Each distinct part is merged using the way chosen for its group.
    foreach (var distinctPart in bradavanDistinct)
    {
      // bradavanWayByGrp is filled in the same order as bradavanGrp, so the group's index gives the matching
      // way of that group.
      int grpWayPart = bradavanWayByGrp[bradavanGrp.IndexOf(distinctPart.GrpId)];

      // The new mode reads the part entity's valid rows for that way. The old mode reads
      // PartWsWayValidTable.
      if (Param.NewProdMod)
      {
        var entityRow = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, null, distinctPart.PceId, true);
        ProductionEntity_Part entityPart = null;
        if (entityRow != null)
        {
          entityPart = entityRow.ProductionEntity as ProductionEntity_Part;
        }

        if (entityPart != null)
        {
          // The part entity's rows for its group way, in level order.
          AddPartRows(entityPart.SelectValidRowsForWay(grpWayPart, Grp_Ws_Way_Row.GWW_LEVEL_S), distinctPart);
        }
        else if (processProductionData.GestionT != null && processProductionData.GestionT.PartTable != null)
        {
          // No entity for the piece, so the tools of its GestionT part are used.
          var part = processProductionData.GestionT.PartTable.FindPrimaryKey(new object[] { distinctPart.PceId });
          if (part != null)
          {
            AddToolRows(part, distinctPart, grpWayPart);
          }
        }
      }
      else
      {
        // Old-mode rows for this piece and way, in level order.
        var rows = processProductionData.PartWsWayValidTable.SelectDataRows($"{Part.Part_Row.PCE_ID_S}={distinctPart.PceId} AND {Grp_Ws_Way_Row.GWW_WAY_S}={grpWayPart}", Grp_Ws_Way_Row.GWW_LEVEL_S);

        // An empty result falls back to the part's tools.
        if (rows.Length != 0)
        {
          AddPartRows(rows, distinctPart);
        }
        else if (processProductionData.GestionT != null && processProductionData.GestionT.PartTable != null)
        {
          // Same fallback as in the new mode.
          var part = processProductionData.GestionT.PartTable.FindPrimaryKey(new object[] { distinctPart.PceId });
          if (part != null)
          {
            AddToolRows(part, distinctPart, grpWayPart);
          }
        }
      }
    }

    //retirer les niveaux sans opération et renuméroter les niveaux restants
    int levelOld = 0, levelNew = 0;
    // Skeleton rows fill every level from 0 to maxLevel, so the loop stops at the first level past
    // them.
    bool levelFound = true;
    while (levelFound)
    {
      // A level is kept when it has a row with a tool or a cut.
      var usedRows = wayValidTable.SelectDataRows($"{Grp_Ws_Way_Row.GWW_WAY_S}={way} AND {Grp_Ws_Way_Row.GWW_LEVEL_S}={levelOld} AND ({Grp_Ws_Way_Row.TOL_ID_S} IS NOT NULL OR {Grp_Ws_Way_Row.USI_CUT_S}=1)", Grp_Ws_Way_Row.GWW_LEVEL_S);
      if (usedRows != null && usedRows.Length != 0)
      {
        // On a kept level, the remaining skeleton rows, with no tool and no cut flag, are removed.
        foreach (var emptyRow in wayValidTable.SelectDataRows($"{Grp_Ws_Way_Row.GWW_WAY_S}={way} AND {Grp_Ws_Way_Row.GWW_LEVEL_S}={levelOld} AND {Grp_Ws_Way_Row.TOL_ID_S} IS NULL AND {Grp_Ws_Way_Row.USI_CUT_S} IS NULL", Grp_Ws_Way_Row.GWW_LEVEL_S))
        {
          wayValidTable.Remove(emptyRow.ToSpRow<WayValid_Row>());
        }

        // A level moves down only when earlier levels were removed.
        if (levelOld != levelNew)
        {
          foreach (var levelRow in wayValidTable.SelectDataRows($"{Grp_Ws_Way_Row.GWW_WAY_S}={way} AND {Grp_Ws_Way_Row.GWW_LEVEL_S}={levelOld}", Grp_Ws_Way_Row.GWW_LEVEL_S))
          {
            levelRow.ToSpRow<WayValid_Row>().GWW_LEVEL = levelNew;
          }
        }

        levelNew++;
        levelOld++;
        continue;
      }

      // A level with no tool and no cut is removed entirely. For example, levels 0 (tool), 1
      // (empty) and 2 (cut) become levels 0 and 1.
      var levelRows = wayValidTable.SelectDataRows($"{Grp_Ws_Way_Row.GWW_WAY_S}={way} AND {Grp_Ws_Way_Row.GWW_LEVEL_S}={levelOld}", Grp_Ws_Way_Row.GWW_LEVEL_S);
      // No rows at all means the end of the way was reached.
      levelFound = levelRows.Length != 0;
      foreach (var levelRow in levelRows)
      {
        wayValidTable.Remove(levelRow.ToSpRow<WayValid_Row>());
      }

      // levelNew is not advanced, so the next kept level takes the removed level's number.
      levelOld++;
    }
  }

  /// <summary>
  /// Trouve le chemin du grp qui contient les ws de bradavanWs, en retirant au besoin le dernier ws.
  /// </summary>
  private bool SetwayGetFirstLine(int grpId, List<int> bradavanWs, out int way)
  {
    // way stays 0 when no match is found.
    way = 0;
    bool good = false;

    // An empty list cannot match and ends the recursion.
    if (bradavanWs.Count == 0)
    {
      return good;
    }

    // Candidate ways are those of the group that pass through the last station in bradavanWs.
    var bradavanGrpWay = processProductionData.GrpWsWayTable.Where(g => g.GRP_ID.ToInt32(0) == grpId && g.WS_ID.ToInt32(0) == bradavanWs[bradavanWs.Count - 1]).Select(grpwsWay => new { GwwWay = grpwsWay.GWW_WAY.ToInt32(0) }).Distinct();
    // Reused for each candidate way.
    var wsByGrpWsWay = new List<int>();
    bool lastFound = false;

    foreach (var t in bradavanGrpWay)
    {
      lastFound = false;
      wsByGrpWsWay.Clear();
      // All rows of this group way in level order, to collect the part of the way from the
      // matching station onward.
      var drLevel = processProductionData.GrpWsWayTable.SelectDataRows($"{Grp_Ws_Way_Row.GRP_ID_S}={grpId} AND {Grp_Ws_Way_Row.GWW_WAY_S}={t.GwwWay}", Grp_Ws_Way_Row.GWW_LEVEL_S);

      if (drLevel != null)
      {
        foreach (var level in drLevel)
        {
          // The match uses the last element of bradavanWs, which is the first station collected,
          // that is the cut station.
          if (!lastFound && level[Grp_Ws_Way_Row.WS_ID_S].ToInt32(0) == bradavanWs[bradavanWs.Count - 1])
          {
            lastFound = true;
          }

          if (lastFound)
          {
            // The group way is collected from the matching station onward and reversed, so it can
            // be compared with bradavanWs, which is built the same way.
            wsByGrpWsWay.Insert(0, level[Grp_Ws_Way_Row.WS_ID_S].ToInt32(0));
          }
        }
      }

      // A candidate that never reached the station is ignored.
      if (lastFound)
      {
        // When bradavanWs is longer than the group's tail, every station of the tail must be in bradavanWs.
        // Otherwise every station of bradavanWs must be in the tail, and bradavanWs is then replaced by the
        // tail.
        if (bradavanWs.Count > wsByGrpWsWay.Count)
        {
          // For example, a tail [7, 4] and bradavanWs [9, 7, 4] pass because 7 and 4 are both in
          // the list.
          good = true;
          for (var i = 0; i < wsByGrpWsWay.Count; i++)
          {
            good = bradavanWs.IndexOf(wsByGrpWsWay[i]) >= 0;

            if (good == false)
            {
              break;
            }
          }
        }
        else
        {
          // For example, bradavanWs [7, 4] and a tail [9, 7, 4] pass, and bradavanWs becomes [9,
          // 7, 4].
          good = true;
          for (int i = 0; i < bradavanWs.Count; i++)
          {
            good = wsByGrpWsWay.IndexOf(bradavanWs[i]) >= 0;
            if (good == false)
            {
              break;
            }
          }
          if (good == true)
          {
            // The caller's list is changed in place, so later groups and the rows written
            // afterwards use the group's tail.
            bradavanWs.Clear();
            for (int i = 0; i < wsByGrpWsWay.Count; i++)
            {
              bradavanWs.Add(wsByGrpWsWay[i]);
            }
          }
        }

        // The first candidate way that passes is kept.
        if (good)
        {
          way = t.GwwWay;
          break;
        }
      }
    }

    // For example, [9, 4, 2] with no way through 2 becomes [9, 4], and the next search looks for
    // ways through 4.
    if (good == false && bradavanWs.Count > 0)
    {
      // On failure the last station is dropped and the search runs again. Each pass shrinks bradavanWs,
      // so the recursion ends at an empty list and returns false.
      bradavanWs.RemoveAt(bradavanWs.Count - 1);
    }

    // Searches again with the shorter list, and way is set by the recursive call.
    if (good == false && bradavanWs.Count > 0)
    {
      return SetwayGetFirstLine(grpId, bradavanWs, out way);
    }

    return good;
  }

  /// <summary>
  /// Permet de rajouter les enfants ex: les barres qui n'ont pas ete rajoute car il n'ont pas d'entité.
  /// </summary>
  private void AddDistinctGrp(int barId, List<DistinctPart> bradavanDistinct)
  {
    // Items of the given bar. Items that point to a sub-bar are followed recursively.
    var rows = processProductionData.NestItemTable.SelectDataRows($"{NestItem.NestItem_Row.BAR_ID_S}={barId}");
    if (rows != null)
    {
      foreach (var row in rows)
      {
        // BAR_IDS points to a nested bar, so the method goes down one level.
        if (row[NestItem.NestItem_Row.BAR_IDS_S] != DBNull.Value)
        {
          AddDistinctGrp(row[NestItem.NestItem_Row.BAR_IDS_S].ToInt32(0), bradavanDistinct);
        }
        else
        {
          // A leaf item: its nest detail gives the piece and the group.
          var nestRow = processProductionData.NestdetTable.FindPrimaryKey(new object[] { row[NestItem.NestItem_Row.NED_ID_S] });
          if (nestRow != null)
          {
            // New entries start with Qty 0, and each leaf item adds its ITM_QTY.
            var distinct = new DistinctPart(nestRow.PCE_ID.ToInt32(0), nestRow.GRP_ID.ToInt32(0), 0);
            // List.IndexOf uses the default equality of DistinctPart to find an entry that already
            // exists.
            int infList = bradavanDistinct.IndexOf(distinct);

            if (infList >= 0)
            {
              distinct = bradavanDistinct[infList];
            }
            else
            {
              bradavanDistinct.Add(distinct);
            }

            // Adds the item quantity to Qty of distinct.
            distinct.Qty += row[NestItem.NestItem_Row.ITM_QTY_S].ToInt32(0);
          }
        }
      }
    }
  }

  /// <summary>  
  /// Permet de rajouter le chemin gwwWay à partir du premier poste pouvant couper.  
  /// </summary>  
  private void SetWsWay(int gwwWay, List<int> bradavanWsCutPossible, bool allCutLength)
  {
    // Each group way is built only once per entity; bradavanWsWay records those already added.
    if (bradavanWsWay.IndexOf(gwwWay) < 0)
    {
      // Starts false, so stations before the first cut station are left out.
      bool cutFound = false;
      var bradavanWs = new List<int>();

      // Route of the reference group for this way, in level order.
      var rows = processProductionData.GrpWsWayTable.SelectDataRows($"{Grp_Ws_Way_Row.GRP_ID_S}={bradavanGrpDistinctPart[0]} AND {Grp_Ws_Way_Row.GWW_WAY_S}={gwwWay}", Grp_Ws_Way_Row.GWW_LEVEL_S);
      if (rows != null)
      {
        foreach (var t in rows)
        {
          if (!cutFound)
          {
            // With allCutLength, the first station already counts as the cut start.
            cutFound = allCutLength || bradavanWsCutPossible.IndexOf(t[Grp_Ws_Way_Row.WS_ID_S].ToInt32(0)) >= 0;
          }

          if (cutFound)
          {
            // Inserted at the front, so the list is reversed, as in BuildWayValidTable.
            bradavanWs.Insert(0, t[Grp_Ws_Way_Row.WS_ID_S].ToInt32(0));
          }
        }
      }

      // A way that never reaches a cut station is not recorded, so it can be tried again later.
      if (bradavanWs.Count > 0)
      {
        // The group way number is used both as the written way number and as the first group's
        // way.
        SetWsWayUni(bradavanWs, bradavanGrpDistinctPart, gwwWay, gwwWay, bradavanDistinctpart);
        bradavanWsWay.Add(gwwWay);
      }
    }
  }
}
