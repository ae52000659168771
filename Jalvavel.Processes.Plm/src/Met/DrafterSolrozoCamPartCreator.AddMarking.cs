using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using System;
using System.Collections.Generic;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using NormeLin.Plm.Nestdet;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Base;
using NormeLin.Plm.Job;
using NormeLin.Plm.Part;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base;
using ValvoNia.Cad.AutoMark;
using Jalvavel.Processes.Plm.PartAction.Actions;
using Jalvavel.Processes.Plm.NotchTool.Macros;
using NormeLin;
using NormeLin.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Exceptions;
using NormeLin.Plm.PlateNesting;

namespace Jalvavel.Processes.Plm.Met;

public partial class DrafterSolrozoCamPartCreator : DrafterBasePartCreator
{
    /// <summary>
    /// Replaces a temporary marking with one computed by PlateAutoMarkProcess. Options come from
    /// the company's AutoMarkingOptions for the first part row's master, finished and sub-assembly
    /// state when the part lookup returns rows. The new marking is computed before the old one is
    /// removed, so a failed run leaves the temporary marking in place.
    /// </summary>
    private void AddMarking(PartMarking marking, Cam3D cam3D, Nestdet_Row nestdet)
    {
      if (cam3D == null) throw new ArgumentNullException("Cam is null.");
      if (marking == null) throw new ArgumentNullException("Marking is null.");
      // Par défaut, on mets le marquage en chanfrein
      MarkToolings toolings = MarkToolings.CornerChamfer;

      PartMarking markingToAdd = null;

      MarkLocation markLocation = new();

      AutoMarkAngle angle = new();

      // These defaults stay in effect when no part row is found: corner chamfer toolings, a 0.5
      // edge gap, and default location and angle.
      double edgegap = 0.5;


      NormeLin.Plm.Part.Part_Table table = null;

      table = NormeLin.Plm.Part.Part_Factory.GetById(nestdet.PCE_ID.ToInt32(), false);

      // S'il contient une table, le marquage doit correspondre au MasterPartState
      if (table != null && table.Count > 0)
      {
        // The company settings are deserialized on every call, and only the first row of the table
        // is consulted.
        AutoMarkTypeOptions tmpOptions = AutoMarkOptions.Deserialize(CurrentCompany.AutoMarkingOptions).GetOptionsForPart(table[0].GetPartRow().GetMasterPartState(), table[0].GetPartRow().GetFinishedPieceState(), table[0].GetPartRow().GetIsSubAssemblyComponent());
        markLocation = tmpOptions.Location;
        edgegap = tmpOptions.EdgeGap;
        toolings = tmpOptions.GetToolings();
        angle = tmpOptions.Angle;
      }

      using (Jalvavel.Processes.Plm.PlateAutoMarkProcess process = new Jalvavel.Processes.Plm.PlateAutoMarkProcess())
      {
        // The marking is computed on the project's first part, and the old marking is removed from
        // that same part, which is also where the two-argument overload adds the result.
        Part cam3dCopiedPart = cam3D.ProjectStructure.Parts.GetFirst();
        markingToAdd = process.Run(new Jalvavel.Processes.Plm.PlateAutoMarkProcessRunArgs(cam3dCopiedPart,
                                                                                         null,
                                                                                         edgeGap: edgegap,
                                                                                         location: markLocation,
                                                                                         skipPartOrigin: true,
                                                                                         angle: angle,
                                                                                         toolings: toolings));
        // Without a replacement the temporary marking stays and the caller flags the error.
        if (markingToAdd == null) throw new ArgumentNullException("Marking is null");
        //Supprimer un marquage Temporaire
        cam3dCopiedPart.GetToolings().Remove(marking);
        AddMarking(markingToAdd, cam3D);
      }


    }

    /// <summary>
    /// Attaches a marking to the project's first part. A multiline marking is split by
    /// GetSplitedMultiLineMarking with argument 5 and every resulting piece is added. A single-line
    /// marking is added as a one-element array.
    /// </summary>
    private void AddMarking(PartMarking marking, Cam3D cam3D)
    {
      if (marking == null) throw new ArgumentNullException("Marking is null");
      PartMarking[] splittedMarking = null;
      if (marking != null)
        if (marking.IsMultiline)
          splittedMarking = marking.GetSplitedMultiLineMarking(5);
        else
        {
          splittedMarking = new PartMarking[1];
          splittedMarking[0] = marking;
        }

      if (splittedMarking != null)
        cam3D.ProjectStructure.Parts.GetFirst().AddToolings<PartMarking>(splittedMarking);
    }

    #region Marking methods

