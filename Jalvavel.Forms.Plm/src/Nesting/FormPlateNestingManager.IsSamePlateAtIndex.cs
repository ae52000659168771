/*
 * Small holder classes that each capture one or a few values (a row, an id, a material, a name, or
 * the owning form) and expose short predicate or action methods over them, shaped to be passed as
 * delegates to queries, event handlers and background workers. Each predicate compares a candidate
 * row or object against the captured value, often after converting both sides with ToInt32(0) or
 * ToString so that differently stored column values compare as numbers or text. A few scopes hold
 * the owning FormPlateNestingManager and forward to its methods, such as saving, toggling the
 * preview panel or running the nesting steps. The methods read their fields when they are invoked,
 * not when the delegate is made, so the fields must be assigned first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Profile;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestBar_Tool;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nestdet_Ws_Tool;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WsPlateGap;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Met;
using PlateOffcutDirRow = NormeLin.Plm.PlateOffcutDir.PlateOffcut_Row;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        private sealed partial class afx
        {
            /// <summary>
            /// True only when the cutting has a bar row, a non-null BAR_GUID whose text equals the
            /// name of abyh.plateNesting, and a BAR_IDX that converts to this instance's idx, with
            /// 0 passed to ToInt32 as the default.
            /// </summary>
            internal bool IsSamePlateAtIndex(OptimizeCutting oc)
            {
                // The null checks come first so the short-circuiting && stops before
                // BAR_GUID.ToString() can run on a null value.
                return oc.NestBarRow != null
                    && oc.BAR_GUID != null
                    && oc.BAR_GUID.ToString() == abyh.plateNesting.Name
                    && oc.BAR_IDX.ToInt32(0) == idx;
            }
        }

        /// <summary>
        /// Captures a bar index and the plate-nesting scope, so a query can pick the cuttings of
        /// one plate that come after a given index.
        /// </summary>
        private sealed class SamePlateAfterIndexScope
        {
            public int barIdx;
            public afw plateNestingScope;
            public Func<OptimizeCutting, bool> samePlateAfterIndexPredicate;

            internal bool IsSamePlateAfterIndex(OptimizeCutting oc)
            {
                // The strict > leaves out the cutting at barIdx itself. With barIdx 2, BAR_IDT
                // values 3 and 4 pass and 2 does not. plateNestingScope must be set before this
                // runs, because the plate is read through it at call time.
                return oc.IsEqualTo(plateNestingScope.plateNesting) && oc.BAR_IDT.ToInt32(0) > barIdx;
            }
        }

        private sealed class NeststkScope
        {
            public Neststk_Row neststkRow;

            /// <summary>
            /// Both PLO_ID values go through ToInt32(0), so rows match on the numeric id even if
            /// the two columns hold it in different stored forms.
            /// </summary>
            internal bool IsSameOffcut(PlateOffcut_Row row)
            {
                return row.PLO_ID.ToInt32(0) == neststkRow.PLO_ID.ToInt32(0);
            }
        }

        private sealed class MaterialRootScope
        {
            public MaterialData md;
            public Func<OptimizeCutting, bool> rootNamePredicate;

            /// <summary>
            /// Matches cuttings whose plate root name equals the captured material's root name,
            /// using ordinary string equality, which is case-sensitive.
            /// </summary>
            internal bool HasMaterialRootName(OptimizeCutting oc)
            {
                return oc.GetPlateRootName() == md.GetRootName();
            }
        }

        private sealed class OcViewRowScope
        {
            public OptimizeCuttingViewRow ocViewRow;

            /// <summary>
            /// Workstation ids are compared as integers after ToInt32(0) on both the workstation
            /// row and the captured view row.
            /// </summary>
            internal bool IsSameWs(Ws_Row wsRow)
            {
                return wsRow.WS_ID.ToInt32(0) == ocViewRow.WS_ID.ToInt32(0);
            }

            /// <summary>
            /// Uses string.StartsWith with a single argument, which is culture-sensitive. The
            /// captured view row's BAR_GUID text is the longer string, and the material's bar
            /// prefix is what it must begin with.
            /// </summary>
            internal bool MatchesBarPrefix(MaterialData md)
            {
                return ocViewRow.BAR_GUID.ToString().StartsWith(md.GetBarPrefix());
            }
        }

        private sealed class OptimizeCuttingScope
        {
            public OptimizeCutting oc;

            /// <summary>
            /// Compares the candidate's NED_ID with the NED_ID of the nest detail row under the
            /// first child of the captured cutting, so that cutting is expected to have at least
            /// one child row with a NestDetRow.
            /// </summary>
            internal bool IsFirstNestdet(Nestdet_Row ndt)
            {
                return ndt.NED_ID.ToInt32(0) == oc.ChildRows.FirstOrDefault().NestDetRow.NED_ID.ToInt32(0);
            }
        }

        private sealed class WsIdSrcScope
        {
            public int wsIdSrc;

            internal bool IsSourceWs(Ws_Row wsRow)
            {
                // True for the workstation row whose id equals the captured source workstation id
                // wsIdSrc.
                return wsRow.WS_ID.ToInt32(0) == wsIdSrc;
            }
        }

        private sealed class AutoPlateNestingScope
        {
            public List<PlateNesting> plateNestings;
            public FormPlateNestingManager owner;
            public AutoPlateNesting autoPlateNesting;

            /// <summary>
            /// Completion handler for the auto-nesting worker. It first copies the PlateNestings
            /// result into this scope so the caller can read plateNestings afterwards, and then
            /// passes the run's RunExceptions to the owner's abom.
            /// </summary>
            internal void OnAutoPlateNestingCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                plateNestings = autoPlateNesting.PlateNestings;
                owner.abom(autoPlateNesting.RunExceptions);
            }
        }

        private sealed class MaterialDataRootScope
        {
            public MaterialData materialData;
            public Func<OptimizeCutting, bool> rootNamePredicate;

            internal bool HasMaterialRootName(OptimizeCutting oc)
            {
                return oc.GetPlateRootName() == materialData.GetRootName();
            }
        }

        private sealed class NestingInfoScope
        {
            public NestingInfos nestingInfo;

            internal bool IsNestingOfInfo(PlateNesting pn)
            {
                // Plate nestings are matched to the captured info by comparing the nesting's Key
                // with the info's Code.
                return pn.Key == nestingInfo.Code;
            }
        }

        private sealed class WsParamScope
        {
            public int wsId;

            internal bool MatchesFirstParamName(WSPARAM_Row r)
            {
                // Matches parameter rows of the captured workstation whose WPL_NAM equals a name
                // obtained from aps.aicm. MatchesSecondParamName is identical except for the key
                // passed to aps.aicm.
                return r.WS_ID.ToInt32(0) == wsId && r.WPL_NAM.ToString() == global::aps.aicm(480810);
            }

            internal bool MatchesSecondParamName(WSPARAM_Row r)
            {
                return r.WS_ID.ToInt32(0) == wsId && r.WPL_NAM.ToString() == global::aps.aicm(480770);
            }
        }

        private sealed class LauncherScope
        {
            public TelsazoProgramLaucher laucher;

            /// <summary>
            /// Adapts the launcher to an EventArgs handler signature. Sender and arguments are
            /// ignored and the captured launcher's Run is called.
            /// </summary>
            internal void RunLauncher(object sender, EventArgs e)
            {
                laucher.Run();
            }
        }

        private sealed class DocViewerScope
        {
            public DocViewerApplicationProxy docViewer;
            public string args;
            public BackGroundWorkerForm bgwProcess;

            /// <summary>
            /// DoWork body for the background worker. It reports progress -1 before launching and
            /// 100 afterwards. In a 32-bit process it calls the viewer object's Run directly. In a
            /// 64-bit process it goes through ActcutManager.WaitRunSolrozoProcess with the viewer
            /// proxy. In both branches args is passed through DoubleQuotes.
            /// </summary>
            internal void RunDocViewer(object senderBgw, DoWorkEventArgs eBgw)
            {
                bgwProcess.ReportProgress(-1);
                if (!Environment.Is64BitProcess)
                {
                    docViewer.Obj.Run(args.DoubleQuotes(), -1, true, false);
                }
                else
                {
                    ActcutManager.WaitRunSolrozoProcess<IDocViewerApplication>(args.DoubleQuotes(), true, docViewer);
                }
                bgwProcess.ReportProgress(100);
            }
        }

        private sealed class MaterialDataRootNameScope
        {
            public MaterialData materialData;

            internal bool HasMaterialRootName(OptimizeCutting oc)
            {
                return oc.GetPlateRootName() == materialData.GetRootName();
            }
        }

        private sealed class BarIdScope
        {
            public int barId;

            internal bool HasBarId(OptimizeCutting item)
            {
                // Reads item.NestBarRow without a null check, so every cutting tested must carry a
                // bar row.
                return item.NestBarRow.BAR_ID.ToInt32(0) == barId;
            }
        }

        private sealed class PlateNestingScope
        {
            public PlateNesting pn;

            internal bool IsSamePlate(OptimizeCutting oc)
            {
                // Plate identity is decided by OptimizeCutting.IsEqualTo against the captured
                // plate nesting, not by comparing names or ids here.
                return oc.IsEqualTo(pn);
            }
        }

        private sealed class OptimizeCuttingBarScope
        {
            public OptimizeCutting oc;

            internal bool HasSameBarId(PlateNesting pn)
            {
                // Matches a plate nesting whose BarId equals the captured cutting's bar-row BAR_ID
                // converted with ToInt32(0).
                return pn.BarId == oc.NestBarRow.BAR_ID.ToInt32(0);
            }
        }

        private sealed class MaterialBarPrefixScope
        {
            public MaterialData materialData;

            internal bool HasBarPrefix(NestBar_Row bar)
            {
                // BAR_GUID is read with ToStringValue using string.Empty as its default, unlike
                // the scopes that call ToString, before testing the material's bar prefix.
                return bar.BAR_GUID.ToStringValue(string.Empty).StartsWith(materialData.GetBarPrefix());
            }
        }

        private sealed class PlateBarIdScope
        {
            public int barId;

            internal bool HasBarId(PlateNesting pn)
            {
                return pn.BarId == barId;
            }
        }

        private sealed class MaterialNedIdsScope
        {
            public MaterialData md;
            public Action<int> addNedIdAction;

            /// <summary>
            /// AddNedId adds an id only if NedIds does not already contain it, so repeated calls
            /// with the same id leave a single entry.
            /// </summary>
            internal void AddNedId(int nedId)
            {
                if (!md.NedIds.Contains(nedId))
                {
                    md.NedIds.Add(nedId);
                }
            }

            internal void RemoveNedId(int nedId)
            {
                md.NedIds.Remove(nedId);
            }
        }

        private sealed class NestdetGuidScope
        {
            public string guid;

            internal bool HasGuid(Nestdet_Row nd)
            {
                // Compares GUID text with ordinal case-insensitive equality, so upper-case and
                // lower-case renderings of the same GUID match.
                return nd.NED_GUID.ToString().Equals(guid, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class PartGuidScope
        {
            public string guid;

            internal bool HasGuid(Nestdet_Row nd)
            {
                return nd.NED_GUID.ToString().Equals(guid, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class PlateNestingMatchScope
        {
            public PlateNesting plateNesting;

            internal bool IsSamePlate(OptimizeCutting oc)
            {
                return oc.IsEqualTo(plateNesting);
            }
        }

        private sealed class OffcutBarScope
        {
            public OptimizeCutting optimizeCutting;
            public Predicate<PlateOffcut_Row> sameBarPredicate;

            internal bool IsOffcutOfBar(PlateOffcut_Row item)
            {
                // An offcut belongs to the captured cutting when its BAR_ID equals that cutting's
                // bar-row BAR_ID, both converted with ToInt32(0).
                return item.BAR_ID.ToInt32(0) == optimizeCutting.NestBarRow.BAR_ID.ToInt32(0);
            }
        }

        private sealed class PlateOffcutScope
        {
            public PlateOffcut_Row plateOffcut;

            internal bool IsDirOfOffcut(PlateOffcutDirRow p)
            {
                // Links an offcut-directory row to the captured offcut by comparing the
                // directory's NST_GUID text, read with a null default, against the offcut's
                // PLO_NAM text.
                return p.NST_GUID.ToStringValue(null) == plateOffcut.PLO_NAM.ToString();
            }
        }

        private sealed class PlateOffcutDirScope
        {
            public PlateOffcutDirRow plateOffcutDir;

            internal bool HasDirBarId(NestBar_Row b)
            {
                return b.BAR_ID.ToInt32(0) == plateOffcutDir.BAR_ID.ToInt32(0);
            }
        }

        private sealed class BarRowScope
        {
            public NestBar_Row barRow;

            internal bool IsSameBar(NestBar_Row b)
            {
                // IsSameBar and IsSameBarGuid run the same BAR_GUID text comparison against the
                // captured bar row.
                return b.BAR_GUID.ToString() == barRow.BAR_GUID.ToString();
            }

            internal bool IsSameBarGuid(NestBar_Row b)
            {
                return b.BAR_GUID.ToString() == barRow.BAR_GUID.ToString();
            }
        }

        private sealed class OffcutFileScope
        {
            public int barId;
            public PlateOffcutDirScope plateOffcutDirScope;

            internal bool IsOffcutOfFile(PlateOffcut_Row plate)
            {
                // An offcut matches when its PLO_NAM equals the directory row's FILENAME stripped
                // of folder and extension. For example, a FILENAME of "dir\P7.nst" gives "P7". Its
                // BAR_ID must also equal barId or be DBNull, so offcuts with no bar id also match.
                // plateOffcutDirScope must be set before use.
                return plate.PLO_NAM.ToString() == Path.GetFileNameWithoutExtension(plateOffcutDirScope.plateOffcutDir.FILENAME.ToString())
                    && (plate.BAR_ID.ToInt32(0) == barId || plate.BAR_ID == DBNull.Value);
            }
        }

        private sealed class MaterialPrefixScope
        {
            public MaterialData md;

            internal bool HasMaterialPrefix(NestBar_Row bar)
            {
                return bar.BAR_GUID.ToStringValue(string.Empty).StartsWith(md.GetBarPrefix());
            }
        }

        private sealed class NestdetPlateGapScope
        {
            public Nestdet_Row nestdetRow;

            internal bool IsPlateGapOfNestdet(WsPlateGap_Row wspgRow)
            {
                // All three conditions must hold in turn: the same workstation, a gap material
                // code equal to the detail's CALC_MAT_COD_ID, and a thickness difference strictly
                // below Param.ProfileThicknessTolerance. If that tolerance were 0.01, gap
                // thickness 5.004 against a part of 5.0 would match, while 5.01 would not.
                if (wspgRow.WS_ID.ToInt32(0) == nestdetRow.WS_ID.ToInt32(0))
                {
                    if (wspgRow.MAT_COD_ID.ToInt32(0) == nestdetRow.CALC_MAT_COD_ID.ToInt32(0))
                    {
                        return Math.Abs(wspgRow.MCTH_THK.ToDouble(0d) - nestdetRow.GetThickness()) < Param.ProfileThicknessTolerance;
                    }
                }
                // Reached when the workstation or the material code differs, so a thickness match
                // alone never selects a gap row.
                return false;
            }
        }

        private sealed class NstIdScope
        {
            public int nstId;

            internal bool HasNstId(OptimizeCutting match)
            {
                // Reads match.NestDorrevikRow directly, so every cutting tested must have that row
                // set.
                return match.NestDorrevikRow.NST_ID.ToInt32(0) == nstId;
            }
        }

        private sealed class PartGuidToolScope
        {
            public string partGuid;

            internal bool IsToolOfPart(Nestdet_Ws_Tool_Row row)
            {
                // The DBNull test comes first, so tool rows without a part GUID are rejected
                // before any text comparison. The comparison itself ignores case using the
                // invariant culture.
                return row.NED_GUID != DBNull.Value && partGuid.Equals(row.NED_GUID.ToString(), StringComparison.InvariantCultureIgnoreCase);
            }
        }

        private sealed class PartToolScope
        {
            public KeyValuePair<string, List<RemoteTool>> partTool;

            internal bool IsNestdetOfPart(Nestdet_Row nestdetRow)
            {
                // Uses string.Equals with one argument, which is ordinal and case-sensitive,
                // unlike the case-insensitive GUID scopes above.
                return partTool.Key.Equals(nestdetRow.NED_GUID.ToString());
            }
        }

        private sealed class RemoteToolScope
        {
            public RemoteTool remoteTool;

            internal bool IsSameTool(WsHoleParamset_Row tool)
            {
                // A remote tool matches a hole parameter set when its Code equals WSH_DES,
                // ignoring case with ordinal rules.
                return remoteTool.Code.Equals(tool.WSH_DES.ToString(), StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class PartScope
        {
            public KeyValuePair<string, string> part;

            internal bool IsNestdetOfPart(Nestdet_Row nestdetRow)
            {
                return part.Key.Equals(nestdetRow.NED_GUID.ToString());
            }
        }

        private sealed class NestBarToolScope
        {
            public int barId;

            internal bool IsToolOfBar(NestBar_Tool_Row row)
            {
                return barId == row.BAR_ID.ToInt32(0);
            }
        }

        private sealed class ChangeStockScope
        {
            public ChangeStockRequiredEventArgs e;

            internal bool MatchesBarPrefix(MaterialData md)
            {
                // Tests the cutting carried by the change-stock event arguments: a material
                // matches when that cutting's BAR_GUID text begins with the material's bar prefix.
                return e.OptimizeCutting.BAR_GUID.ToString().StartsWith(md.GetBarPrefix());
            }
        }

        private sealed class PlateParameterScope
        {
            public FormPlateNestingManager owner;
            public List<MaterialData> bradavanMaterialData;
            public FormPlateParameterManager frmPlateParameterMgr;
            public Func<List<PlateNesting>> runNestingFunc;

            internal bool IsExcludedProfile(Profile_Row prf)
            {
                // A profile counts as excluded when its PRF_ID is in the ExcludedProfileIds of the
                // plate parameters currently held by the parameter manager form.
                return frmPlateParameterMgr.PlateParameters.ExcludedProfileIds.Contains(prf.PRF_ID.ToInt32(0));
            }

            /// <summary>
            /// Runs three steps through the owner, always in the same order: delete the existing
            /// nesting files for the materials, run AGI generation with the current plate
            /// parameters, then run automatic nesting with the authorized time and path-finder
            /// flag. The list returned comes from RunAutoPlateNesting.
            /// </summary>
            internal List<PlateNesting> RunNesting()
            {
                owner.DeleteNestingFiles(bradavanMaterialData);
                owner.RunAgiGeneration(bradavanMaterialData, null, true, frmPlateParameterMgr.PlateParameters);
                return owner.RunAutoPlateNesting(bradavanMaterialData, frmPlateParameterMgr.PlateParameters.AuthorizedTime, frmPlateParameterMgr.PlateParameters.DoPathFinder);
            }
        }

        private sealed class PlateNestingEqualScope
        {
            public PlateNesting plateNesting;

            internal bool IsSamePlate(OptimizeCutting oc)
            {
                return oc.IsEqualTo(plateNesting);
            }
        }

        private sealed class OffcutOfCuttingScope
        {
            public OptimizeCutting optimizeCutting;

            internal bool IsOffcutOfBar(PlateOffcut_Row item)
            {
                return item.BAR_ID.ToInt32(0) == optimizeCutting.NestBarRow.BAR_ID.ToInt32(0);
            }
        }

        private sealed class SelectedPlateScope
        {
            public PlateNesting plateNesting;

            internal bool IsSamePlate(OptimizeCutting oc)
            {
                return oc.IsEqualTo(plateNesting);
            }
        }

        private sealed class SelectedCuttingOffcutScope
        {
            public OptimizeCutting optimizeCutting;

            internal bool IsOffcutOfBar(PlateOffcut_Row item)
            {
                return item.BAR_ID.ToInt32(0) == optimizeCutting.NestBarRow.BAR_ID.ToInt32(0);
            }
        }

        private sealed class ThicknessExclusionScope
        {
            public List<double> thicknessesToExclude;

            internal bool IsNotExcluded(OptimizeCutting oc)
            {
                // Contains uses exact double equality, so a thickness of 5.0 is excluded only if
                // 5.0 itself is in the list, and a close value such as 5.0000001 is not.
                return !thicknessesToExclude.Contains(oc.ProfileThickness);
            }

            internal bool IsExcluded(MaterialData md)
            {
                // Tests a material against the same exclusion list, but returns true when it is
                // excluded, the reverse of IsNotExcluded for cuttings.
                return thicknessesToExclude.Contains(md.Thickness);
            }
        }

        private sealed class FileDateScope
        {
            public DateTime agiDateModif;

            internal bool HasOtherFileDate(PlateNesting plate)
            {
                // Selects plates whose stored UTC file date differs from the captured AGI
                // modification date. SetFileDate then stamps that date onto a plate.
                return plate.FileDateUTC != agiDateModif;
            }

            internal void SetFileDate(PlateNesting plate)
            {
                plate.FileDateUTC = agiDateModif;
            }
        }

        private sealed class NestBarOffcutScope
        {
            public NestBar_Row nestBar;

            internal bool IsOffcutOfNestBar(PlateOffcut_Row row)
            {
                // Matches offcut rows to the captured nest bar through BAR_ID, comparing both
                // sides as integers.
                return row.BAR_ID.ToInt32(0) == nestBar.BAR_ID.ToInt32(0);
            }
        }

        /// <summary>
        /// Shared state for a material-code or workstation change: the owner form, the next
        /// material code id and the new workstation id. Each step is its own method so it can be
        /// passed as a separate delegate.
        /// </summary>
        private sealed class MaterialCodeChangeScope
        {
            public FormPlateNestingManager owner;
            public int nextMaterialCodId;
            public int newWsId;

            internal void HidePreviewPanel()
            {
                owner.ShowPreviewPanel(false);
            }

            internal void SetNextMaterialCode(MaterialData md)
            {
                md.NextMaterialCodeId = nextMaterialCodId;
            }

            internal void SetMaterialCode(Nestdet_Row nd)
            {
                // Writes the captured id straight into the detail row's MAT_COD_ID column.
                // NotifyMatCodIdChanged is the separate call that tells the owner about the
                // change.
                nd.MAT_COD_ID = nextMaterialCodId;
            }

            internal void NotifyMatCodIdChanged(Nestdet_Row row)
            {
                owner.OnNestdetMatCodIdChanged(row);
            }

            internal void Save()
            {
                owner.Action_Save();
            }

            internal void ShowPreviewPanelAndRefreshTools()
            {
                // The panel is shown before UpdateTvOutils is called on the owner's current
                // preview panel.
                owner.ShowPreviewPanel(true);
                owner.currentNestingPreviewPanel.UpdateTvOutils();
            }
        }

        private sealed class PlateIdScope
        {
            public KeyValuePair<string, string> plateId;

            internal bool MatchesBarPrefix(MaterialData md)
            {
                // The plate id pair matches a material when its key, not its value, begins with
                // the material's bar prefix.
                return plateId.Key.StartsWith(md.GetBarPrefix());
            }
        }

        private sealed class RootNameScope
        {
            public string rootName;

            internal bool HasRootName(OptimizeCutting oc)
            {
                return oc.GetPlateRootName() == rootName;
            }
        }

        private sealed class CuttingPlateNameScope
        {
            public OptimizeCutting optimizeCutting;

            internal bool HasPlateName(PlateNesting plate)
            {
                // Finds the plate nesting whose Name equals the captured cutting's BAR_GUID text,
                // the same name-to-GUID link that IsSamePlateAtIndex relies on.
                return plate.Name == optimizeCutting.BAR_GUID.ToString();
            }
        }

        private sealed class PlateNameScope
        {
            public string name;

            internal bool HasName(PlateNesting plate)
            {
                return plate.Name == name;
            }
        }

        /// <summary>
        /// Links one cutting to the MaterialCodeChangeScope that holds the new workstation id, so
        /// that per-item scopes can reach that id.
        /// </summary>
        private sealed class CuttingWsChangeScope
        {
            public OptimizeCutting optimizeCutting;
            public MaterialCodeChangeScope materialCodeChangeScope;
        }

        private sealed class CuttingItemWsScope
        {
            public OptimizeCuttingItem ocItem;
            public CuttingWsChangeScope cuttingScope;

            internal bool IsNestdetOfItem(Nestdet_Row item)
            {
                // Matches a nest detail row to the captured cutting item by comparing NED_ID
                // values as integers.
                return item.NED_ID.ToInt32(0) == ocItem.NED_ID.ToInt32(0);
            }

            internal void SetNewWsId()
            {
                // Reads newWsId through cuttingScope.materialCodeChangeScope, so both references
                // must be assigned, and the item's NestDetRow must be set, before this runs.
                ocItem.NestDetRow.WS_ID = cuttingScope.materialCodeChangeScope.newWsId;
            }
        }

        private sealed partial class ahx
        {
            /// <summary>
            /// Holds the same pair of references as CuttingItemWsScope: one cutting item and the
            /// scope of its cutting.
            /// </summary>
            public OptimizeCuttingItem ocItem;
            public CuttingWsChangeScope cuttingScope;
        }
    }
}
