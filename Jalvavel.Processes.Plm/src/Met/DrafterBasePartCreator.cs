/*
 * Supports derived part creators that work on one nesting's detail table, which is either passed
 * to the constructor or loaded by Initialize from a nesting id. ManageSameGuid reconciles the
 * NED_GUID of rows that share a WS_ID and PCE_ID, and calls ConvertParamAsText to tell whether a
 * row's markings depend on its own row data and so need their own identifier. SetRotationAllowed
 * then applies rotation settings to the other rows that carry the same GUID.
 * CanEvacuateAfterRotations sorts candidate part rotations by whether they pass a trap door,
 * CheckDoNotMachine prunes a machining dictionary using DoNotMachine toolings, and
 * CanRegenerateModifiedParts decides from a cached choice and asks the user only when that choice
 * requires it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.Extensions;
using NormeLin.Plm.Nestdet;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm.Met {
  public abstract class DrafterBasePartCreator : ApplicationProcess {
    /// <summary>
    /// Implemented by derived creators to supply mark-type options for the given part id;
    /// ManageSameGuid calls it once per row it inspects.
    /// </summary>
    internal abstract Jalvavel.Processes.Plm.PartAction.Actions.AutoMarkTypeOptions GetAutoMarkTypeOptions(int pceId);
    private NormeLin.Plm.Nestdet.Nestdet_Table nestdetTable;
    public NormeLin.Plm.Nestdet.Nestdet_Table NestdetTable {
      get {
        return nestdetTable;
      }
      private set {
        nestdetTable = value;
      }
    }
    /// <summary>
    /// Lazily resolved: while the stored value is Undefined, it is read from Param.MetAutoPartGen
    /// (true gives Automatic, false gives Question). Once a dialog answer stores AllYes or AllNo,
    /// the parameter is no longer consulted.
    /// </summary>
    private DrafterBasePartCreator.RegenerationChoice CurrentRegenerationChoice {
      get {
        if (currentRegenerationChoice == DrafterBasePartCreator.RegenerationChoice.Undefined) {
          if (ValvoNia.Base.Param.MetAutoPartGen==true) {
            currentRegenerationChoice = DrafterBasePartCreator.RegenerationChoice.Automatic;
          }
          else if (ValvoNia.Base.Param.MetAutoPartGen==false) {
            currentRegenerationChoice = DrafterBasePartCreator.RegenerationChoice.Question;
          }
        }
        return currentRegenerationChoice;
      }
      set {
        currentRegenerationChoice = value;
      }
    }
    private DrafterBasePartCreator.RegenerationChoice currentRegenerationChoice = DrafterBasePartCreator.RegenerationChoice.Undefined;
    public DrafterBasePartCreator(NormeLin.Plm.Nestdet.Nestdet_Table nestdetTable) {
      NestdetTable = nestdetTable;
    }
    /// <summary>
    /// Loads the table only when none was given to the constructor, so calling it again with
    /// another nesting id keeps the existing table. SetRotationAllowed with sameManaged and
    /// ManageSameGuid both need the table to be set first.
    /// </summary>
    internal void Initialize(int nestingId) {
      if (NestdetTable==null) {
        NestdetTable = Nestdet_Factory.GetByNesId(nestingId, true, true);
      }
    }
    /// <summary>
    /// Returns the text unchanged when it is null or empty, or when it lacks the placeholder
    /// marker. Otherwise each dictionary key found in the text is replaced by the matching row
    /// field, for example the Part key by PCE_NAM. Callers compare the result with the input: a
    /// difference means the marking depends on row data.
    /// </summary>
    internal string ConvertParamAsText(NormeLin.Plm.Nestdet.Nestdet_Row nestdetRow, string marquage) {
      if (!(string.IsNullOrEmpty(marquage))) {
        if (marquage.Contains(global::abc.lch(31721))) {
          foreach (var pair in Jalvavel.Processes.Plm.PartAction.Actions.AutoMarkTypeOptions.GetDicParameterValue()) {
            if (marquage.Contains(pair.Key)) {
              Jalvavel.Processes.Plm.PartAction.Actions.MarkNameType model = pair.Value;
              switch (model) {
                case Jalvavel.Processes.Plm.PartAction.Actions.MarkNameType.Phase:
                  marquage = marquage.Replace(pair.Key, nestdetRow.FAS_NAM.ToString());
                  break;
                case Jalvavel.Processes.Plm.PartAction.Actions.MarkNameType.Job:
                  marquage = marquage.Replace(pair.Key, nestdetRow.JOB_NAM.ToString());
                  break;
                case Jalvavel.Processes.Plm.PartAction.Actions.MarkNameType.AssemblyComment1:
                  marquage = marquage.Replace(pair.Key, nestdetRow.ASS_TYP.ToString());
                  break;
                case Jalvavel.Processes.Plm.PartAction.Actions.MarkNameType.AssemblyComment2:
                  marquage = marquage.Replace(pair.Key, nestdetRow.ASS_ENC.ToString());
                  break;
                case Jalvavel.Processes.Plm.PartAction.Actions.MarkNameType.AssemblyComment3:
                  marquage = marquage.Replace(pair.Key, nestdetRow.ASS_CMT3.ToString());
                  break;
                case Jalvavel.Processes.Plm.PartAction.Actions.MarkNameType.Drawing:
                  marquage = marquage.Replace(pair.Key, nestdetRow.DWG_NAM.ToString());
                  break;
                case Jalvavel.Processes.Plm.PartAction.Actions.MarkNameType.Assembly:
                  marquage = marquage.Replace(pair.Key, nestdetRow.ASS_NAM.ToString());
                  break;
                case Jalvavel.Processes.Plm.PartAction.Actions.MarkNameType.Part:
                  marquage = marquage.Replace(pair.Key, nestdetRow.PCE_NAM.ToString());
                  break;
              }
            }
          }
          return marquage;
        }
      }
      return marquage;
    }
    /// <summary>
    /// Rows with the same WS_ID and PCE_ID are expected to share one GUID unless their markings
    /// differ per row. bradavanGuid spans all groups, so any GUID is kept by at most one claimant
    /// and later claimants get a fresh Guid. Any exception is logged and swallowed, which can leave
    /// GUIDs partly updated.
    /// </summary>
    internal void ManageSameGuid(List<NormeLin.Plm.Nestdet.Nestdet_Row> bradavanNestDetRow) {
      try {
        OnLog(LogEventType.Info,global::abc.lch(31625),"");
        if (bradavanNestDetRow.Count > 0) {
          // Group key combines WS_ID and PCE_ID as text, so two input rows fall into one group
          // only when both ids match.
          var groupByNestdet = bradavanNestDetRow.GroupBy(nd => string.Format(global::abc.lch(31723),((NormeLin.Plm.Nestdet.Nestdet_Base_Row)(nd)).WS_ID.ToString(), ((NormeLin.Plm.Nestdet.Nestdet_Base_Row)(nd)).PCE_ID.ToString()));
          var bradavanGuid = new List<string>();
          foreach (var sameWsPceNd in groupByNestdet) {
            object nedGuid;
            // The reference row comes from the whole NestdetTable, not from the group; a group
            // with no matching table row is skipped entirely.
            NormeLin.Plm.Nestdet.Nestdet_Row samePart = NestdetTable.FirstOrDefault(nd => string.Format(global::abc.lch(31715),((NormeLin.Plm.Nestdet.Nestdet_Base_Row)(nd)).WS_ID.ToString(), ((NormeLin.Plm.Nestdet.Nestdet_Base_Row)(nd)).PCE_ID.ToString()) == sameWsPceNd.Key);
            if (samePart != null) {
              nedGuid = samePart.NED_GUID;
              // bradavanGuid collects every GUID already handed out in this pass. When a reference
              // row's GUID was already claimed by an earlier group, it is regenerated so that two
              // groups never share an identifier.
              if (!bradavanGuid.Contains(nedGuid.ToString())) {
                bradavanGuid.Add(nedGuid.ToString());
              }
              else {
                samePart.NED_GUID = Guid.NewGuid();
                nedGuid = samePart.NED_GUID;
                bradavanGuid.Add(nedGuid.ToString());
              }
              var hasOtherGuid = false;
              // Only group members on the same WS_ID as the reference and with a different GUID
              // are reconsidered here; members already carrying the reference GUID are left as
              // they are.
              foreach (var nd in sameWsPceNd.Where(nd => ((object)nd.NED_GUID).ToString() != nedGuid.ToString() && nd.WS_ID.ToInt32(0) == samePart.WS_ID.ToInt32(0))) {
                hasOtherGuid = true;
                var isCamChanged = true;
                if (nd != null) {
                  var product = nd;
                  // The cam is cloned, so reading its markings does not alter the row's own
                  // geometry.
                  var cam = (ValvoNia.Cad.Cam3D.Cam3D)product.GetManager()?.GetCam3D(NormeLin.Cam3DUpdateLevel.Graphics)
                      .Clone();
                  if (cam != null) {

                    var markings = cam.Toolings.Parts.Markings;
                    var options = GetAutoMarkTypeOptions(product.PCE_ID.ToInt32(0));
                    if (markings != null) {
                      foreach (var marking in markings) {
                        // A marking that changes under placeholder substitution makes this row
                        // part-specific. It then keeps its own GUID, or gets a new one if that
                        // GUID is already claimed, and stops merging with the reference.
                        if (!ConvertParamAsText(product, marking.Text).Equals(marking.Text, StringComparison.OrdinalIgnoreCase)) {
                          isCamChanged = false;
                          if (!bradavanGuid.Contains(((object)product.NED_GUID).ToString())) {
                            bradavanGuid.Add(((object)product.NED_GUID).ToString());
                          }
                          else {
                            product.NED_GUID = Guid.NewGuid();
                            bradavanGuid.Add(((object)product.NED_GUID).ToString());
                          }
                          break;
                        }
                      }
                    }
                  }

                  // Reached when no marking is part-specific or no cam was found; the row adopts
                  // the reference GUID and its graphics are refreshed.
                  if (isCamChanged) {
                    nd.NED_GUID = nedGuid;
                    product.GetCam3DRowManager()
                        ?.UpdateGraphics(true);
                    OnLog(LogEventType.Info,nd.GetDisplayName() + global::abc.lch(31661) + nedGuid, "");
                  }
                }
              }
              // Runs only when every same-workstation member already shared the reference GUID. It
              // then splits rows whose markings are part-specific.
              if (hasOtherGuid == false) {
                List<NormeLin.Plm.Nestdet.Nestdet_Row> bradavanSameNestdetRow=new List<NormeLin.Plm.Nestdet.Nestdet_Row>();
                foreach (var nd in sameWsPceNd) {
                  if (nd != null) {
                    bradavanSameNestdetRow.Add(nd);
                  }
                }
                // Needs at least two non-null rows that all carry one identical GUID; a single
                // row, or rows already holding different GUIDs, are left untouched.
                if (bradavanSameNestdetRow.Count>1) {
                  if (bradavanSameNestdetRow.Select(d => ((object)d.NED_GUID).ToString()).Distinct().Count()==1) {
                    foreach (var nd in bradavanSameNestdetRow) {
                      var product = nd;
                      var cam = (ValvoNia.Cad.Cam3D.Cam3D)product.GetManager()?.GetCam3D(NormeLin.Cam3DUpdateLevel.Graphics)
                          .Clone();
                      if (cam != null) {

                        var markings = cam.Toolings.Parts.Markings;
                        var options = GetAutoMarkTypeOptions(product.PCE_ID.ToInt32(0));
                        if (markings != null) {
                          foreach (var marking in markings) {
                            if (!ConvertParamAsText(product, marking.Text).Equals(marking.Text, StringComparison.OrdinalIgnoreCase)) {
                              // The first row keeps the shared GUID, because it is not yet in
                              // bradavanGuid. Each later row with part-specific markings finds that
                              // GUID taken and receives a new one.
                              if (!bradavanGuid.Contains(((object)product.NED_GUID).ToString())) {
                                bradavanGuid.Add(((object)product.NED_GUID).ToString());
                              }
                              else {
                                product.NED_GUID = Guid.NewGuid();
                                bradavanGuid.Add(((object)product.NED_GUID).ToString());
                              }
                              break;
                            }
                          }
                        }

                      }

                    }
                  }
                }
              }
            }
          }
        }
      }
      catch (Exception ex) {
        OnLog(ex, "");
      }

    }
    /// <summary>
    /// Throws when trapDoor is null. Both out lists start null and stay null when nestdet is null
    /// or the part has no Outline contour. The return is true only when at least one rotation
    /// passes the trap door.
    /// </summary>
    internal bool CanEvacuateAfterRotations(TrapDoor trapDoor, Nestdet_Row nestdet, ValvoNia.Cad.Cam3D.Cam3D partCam, out List<Tuple<double, double, double>> possibleRotations, out List<Tuple<double, double, double>> unallowedRotations) {
      if (trapDoor==null) {
        throw new Exception(global::abc.lch(30817));
      }
      possibleRotations=null;
      unallowedRotations=null;
      if (nestdet!=null) {
        var platMaster = partCam.Toolings.Parts.Contours.FirstOrDefault(contour => contour.Type==PartContourType.Outline);
        if (platMaster!=null) {
          // The trap door sizes are widened by 0.000001 so that a part exactly the size of the
          // door is not rejected through floating-point rounding.
          possibleRotations=platMaster.GetRotations((trapDoor.Length+0.000001), trapDoor.Width+0.000001, out unallowedRotations);
          if (possibleRotations!=null&&possibleRotations.Count>0) {
            List<Tuple<double, double, double>> bradavanRotation = new List<Tuple<double, double, double>>(possibleRotations);
            // Adds the unrotated entry (0, PCE_LEN, PCE_WDT) in front. Every candidate, including
            // those GetRotations already accepted, is then checked again with
            // SolrozoHelper.CanEvacuate on its second and third items.
            bradavanRotation.Insert(0, Tuple.Create(0d, nestdet.PCE_LEN.ToDouble(0), nestdet.PCE_WDT.ToDouble(0)));
            // possibleRotations is rebuilt from scratch, whereas unallowedRotations keeps what
            // GetRotations put in it and only gains entries.
            possibleRotations=new List<Tuple<double, double, double>>();
            foreach (var currentRotation in bradavanRotation) {
              List<Tuple<double, double, double>> rotations;
              if (SolrozoHelper.CanEvacuate(currentRotation.Item2, currentRotation.Item3, trapDoor)) {
                rotations=possibleRotations;
              }
              else {
                rotations=unallowedRotations;
              }
              // Exact tuple equality removes duplicates. If GetRotations already returned (0, L,
              // W), the inserted copy is classified first and the later identical entry is
              // skipped.
              if (!rotations.Any(rot => rot.Item1==currentRotation.Item1&&rot.Item2==currentRotation.Item2&&rot.Item3==currentRotation.Item3)) {
                rotations.Add(currentRotation);
              }
            }
          }
        }
      }
      return possibleRotations!=null&&possibleRotations.Count>0;
    }
    /// <summary>
    /// Automatic and AllYes return true at once, and AllNo returns false at once. Any other choice
    /// shows a Yes/No dialog for the named part.
    /// </summary>
    internal bool CanRegenerateModifiedParts(string partName) {
      if (CurrentRegenerationChoice==DrafterBasePartCreator.RegenerationChoice.AllYes||CurrentRegenerationChoice==DrafterBasePartCreator.RegenerationChoice.Automatic) {
        return true;
      }
      else if (CurrentRegenerationChoice!=DrafterBasePartCreator.RegenerationChoice.AllNo) {
        bool result = false;
        // result is read after OnInvokeMethod returns, so the returned value reflects the answer
        // only if the delegate has run by then; otherwise it stays false.
        OnInvokeMethod(new MethodInvoker(delegate {
          var messageBoxResult = ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord(global::abc.lch(31739)) + global::abc.lch(31735) + partName + global::abc.lch(31658), ValvoNia.Base.Traduction.TradWord(global::abc.lch(31395)), ValvoNia.Base.Enums.SP_Message_Image.Question, "", MessageBoxButtons.YesNo, true);

          if (messageBoxResult.Item1==DialogResult.Yes) {
            result=true;
            // The second value of the dialog result, when set, turns this answer into AllYes for
            // every later call, so the dialog is not shown again.
            if (messageBoxResult.Item2) {
              CurrentRegenerationChoice=DrafterBasePartCreator.RegenerationChoice.AllYes;
            }

          }
          else if (messageBoxResult.Item1==DialogResult.No) {
            // Likewise stores AllNo, so later calls return false without asking.
            if (messageBoxResult.Item2) {
              CurrentRegenerationChoice=DrafterBasePartCreator.RegenerationChoice.AllNo;
            }

            result=false;
          }
        }));
        return result;
      }
      return false;
    }
    /// <summary>
    /// Mutates usinageDic in place. It returns false, leaving the dictionary unchanged, when
    /// partCam is null or no DoNotMachine tooling has a type that is a key in the dictionary.
    /// Otherwise it returns true after pruning.
    /// </summary>
    protected bool CheckDoNotMachine(ValvoNia.Cad.Cam3D.Cam3D partCam, Dictionary<ValvoNia.Cad.Cam3D.ToolingType, List<ValvoNia.Base.Enums.Usinage>> usinageDic) {
      bool result = false;
      if (partCam==null) {
        return result;
      }
      result=partCam.Toolings.Parts.Any(partToolings => partToolings.Any(partTooling => partTooling.Status==ToolingStatus.DoNotMachine&&usinageDic.ContainsKey(partTooling.ToolingType)));
      if (!result) {
        return result;
      }
      foreach (var item in partCam.Toolings.Parts.PartToolings) {
        foreach (PartTooling partTooling in item) {
          if (partTooling.Status==ValvoNia.Cad.Cam3D.ToolingStatus.DoNotMachine) {
            if (usinageDic.TryGetValue(partTooling.ToolingType, out var listUsi)) {
              ValvoNia.Base.Enums.Usinage? usinage = null;
              // Only holes and markings map to a Usinage; other tooling types leave usinage null
              // and change nothing.
              switch (partTooling.ToolingType) {
                case ValvoNia.Cad.Cam3D.ToolingType.Hole:
                  usinage=NormeLin.Plm.PartTool.PartTool_Factory.GetUsiForHoles(((ValvoNia.Cad.Cam3D.Toolings.PartHole)partTooling).GetCamHoleType());
                  break;
                case ValvoNia.Cad.Cam3D.ToolingType.Marking:
                  usinage=NormeLin.Plm.PartTool.PartTool_Factory.GetUsiForMarkings(((ValvoNia.Cad.Cam3D.Toolings.PartMarking)partTooling).GetCamMarkingType());
                  break;
              }
              if (usinage!=null) {
                int indexOfUSi = listUsi.IndexOf(usinage.Value);
                // Removal depends on where the machining sits in its list. For a Hole list [A, B],
                // a tooling mapping to B leaves [A]; a later tooling mapping to A is at index 0
                // and removes the whole Hole entry, even if other entries were still listed. A
                // machining that is not in the list (index -1) changes nothing.
                if (indexOfUSi==0) {
                  ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, (global::abc.lch(30779) + usinage.ToString()).SurroundWith(global::abc.lch(32707)));
                  // After a key is removed, later DoNotMachine toolings of that type fail
                  // TryGetValue and are skipped.
                  usinageDic.Remove(partTooling.ToolingType);
                }
                else if (indexOfUSi > 0) {
                  listUsi.Remove(usinage.Value);
                  ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, (global::abc.lch(30779) + usinage.ToString()).SurroundWith(global::abc.lch(32707)));
                  if (listUsi.Count==0) {
                    usinageDic.Remove(partTooling.ToolingType);
                  }
                }
              }
            }
          }
        }
      }
      return result;
    }
    /// <summary>
    /// With sameManaged, the same change also goes to every other table row with the same PCE_ID, a
    /// different NED_ID and the same GUID text. NestdetTable must therefore be set beforehand.
    /// </summary>
    protected void SetRotationAllowed(NormeLin.Plm.Nestdet.Nestdet_Row nestdet_Row, bool rotationAllowed, bool sameManaged, bool changeAllowed=false, bool keepR90=false) {
      if (rotationAllowed) {
        nestdet_Row.AllowRotation();
        if (sameManaged) {
          foreach (NormeLin.Plm.Nestdet.Nestdet_Row n in NestdetTable) {
            if (n.PCE_ID.ToInt32(0) != nestdet_Row.PCE_ID.ToInt32(0)) {
              continue;
            }
            if (n.NED_ID.ToInt32(0) == nestdet_Row.NED_ID.ToInt32(0)) {
              continue;
            }
            if (((object)n.NED_GUID).ToString()!=((object)nestdet_Row.NED_GUID).ToString()) {
              continue;
            }
            n.AllowRotation();
          }
        }
      }
      else {
        // Without changeAllowed, NWP_ROT is set to 3, and NWP_R90 is also set to 3 unless keepR90
        // is given; an error is then logged. With changeAllowed, both fields are reset to 0
        // instead.
        if (changeAllowed==false) {
          nestdet_Row.NWP_ROT=3;
          if (keepR90==false) {
            nestdet_Row.NWP_R90=3;
          }

          // RefreshAutorisation runs after both fields are written, so it sees the final pair of
          // values.
          nestdet_Row.RefreshAutorisation();
          ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, nestdet_Row.GetDisplayName() + global::abc.lch(32490) + (keepR90==true? global::abc.lch(32496):""));
        }
        else {
          nestdet_Row.NWP_ROT=0;
          nestdet_Row.NWP_R90=0;
          nestdet_Row.RefreshAutorisation();
        }
        if (sameManaged) {
          // Sibling rows get the same field values as the source row. The log entry for each
          // sibling still carries the source row's display name.
          foreach (NormeLin.Plm.Nestdet.Nestdet_Row n in NestdetTable) {
            if (n.NED_ID.ToInt32(0) == nestdet_Row.NED_ID.ToInt32(0)) {
              continue;
            }
            if (n.PCE_ID.ToInt32(0) != nestdet_Row.PCE_ID.ToInt32(0)) {
              continue;
            }
            if (((object)n.NED_GUID).ToString()!=((object)nestdet_Row.NED_GUID).ToString()) {
              continue;
            }

            {
              if (changeAllowed==false) {
                n.NWP_ROT=3;
                if (keepR90==false) {
                  n.NWP_R90=3;
                }

                n.RefreshAutorisation();
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, nestdet_Row.GetDisplayName() + global::abc.lch(32490) + (keepR90==true? global::abc.lch(32496):""));
              }
              else {
                n.NWP_ROT=0;
                n.NWP_R90=0;
                n.RefreshAutorisation();
              }
            }

          }
        }
      }
    }
    private enum RegenerationChoice : int {
      Undefined = -1,
      Automatic = 0,
      Question = 1,
      AllYes = 2,
      AllNo = 3,
    }
  }
}