    /// <summary>
    /// For a row without auto marks, a marking is created only when every gate passes:
    /// CaniAutoMark, CaniMarkPrimary, a non-null project and row, and either catalog auto-marking
    /// enabled or a default project type. For a row that already has one, the existing marking is
    /// kept and only its point is updated. The force flag is read only in that second branch.
    /// </summary>
    private void DoAutoMarking(int pceId, Nestdet_Row nestdet, Cam3D cam3D, Dictionary<ToolingType, List<Usinage>> machinsageParams, bool force = false)
    {
      // S'il possède déjà un marquage
      if (!nestdet.HaveAutoMarks())
      {
        //Si le maitre le désactive, je sors
        if (CaniAutoMark(pceId, nestdet, cam3D, machinsageParams))
        {
          if (CaniMarkPrimary(pceId))
          {
            if (cam3D != null && nestdet != null)
            {
              if (IsAutoMarkingCatalogPartEnabled(pceId) || nestdet.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.Default)
              {

                AutoMarkTypeOptions options = GetAutoMarkTypeOptions(nestdet.PCE_ID.ToInt32());
                if (options != null)
                {



                  // The part stat is built with None master and finished states. Only the
                  // sub-assembly name and GUID flag come from the row's own stat.
                  AutoMarkPartStat pieceStat = AutoMarkPartStat.GetFromNestDetRow(nestdet, MasterPartState.None, FinishedPieceState.None, nestdet.GetAutoMarkPartStat().SubAssemblyName, nestdet.GetAutoMarkPartStat().HaveGUID);

                  PartMarking marking = null;
                  // Entries are tried in order and blank ones are skipped. The first entry that
                  // yields a marking wins, so later entries act as fallbacks.
                  string[] markingArray = options.GetMarkText(AutoMarkValues.GetFromPartStat(pieceStat));
                  for (int x = 0; x < markingArray.Length; x++)
                  {
                    string markingText = markingArray[x];
                    if (string.IsNullOrWhiteSpace(markingText))
                      continue;
                    // Each attempt runs on a fresh clone, so a failed placement leaves the
                    // original project untouched. The kept marking is then added to the original
                    // project.
                    var tmpCam = cam3D.Clone() as Cam3D;
                    var part = tmpCam.ProjectStructure.Parts.GetFirst();
                    if (part != null)
                    {
                      using (Jalvavel.Processes.Plm.PlateAutoMarkProcess process = new Jalvavel.Processes.Plm.PlateAutoMarkProcess())
                      {
                        // SI un Réglage est plus grand que 0 on lui donne sa valeur sinon on lui donne 0 qui represente mettre selon les reglages por que 0 n est pas permis
                        double heightSet = WsParamGetter.GetMarkingTextSize(pceId);
                        // A configured text size above 0 overrides the options' height. For
                        // example, 4 gives 4, while 0 or -1 falls back to GetMarkingHeight.
                        double? height = heightSet > 0 ? heightSet : options.GetMarkingHeight();

                        string text = ConvertParamAsText(nestdet, markingText);
                        marking = process.Run(new PlateAutoMarkProcessRunArgs(part, text, options.EdgeGap, options.Location, true, height, null, options.GetToolings(), options.Angle));
                        if (marking != null)
                        {
                          marking.Process = options.MarkProcess.ToCam3D();
                          break;
                        }
                      }
                    }
                  }
                  if (marking != null)
                  {
                    AddMarking(marking, cam3D);
                  }
                }
                else
                {
                  OnLog(LogEventType.Warning, "Aucun réglage de marquage trouvés.");
                }
              }
            }
          }
        }
      }
      else
      {

        if (cam3D != null && nestdet != null)
        {
          AutoMarkTypeOptions options = GetAutoMarkTypeOptions(nestdet.PCE_ID.ToInt32());
          if (options != null)
          {

            var part = cam3D.ProjectStructure.Parts.GetFirst();
            var camcopy = cam3D.Clone() as Cam3D;
            var copiedPart = camcopy.ProjectStructure.Parts.GetFirst();
            PartMarking marking = null;
            if (copiedPart != null)
            {
              double heightSet = WsParamGetter.GetMarkingTextSize(pceId);
              // Here a missing or non-positive setting means no height, and then nothing is done
              // unless force is set.
              double? height = heightSet > 0 ? heightSet : (double?)null;

              if (height.HasValue || force)
              {
                var oldmarking = part.GetAutoMark();
                if (oldmarking != null)
                {
                  // Repositioning requires the existing marking to exceed the configured height by
                  // more than 0.5. With a setting of 3, an old height of 3.4 is left alone while 4
                  // is recomputed. Force bypasses this test.
                  if ((height.HasValue && oldmarking.Height > (height.Value + 0.5)) || force)
                  {
                    AutoMarkAngle angle = options.Angle;
                    // When forcing with an Auto angle on a marking whose angle is 0, the default
                    // angle is passed instead of Auto.
                    if (force && options.Angle == AutoMarkAngle.Auto && oldmarking.Angle == 0d)
                    {
                      angle = default;
                    }

                    using (Jalvavel.Processes.Plm.PlateAutoMarkProcess process = new Jalvavel.Processes.Plm.PlateAutoMarkProcess())
                    {
                      // Without a configured height, the old marking's own height is used, which
                      // only happens when forced.
                      marking = process.Run(new PlateAutoMarkProcessRunArgs(copiedPart, null, options.EdgeGap, options.Location, true, height ?? oldmarking.Height, null, options.GetToolings(), angle));


                      if (marking != null && oldmarking != null)
                      {
                        // Only the point is copied onto the existing marking. Its other properties
                        // are not touched here, and the computed marking itself is not added.
                        oldmarking.Point = marking.Point;
                      }
                    }
                  }
                }
              }
            }
          }
          else
          {
            OnLog(LogEventType.Warning, "Aucun réglage de marquage trouvés.");
          }
        }
      }
    }
    /// <summary>
    /// Returns marking options for a piece id, cached per id. On a miss, the id's AutoMarkPartStat
    /// supplies the master, finished and sub-assembly state; these stay None/None/false if the stat
    /// is absent or reading it throws. autoMarkOptions then picks the matching options. Exceptions
    /// are logged and leave a null result, which DoAutoMarking reports as no settings found.
    /// </summary>
    internal override AutoMarkTypeOptions GetAutoMarkTypeOptions(int pceId)
    {
      if (autoMarkTypeOptions == null)
        autoMarkTypeOptions = new Dictionary<int, AutoMarkTypeOptions>();



      AutoMarkTypeOptions options = null;

      // On va chercher les options pour le nestdet courant
      if (autoMarkTypeOptions.ContainsKey(pceId))
        return autoMarkTypeOptions[pceId];
      else
      {
        // Va chercher les infos pour les parts AutoMark
        MasterPartState master = MasterPartState.None;
        FinishedPieceState finish = FinishedPieceState.None;
        bool subAssemblyComponent = false;
        try
        {
          if (this.AutoMarkPartStats != null)
          {
            // If this lookup throws, the catch below logs it and the default states are used.
            AutoMarkPartStat partStat = this.AutoMarkPartStats[pceId];

            if (partStat != null)
            {
              master = partStat.MasterPart;
              finish = partStat.FinishedPiece;
              subAssemblyComponent = partStat.IsSubAssemblyComponent;
            }
          }
          else OnLog(LogEventType.Warning, "autoMarkInfosPerNestdet is null");
        }
        catch (Exception x)
        {
          OnLog(x);
        }

       

        try
        {
          options = this.autoMarkOptions.GetOptionsForPart(master, finish, subAssemblyComponent);

          // The result is cached only when autoMarkOptions is set; otherwise the lookup is
          // repeated on the next call.
          if (autoMarkOptions != null)
            autoMarkTypeOptions[pceId] = options;

        }
        catch (Exception x)
        {
          OnLog(x);
        }
      }


      return options;
    }

