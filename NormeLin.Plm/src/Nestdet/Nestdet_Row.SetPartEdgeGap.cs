/*
 * Adds helpers to a nesting detail row that read and write the row's nesting settings. Part edge
 * gaps are written to a companion part row, which is created on demand. Rotation and symmetry
 * answers combine the permission object returned by GetItemAutorisation with override columns
 * stored on this row. Setup workstation sets and the standard edge gap are cached in fields of the
 * row. The cached edge gap is reloaded only when the table's StandardEdgeGapTable reference
 * changes.
 */
#region Code settings
#pragma warning disable 1591
#region using
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JetBrains.Annotations;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cn.Extensions;
using NormeLin.Base.Profile;
using NormeLin.Plm.Nestwspart;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Production;
using NormeLin.Plm.WsPlateGap;
using NestingType = ValvoNia.Base.Enums.NestingType;

#endregion

#endregion

namespace NormeLin.Plm.Nestdet
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;
    public partial class Nestdet_Row
    {
        private void SetPartEdgeGap(PartMacroPosition position, double gap)
        {
            // The companion table is reached through the owning Nestdet_Table, so this row must
            // already belong to a table of that type; when the companion table is null, the gap is
            // silently not stored.
            var particleTable = ((Nestdet_Table)this.Table).NestwsPartTable;
            if (particleTable != null)
            {
                // The companion row is keyed on the same three identifiers as this row, which
                // keeps at most one companion row per nesting, workstation and piece.
                var particlRow = particleTable.FindPrimaryKey(NES_ID, WS_ID, PCE_ID);
                if (particlRow == null)
                {
                    // A missing companion row is created with this row's keys and added to the
                    // table before the gap is set, so the first call for a part creates the row
                    // and later calls update it.
                    particlRow = new Nestwspart_Row(particleTable.GetTable());
                    particlRow.NES_ID = NES_ID;
                    particlRow.WS_ID = WS_ID;
                    particlRow.PCE_ID = PCE_ID;

                    particleTable.NewRow(particlRow);
                }

                // Only Left writes NWP_ECG; every other PartMacroPosition value, not only Right,
                // writes NWP_ECD.
                if (position == PartMacroPosition.Left)
                {
                    particlRow.NWP_ECG = gap;
                }
                else
                {
                    particlRow.NWP_ECD = gap;
                }
            }
        }

        public bool HaveAutoMarks()
        {
            CCam currentCam = this.GetManager().Cam;
            // Auto marks are reported only for a CAM of type lop; a null CAM or any other type
            // returns false without asking CCam.
            if (currentCam != null && currentCam.type == CamEntitee.lop)
            {
                if (CCam.HaveAutoMarks(currentCam))
                {
                    return true;
                }
            }

            return false;
        }

        public string GetDisplayName()
        {
            return StringFunctions.GetPartDisplayName(
                this.COM_NAM.ToStringValue(),
                this.DWG_NAM.ToStringValue(),
                this.ASS_NAM.ToStringValue(),
                this.PCE_NAM.ToStringValue());
        }

        public void AllowRotation()
        {
            // Clearing both columns to DBNull removes the override, so GetRot and GetRot90 fall
            // back to returning 1 when their permission allows the rotation.
            NWP_ROT = DBNull.Value;
            NWP_R90 = DBNull.Value;
            // The cached permission objects are refreshed after the columns change so that later
            // permission queries see the new values.
            RefreshAutorisation();
            Log.WriteLog(LogEventType.Information, $"{GetDisplayName()} / Raz des restrictions de rotation", "", "");
        }

        public void RefreshAutorisation()
        {
            // Each cached permission in itemAutorisations is refreshed in place, and null entries
            // are skipped.
            foreach (var pair in itemAutorisations)
            {
                if (pair.Value != null)
                    pair.Value.Refresh();
            }
        }
        public void DisableRotation()
        {
            // The value 3 is the marker that IsAnyRotationDisabled and IsR90RotationDisabled test
            // for, and GetRot and GetRot90 return it as is when their permission allows the
            // rotation.
            NWP_ROT = 3;
            NWP_R90 = 3;
            RefreshAutorisation();
            Log.WriteLog(LogEventType.Information, $"{GetDisplayName()} / Remplacé toutes rotations par une rotation 180", "", "");
        }


        public bool IsR90RotationDisabled()
        {
            // The test is true only when the stored value is 3, the value DisableRotation writes;
            // 0 is the fallback passed to ToInt32.
            return NWP_R90.ToInt32(0) == 3;
        }

        public bool IsAnyRotationDisabled()
        {
            return NWP_ROT.ToInt32(0) == 3;
        }

        public CCam BuildCam()
        {
            // The profile is looked up by PRF_ID with 0 as the fallback id, and only the first
            // match is used; no profile gives a null result instead of a CAM.
            var profileRow = Profile_Factory.GetById(this.PRF_ID.ToInt32(0), null).FirstOrDefault();
            if (profileRow != null)
            {
                var cam = new CCam();
                if (profileRow != null)
                {
                    // The CAM is sized from the piece length and width, with Metric as the default
                    // unit when PCE_UNI cannot be read as a Unite.
                    cam.InitCam(profileRow.ToProfileCam(), this.PCE_LEN.ToDouble(0), this.PCE_WDT.ToDouble(0), this.PCE_UNI.ToEnumType(Unite.Metric), true);
                }

                return cam;
            }

            return null;
        }

        public void ResetInfos()
        {
            // Only diameterManagersByWs is cleared here; the setup workstation sets and the cached
            // edge gap are left as they are.
            diameterManagersByWs.Clear();
        }

        /// <summary>
        /// A return of 0 means the permission refuses the mirror; otherwise the NWP_SX column is
        /// returned, with DBNull read as 1. For example, with AutoSymetrieX allowed, DBNull gives 1
        /// and a stored 3 gives 3.
        /// </summary>
        public object GetSymX([CanBeNull] bool r90 = false, UManagement? uManagement = null)
        {
            if (!GetItemAutorisation(r90, NestingType.NEST, uManagement).AutoSymetrieX)
                return 0;
            return NWP_SX == DBNull.Value ? 1 : Convert.ToInt32(NWP_SX);
        }

        public object GetSymY(bool r90 = false, UManagement? uManagement = null)
        {
            if (!GetItemAutorisation(r90, NestingType.NEST, uManagement).AutoSymetrieY)
                return 0;
            return NWP_SY == DBNull.Value ? 1 : Convert.ToInt32(NWP_SY);
        }
        public object GetSymXY(bool r90 = false, UManagement? uManagement = null)
        {
            if (!GetItemAutorisation(r90, NestingType.NEST, uManagement).AutoSymetrieXY)
                return 0;
            return NWP_SXY == DBNull.Value ? 1 : Convert.ToInt32(NWP_SXY);
        }
        /// <summary>
        /// The same scheme is used for the 90 degree rotation: 0 when refused, 1 when NWP_R90 is
        /// DBNull, and 3 after DisableRotation.
        /// </summary>
        public object GetRot90(bool r90 = false, UManagement? uManagement = null)
        {
            if (!GetItemAutorisation(r90, NestingType.NEST, uManagement).AutoRotation90)
                return 0;
            return NWP_R90 == DBNull.Value ? 1 : Convert.ToInt32(NWP_R90);
        }

        public object GetRot(bool r90 = false, UManagement? uManagement = null)
        {
            if (!GetItemAutorisation(r90, NestingType.NEST, uManagement).AutoRotation)
                return 0;
            return NWP_ROT == DBNull.Value ? 1 : Convert.ToInt32(NWP_ROT);
        }
        /// <summary>
        /// Two separate sets are kept, one per withCut value. Each is built on first use from the
        /// first part of the Cam3D project structure and returned unchanged after that.
        /// </summary>
        public HashSet<SetupWorkstation> GetSetupWs(bool withCut)
        {
            if (withCut)
            {
                if (setupWorkstations2 == null)
                {
                    // The Cam3D is requested at the update level that includes part macros with
                    // setup, because GetSetup is read from its first part.
                    Cam3D cam3D = this.GetManager().GetCam3D(Cam3DUpdateLevel.Cam3DUpdateLevelPartMacroWithSetup);
                    setupWorkstations2 = new HashSet<SetupWorkstation>(cam3D.ProjectStructure.Parts.GetFirst().GetSetup(true));
                }

                return setupWorkstations2;
            }

            if (setupWorkstations == null)
            {
                Cam3D cam3D = this.GetManager().GetCam3D(Cam3DUpdateLevel.Cam3DUpdateLevelPartMacroWithSetup);
                setupWorkstations = new HashSet<SetupWorkstation>(cam3D.ProjectStructure.Parts.GetFirst().GetSetup(false));
            }

            return setupWorkstations;
        }


        /// <summary>
        /// Like the other Auto and NotEnabled accessors below, this always asks for
        /// NestingType.NEST permissions and returns one member of the result.
        /// </summary>
        public bool AutoSymetrieX([CanBeNull] bool r90 = false, UManagement? uManagement = null)
        {
            return GetItemAutorisation(r90, NestingType.NEST, uManagement).AutoSymetrieX;
        }
        [CanBeNull]
        public UManagementAutorisation? UManagementAutorisation([CanBeNull] bool r90 = false, UManagement? uManagement = null)
        {
            // With r90 set, the permission is returned as is, and the row's NWP_U_MGT column is
            // not consulted.
            if (r90)
            {
                return GetItemAutorisation(true, NestingType.NEST, uManagement).UManagementAutorisation;
            }

            UManagementAutorisation? autorisation = GetItemAutorisation(false, NestingType.NEST, uManagement).UManagementAutorisation;
            if (autorisation != null)
            {
                // Only a permission of Both is narrowed by the row's NWP_U_MGT column, which falls
                // back to Both when it cannot be read as the enum; any other non-null permission
                // is returned unchanged.
                if (autorisation == Plm.UManagementAutorisation.Both)
                {
                    return NWP_U_MGT.ToEnumType(Plm.UManagementAutorisation.Both);
                }

                return autorisation;
            }

            return null;
        }
                
        public bool AutoSymetrieY([CanBeNull] bool r90 = false, UManagement? uManagement = null)
        {
            return GetItemAutorisation(r90, NestingType.NEST, uManagement).AutoSymetrieY;
        }

        public bool AutoSymetrieXY([CanBeNull] bool r90 = false, UManagement? uManagement = null)
        {
            return GetItemAutorisation(r90, NestingType.NEST, uManagement).AutoSymetrieXY;
        }

        public bool AutoRotation([CanBeNull] bool r90 = false, UManagement? uManagement = null)
        {
            return GetItemAutorisation(r90, NestingType.NEST, uManagement).AutoRotation;
        }

        public bool AutoStandardGap([CanBeNull] bool r90 = false, UManagement? uManagement = null)
        {
            return GetItemAutorisation(r90, NestingType.NEST, uManagement).AutoStandardGap;
        }

        public bool AutoRotation90([CanBeNull] bool r90 = false, UManagement? uManagement = null, bool forceR90Enabled = false)
        {
            // This is the only accessor that passes forceR90Enabled through, with false in the
            // argument before it.
            return GetItemAutorisation(r90, NestingType.NEST, uManagement, false, forceR90Enabled).AutoRotation90;
        }

        /// <summary>
        /// Unlike the other accessors, the nesting type is a parameter here, with NEST as its
        /// default.
        /// </summary>
        public bool SymetrieNotForced([CanBeNull] bool r90 = false, NestingType type = NestingType.NEST, UManagement? uManagement = null)
        {
            return GetItemAutorisation(r90, type, uManagement).NotForced;
        }

        [CanBeNull]
        public string SymXNotEnabled([CanBeNull] bool r90 = false, UManagement? uManagement = null)
        {
            return GetItemAutorisation(r90, NestingType.NEST, uManagement).SymXNotEnabled;
        }

        [CanBeNull]
        public string SymYNotEnabled([CanBeNull] bool r90 = false, UManagement? uManagement = null)
        {
            return GetItemAutorisation(r90, NestingType.NEST, uManagement).SymYNotEnabled;
        }

        [CanBeNull]
        public string SymXYNotEnabled([CanBeNull] bool r90 = false, UManagement? uManagement = null)
        {
            return GetItemAutorisation(r90, NestingType.NEST, uManagement).SymXYNotEnabled;
        }
        [CanBeNull]
        public string SymRotNotEnabled([CanBeNull] bool r90 = false, UManagement? uManagement = null)
        {
            return GetItemAutorisation(r90, NestingType.NEST, uManagement).SymRotNotEnabled;
        }
        [CanBeNull]
        public string SymR90NotEnabled([CanBeNull] bool r90 = false, UManagement? uManagement = null)
        {
            return GetItemAutorisation(r90, NestingType.NEST, uManagement).SymR90NotEnabled;
        }

        [CanBeNull]
        public string UManagamentAutorisationNotEnabled([CanBeNull] bool r90 = false, UManagement? uManagement = null)
        {
            return GetItemAutorisation(r90, NestingType.NEST, uManagement).UManagamentAutorisationNotEnabled;
        }

        [CanBeNull]
        public string StandardGapNotEnabled([CanBeNull] bool r90 = false, UManagement? uManagement = null)
        {
            return GetItemAutorisation(r90, NestingType.NEST, uManagement).StandardGapNotEnabled;
        }

        /// <summary>
        /// All four sides receive the same cached gap, so callers cannot get different values per
        /// side from this method.
        /// </summary>
        public void GetStandardEdgeGapValue(
            out double standardEdgeGapBottom,
            out double standardEdgeGapTop,
            out double standardEdgeGapRight,
            out double standardEdgeGapLeft,
            out bool standardEdgeGapForced)
        {
            LoadStandardEdgeGap();

            standardEdgeGapBottom = cachedValue;
            standardEdgeGapTop = cachedValue;
            standardEdgeGapRight = cachedValue;
            standardEdgeGapLeft = cachedValue;
            standardEdgeGapForced = cachedFlag;
        }

        private void LoadStandardEdgeGap()
        {
            // A row that is not attached to a Nestdet_Table causes an InvalidOperationException
            // instead of a default gap.
            var tre = this.Table as Nestdet_Table;
            if (tre != null)
            {
                // The gap is reloaded only when the table reference is unset or replaced; while
                // the same table stays attached, the cached cachedValue and cachedFlag are returned without a new
                // lookup.
                if (cadDataTable == null || cadDataTable != tre.StandardEdgeGapTable)
                {
                    // The reference is stored before the lookup, so later calls with the same
                    // table return the cached values even when this lookup found nothing. When
                    // StandardEdgeGapTable is null, the stored reference stays null and every call
                    // runs the lookup again.
                    cadDataTable = tre.StandardEdgeGapTable;
                    var gapRow = cadDataTable?.Rows.Find(NED_ID);
                    var sgt = 0.0;
                    var sgf = false;
                    if (gapRow != null)
                    {
                        // A matching row for NED_ID supplies both the gap and the forced flag, and
                        // it takes precedence over the workstation gap.
                        sgt = gapRow["WP_GAPSTAN"].ToDouble();
                        sgf = gapRow["WSPG_FORCED"].ToBoolean();
                        cachedValue = sgt;
                        cachedFlag = sgf;
                        return;
                    }
                    else if(!wsStateFlag)
                    {
                        // The fallback takes the first workstation plate gap whose anchor is unset
                        // or equals this row's ANC_ID; an unset ANC_ID on the row accepts every
                        // candidate.
                        var wsPlateGap = WsPlateGap_Factory
                            .GetByWsIdWithMatCod(CurrentCompany.ID, WS_ID.ToInt32(0), 0)
                            .Where(x => this.ANC_ID.IsNull() || x.WP_ANC_ID.IsNull() ||  x.WP_ANC_ID == this.ANC_ID)
                            .FirstOrDefault();
                        if (wsPlateGap != null)
                        {
                            sgt = wsPlateGap.WSPG_PART.ToDouble(0);
                            sgf = false;
                            // wsStateFlag stops the workstation query from running again once a
                            // gap has been found. If the query finds nothing, the flag stays false
                            // and the query runs on the next reload.
                            wsStateFlag = true;
                        }

                        // When no workstation gap is found, the cache is set to a gap of 0 that is
                        // not forced. When the flag is already set and no gap row matches, neither
                        // branch runs and the earlier cached values are kept.
                        cachedValue = sgt;
                        cachedFlag = sgf;
                        return;
                    }
                }
            }
            else
            {
                throw new InvalidOperationException();
            }
        }
    }
}