    #region bools
    private bool CaniMarkEvac(int pceId)
    {
      return WsParamGetter.IsEvacuationEnabled(pceId);
    }
    /// <summary>
    /// Returns false for a null row. Otherwise it passes the piece length, the width and the
    /// group's trap-door setting to SolrozoHelper.CanEvacuate.
    /// </summary>
    private bool ShouldIMarkEvac(int pceId, string groupName, Nestdet_Row nestdet)
    {
      if (nestdet != null)
        return SolrozoHelper.CanEvacuate(nestdet.PCE_LEN.ToDouble(), nestdet.PCE_WDT.ToDouble(), WsParamGetter.GetEvacuationTrapDoor(pceId, groupName));
      return false;
    }
    /// <summary>
    /// Requires evacuation to be enabled. A maximum weight of 0 means no limit; otherwise the
    /// weight must not exceed it, so a maximum of 50 accepts 50 and rejects 60.
    /// </summary>
    private bool CaniMarkEvacWithWeight(int pceId, double weight)
    {
      bool canMarkEvac = CaniMarkEvac(pceId);
      if (canMarkEvac)
      {
        canMarkEvac = false;
        double maxWeight = WsParamGetter.GetEvacuationMaxWeight(pceId);

        if (canMarkEvac == false && maxWeight == 0d)
          canMarkEvac = true;
        else
          canMarkEvac = (weight <= maxWeight);
      }
      return canMarkEvac;
    }
    /// <summary>
    /// Records the row id in a lazily created list. A row added twice appears twice.
    /// </summary>
    private void AddingNestIdToAlreadySuccessFullyMarked(Nestdet_Row nestdet)
    {
      if (nestdet != null)
      {
        if (_alreadySuccessFullyMarkedNestIds == null)
          _alreadySuccessFullyMarkedNestIds = new List<string>();

        _alreadySuccessFullyMarkedNestIds.Add(nestdet.GetId());
      }
    }
    /// <summary>
    /// True only when point-to-scribing conversion is enabled, the project has no Classic cut, and
    /// HaveGroup with Usinage_Maitre.Aucun returns false.
    /// </summary>
    private bool IsConvertToScribing(int pceId, Nestdet_Row nestdet, Cam3D cam3D)
    {
      if (WsParamGetter.IsConvertPointToScribingEnable(pceId))
      {
        if (CamHasCoupe(ToolingType.Classic, cam3D) == false)
        {
          return !HaveGroup(pceId, Usinage_Maitre.Aucun, nestdet);
        }
      }
      return false;
    }
    /// <summary>
    /// Reads the conversion value for the piece from WsParamGetter.
    /// </summary>
    private double ConvertToScribingValue(int pceId)
    {
      return WsParamGetter.GetConvertPointToScribingValue(pceId);
    }
    #endregion bools

    #endregion Marking methods
}
