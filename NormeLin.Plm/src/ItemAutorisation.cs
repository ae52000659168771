/*
 * Decides, for one part on one workstation, which nesting orientations may be used automatically:
 * the X mirror, the Y mirror, the combined XY mirror (the Rotation state), a general rotation, a
 * 90-degree rotation and, for C profiles, which flange orientation fits the cut angles. Results
 * are cached in tri-state int fields: -1 means not computed, 0 refused and 1 allowed. The Auto
 * getters and NotForced run CheckProfile on first use. CheckProfile sets per-category defaults,
 * runs that category's Check methods and finishes with CheckWsParam, so station settings decide
 * last. Every refusal stores a TwoMessage reason that the NotEnabled properties turn into text.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cn.Extensions;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Nestdet;
using System;
using System.Collections.Generic;
using System.Linq;
using NestingType = ValvoNia.Base.Enums.NestingType;

namespace NormeLin.Plm
{
    public class ItemAutorisation
    {
        /// <summary>
        /// Lets CheckWsParam treat 90-degree rotation as available for a non-plate profile even
        /// when the station's R90 setting is not 1; plates ignore it.
        /// </summary>
        bool forceR90Enabled;
        /// <summary>
        /// Never null after construction, because the constructor turns null into false.
        /// CheckProfileC uses it to choose between testing flange angles (true) and web angles
        /// (false).
        /// </summary>
        bool? r90;
        /// <summary>
        /// Station parameters for wsId, fetched from the part data by InitWsParam; reloaded when
        /// WsId is set and when Refresh runs.
        /// </summary>
        ItemAutorisationWsParam wsParam;
        ItemAutorisationPartData nestdetRow;
        int wsId;
        /// <summary>
        /// Set by CheckProfileC: whether the part's cut angles fit the station as they are.
        /// cutAngleInv is the same test with every angle negated. Both become true when the station
        /// does not check cut angles.
        /// </summary>
        bool cutAngleOri;
        bool cutAngleInv;
        /// <summary>
        /// True only for C-category profiles, set once in the constructor. It gates the UManagement
        /// property, CheckUManagement and the first branch of Autorisation2BadPosition.
        /// </summary>
        bool hasUManagement;
        /// <summary>
        /// Result of CheckUManagement; null means not computed, so the UManagementAutorisation
        /// getter runs CheckProfile again.
        /// </summary>
        UManagementAutorisation? managementAutorisation;
        bool isPniOrigin;

        public UManagement? UManagement
        {
            get
            {
                if (!hasUManagement)
                {
                    return null;
                }
                // Falls back from the constructor's value to the station default, then to the
                // enum's zero value. For example, a C profile built without uManagement and with
                // no station parameters yields (UManagement)0.
                return uManagement ?? wsParam?.CncUManagement ?? 0;
            }
        }
        public ItemAutorisationWsParam WsParam => wsParam;
        public bool CutAngleOri => cutAngleOri;
        public bool CutAngleInv => cutAngleInv;
        public ItemAutorisationPartData NestdetRow => nestdetRow;
        public int WsId
        {
            get => wsId;
            // Setting the station reloads wsParam but leaves the cached flags and reasons as they
            // are; Refresh recomputes them for the new station.
            set
            {
                wsId = value;
                InitWsParam();
            }
        }

        public bool NotForced
        {
            get
            {
                // autoSymX doubles as the marker that CheckProfile has run, because _notForced has
                // no unknown state of its own. False means the part may not stay in its Normal
                // orientation, and GetHeterogeneousFaces then leaves Normal out of the candidates.
                if (autoSymX == -1)
                {
                    CheckProfile();
                }
                return _notForced;
            }
        }

        public bool AutoSymetrieX
        {
            get
            {
                // The painting setting is tested first, on every read. When painting forbids the
                // mirror, the getter records that reason and returns false without running
                // CheckProfile or touching autoSymX, so the cached flag can still read 1.
                if (!nestdetRow.PaintingSymX)
                {
                    autorisationX = new TwoMessage(lm.Message(17794));
                    return false;
                }

                // Only the first read computes; later reads return the cached value until InitAuto
                // (through Refresh) sets it back to -1.
                if (autoSymX == -1)
                    CheckProfile();
                return autoSymX == 1;
            }
        }

        public bool AutoSymetrieY
        {
            get
            {
                // Same painting gate as AutoSymetrieX, applied to the Y mirror before the cached
                // flag is consulted.
                if (!nestdetRow.PaintingSymY)
                {
                    autorisationY = new TwoMessage(lm.Message(17815));
                    return false;
                }

                if (autoSymY == -1)
                    CheckProfile();
                return autoSymY == 1;
            }
        }

        public bool AutoSymetrieXY
        {
            get
            {
                // Same painting gate again, for the combined XY mirror.
                if (!nestdetRow.PaintingSymXY)
                {
                    autorisationXY = new TwoMessage(lm.Message(17760));
                    return false;
                }

                if (autoSymXY == -1)
                    CheckProfile();
                return autoSymXY == 1;
            }
        }

        public bool AutoRotation90
        {
            get
            {
                // No painting gate here. The value is the category default from CheckProfile,
                // lowered by CheckRot, by the category's macro rules and by the station limits in
                // CheckWsParam.
                if (autoRot90 == -1)
                    CheckProfile();
                return autoRot90 == 1;
            }
        }

        public UManagementAutorisation? UManagementAutorisation
        {
            get
            {
                // Only CheckUManagement assigns a non-null value, and CheckProfile calls it only
                // for the Diabolo, PL_L_T_MONO, Troughs and Corrugated_Plate categories. For other
                // categories the value stays null and every read runs CheckProfile again.
                if (managementAutorisation == null)
                    CheckProfile();
                return managementAutorisation;
            }
        }
        /// <summary>
        /// Text of the reason CheckUManagement stored. It is null when both orientations or neither
        /// passed, or when the check has not run, because TwoMessage.ToString returns null for an
        /// empty message.
        /// </summary>
        public string UManagamentAutorisationNotEnabled => autorisationManagment.ToString();
        public bool AutoRotation
        {
            get
            {
                if (autoRot == -1)
                    CheckProfile();
                return autoRot == 1;
            }
        }

        public bool AutoStandardGap 
        { 
            get
            {
                // CheckProfile sets autoStandardGap to 1 before anything else, even for the
                // Unknown category, so after the first computation this getter returns true.
                // StandardGapNotEnabled keeps the empty string it was initialised with.
                if (autoStandardGap == -1)
                    CheckProfile();
                return autoStandardGap == 1;
            }
        }

        /// <summary>
        /// Each returns the reason stored with the matching flag, or null when none was stored.
        /// Some checks store a reason while leaving the flag at 1, so a non-null text does not by
        /// itself mean refused.
        /// </summary>
        public string SymXNotEnabled => autorisationX.ToString();
        public string SymYNotEnabled => autorisationY.ToString();
        public string SymXYNotEnabled => autorisationXY.ToString();
        public string SymRotNotEnabled => autorisationRot.ToString();
        public string SymR90NotEnabled => autorisationRot90.ToString();
        public string StandardGapNotEnabled => standardGapNotAuto;
        public NestingType NestingType { get => nestingType; set => nestingType = value; }
        /// <summary>
        /// Tri-state cache: -1 not computed, 0 refused, 1 allowed. A getter tests only its own
        /// field for -1 before calling CheckProfile, and CheckProfile rewrites all of the fields.
        /// </summary>
        int autoSymX = -1;
        int autoSymY = -1;
        int autoSymXY = -1;
        int autoRot90 = -1;
        int autoRot = -1;
        int autoStandardGap = -1;
        /// <summary>
        /// Starts true and InitAuto sets it back to true. Checks set it false when the part must
        /// take one of its mirrored orientations. A few set it true again when they refuse the
        /// mirror that caused the forcing.
        /// </summary>
        bool _notForced = true;
        /// <summary>
        /// Reasons paired with the flags above; an empty TwoMessage means no reason was recorded.
        /// </summary>
        TwoMessage autorisationX = new TwoMessage();
        TwoMessage autorisationY = new TwoMessage();
        TwoMessage autorisationXY = new TwoMessage();
        TwoMessage autorisationRot = new TwoMessage();
        TwoMessage autorisationRot90 = new TwoMessage();
        TwoMessage autorisationManagment = new TwoMessage();
        string standardGapNotAuto = string.Empty;
        /// <summary>
        /// Stays Init unless set. CheckProfile compares it with Cnc only for PL_LD_LT profiles.
        /// </summary>
        NestingType nestingType = NestingType.Init;
        /// <summary>
        /// Both constructors end in the main one, which always overwrites this initialiser with its
        /// uManagement argument (null by default).
        /// </summary>
        UManagement? uManagement = ValvoNia.Base.Enums.UManagement.FlangeDown;
        public bool IsPniOrigin { get => isPniOrigin; set => isPniOrigin = value; }
        /// <summary>
        /// Delegates to the main constructor with the values held by the args object. It then
        /// applies a NestingType only when the args carry one, so Init stays otherwise.
        /// </summary>
        public ItemAutorisation(ItemAutorisationPartData partData, int wsId, ItemAutorisatioArgs itemAutorisatioArgs, bool isPniOrigin)
            : this(partData, wsId, itemAutorisatioArgs.R90, itemAutorisatioArgs.UManagement, isPniOrigin, itemAutorisatioArgs.ForceR90Enabled)
        {
            if (itemAutorisatioArgs.NestingType != null)
                NestingType = itemAutorisatioArgs.NestingType.Value;
        }

        public ItemAutorisation(ItemAutorisationPartData partData, int wsId, bool? r90 = null, UManagement? uManagement = null, 
            bool isPniOrigin = false, bool forceR90Enabled = false)
        {
            this.uManagement = uManagement;
            // A missing r90 becomes false, so CheckProfileC tests web angles unless true was
            // passed explicitly.
            if (r90 == null)
                r90 = false;
            this.r90 = r90;

            nestdetRow = partData;
            this.forceR90Enabled = forceR90Enabled;
            this.wsId = wsId;
                
            // nestdetRow and wsId must be assigned before this call, because InitWsParam reads
            // both to look up the station parameters.
            InitWsParam();
            // Only C-category profiles get a flange orientation; every other category reports
            // UManagement as null.
            hasUManagement = nestdetRow.ProfileCategory.IsC();
            this.isPniOrigin = isPniOrigin;
        }

        /// <summary>
        /// Clears every cached flag and reason, reloads the station and applies the station checks.
        /// Flags that CheckWsParam leaves at -1 are computed by CheckProfile on their next read.
        /// </summary>
        public void Refresh()
        {
            InitAuto();
        }

        void InitWsParam()
            => wsParam = nestdetRow.GetWsParam(wsId);

        /// <summary>
        /// After the reset every flag is -1, so the CheckWsParam call below skips the R90 height,
        /// weight and macro tests, which all require autoRot90 == 1. Any flag it does lower to 0
        /// stops the matching getter from running CheckProfile.
        /// </summary>
        void InitAuto()
        {
            managementAutorisation = null;
            _notForced = true;
            autoSymX = -1;
            autoSymY = -1;
            autoSymXY = -1;
            autoRot = -1;
            autoRot90 = -1;
            autorisationX = new TwoMessage();
            autorisationY = new TwoMessage();
            autorisationXY = new TwoMessage();
            autorisationRot = new TwoMessage();
            autorisationRot90 = new TwoMessage();
            InitWsParam();
            CheckWsParam();
        }

        /// <summary>
        /// Applies station settings on top of whatever CheckProfile or InitAuto left. Neither this
        /// method nor Autorisation2BadPosition ever sets a flag to 1, so running it last keeps
        /// station refusals final.
        /// </summary>
        void CheckWsParam()
        {
            // A station value of 0 refuses the mirror outright, whatever the profile category
            // allowed.
            if (wsParam != null && wsParam.SymX == 0)
            {
                autorisationX = new TwoMessage(lm.Message(17790));
                autoSymX = 0;
            }

            if (wsParam != null && wsParam.SymY == 0)
            {
                autorisationY = new TwoMessage(lm.Message(17790));
                autoSymY = 0;
            }

            if (wsParam != null && wsParam.SymXY == 0)
            {
                autorisationXY = new TwoMessage(lm.Message(17790));
                autoSymXY = 0;
            }

            // The R90 availability test is skipped only for L_DT_LT_G and D_DT_C_POST profiles on
            // an mtc station with AngleFlangeCut. That is exactly the case in which CheckProfile
            // allows R90 for those categories.
            if (!wsParam.AngleFlangeCut || wsParam.WsType != ValvoNia.Base.WorkstationType.WsType.mtc
                || (nestdetRow.ProfileCategory != Profile_Category.D_DT_C_POST && nestdetRow.ProfileCategory != Profile_Category.L_DT_LT_G))
            {
                bool r90Enabled;
                // Non-plates follow R90 or the forceR90Enabled override, plates follow Rotation90.
                // Example: a plate on a station with R90 = 1 and Rotation90 = 0 is refused, unless
                // its category is PL_LD_LT, which accepts either setting.
                if (!nestdetRow.ProfileCategory.IsPlate())
                    r90Enabled = (wsParam != null && wsParam.R90 == 1) || forceR90Enabled;
                else
                    r90Enabled = wsParam != null && wsParam.Rotation90 == 1;

                if (!r90Enabled && nestdetRow.ProfileCategory == Profile_Category.PL_LD_LT && wsParam != null
                    && (wsParam.Rotation90 == 1 || wsParam.R90 == 1))
                    r90Enabled = true;

                if (!r90Enabled)
                {
                    autorisationRot90 = new TwoMessage(lm.Message(17790), lm.Message(17706));
                    autoRot90 = 0;
                }
            }

            // The height limit applies only while R90 is still allowed and the station gives a
            // positive maximum. Example: a profile height of 320 against CncR90MaxHeight 300
            // refuses R90, and the reason records both numbers.
            if (autoRot90 == 1)
            {
                double maxHeight = wsParam != null ? wsParam.CncR90MaxHeight : 0;
                if (maxHeight > 0)
                {
                    double currentProfileHeight = nestdetRow.ProfileHeight;
                    if (currentProfileHeight > maxHeight)
                    {
                        autorisationRot90 = new TwoMessage(lm.Message(17790), string.Format(lm.Message(17612), currentProfileHeight, maxHeight));
                        autoRot90 = 0;
                    }
                }
            }

            if (autoRot90 == 1)
            {
                // Without station parameters, non-plates default to a limit of 220 and plates to
                // -1, which turns the test off. Example: a linear weight of 250 against 220
                // refuses R90, while 200 passes.
                double maxLinearWeight = !nestdetRow.ProfileCategory.IsPlate()
                    ? (wsParam != null ? wsParam.R90MaxLinearWeight : 220)
                    : (wsParam != null ? wsParam.R90MaxLinearWeightForPlate : -1);
                if (maxLinearWeight > 0)
                {
                    double currentLinearWeight = nestdetRow.ProfileLinearWeight;
                    if (currentLinearWeight > maxLinearWeight)
                    {
                        autorisationRot90 = new TwoMessage(lm.Message(17790), string.Format(lm.Message(2347), currentLinearWeight, maxLinearWeight));
                        autoRot90 = 0;
                    }
                }
            }

            // Cleared when any long-part drilling macro has nesting info whose X is false, in
            // either macro pass below. Afterwards it refuses the X and Y mirrors if they are still
            // allowed.
            bool allowSawingMacro = true;
            if (autoRot90 == 1)
            {
                List<ValvoNia.Cad.Cam.Blocs.CamMacro> listCamMacro = new List<ValvoNia.Cad.Cam.Blocs.CamMacro>();
                List<ValvoNia.Cad.Cam.Blocs.CamMacro> sawingMacros = new List<ValvoNia.Cad.Cam.Blocs.CamMacro>();
                // Sorts the part's macros. Sawing macros are kept only when the station saws away
                // from the pincher side. Exclusive-nesting drilling macros join the same list.
                // Non-sawing macros outside the Marquage group go to listCamMacro for the coping
                // test.
                foreach (ValvoNia.Cad.Cam.Blocs.CamMacro curMacro in nestdetRow.Cam.Macro)
                {
                    if (curMacro.IsSawingMacro())
                    {
                        if (wsParam.SawingMacro && !wsParam.SawingMacroPincherSide)
                            sawingMacros.Add(curMacro);
                    }
                    else
                    {
                        // Nesting info is looked up only for drilling macros on parts longer than
                        // CncMillingMacroGrouppingMinLength. Any lookup failure is treated as "no
                        // info"; only an ArgumentNullException is logged, with the macro name
                        // appended.
                        if (curMacro.type == MacroType.Drilling && nestdetRow.PartLength > WsParam.CncMillingMacroGrouppingMinLength)
                        {
                            MillingMacroNestingInfo info = null;
                            try
                            {
                                info = MillingMacroNestingInfo.GetForMacro(curMacro.nom);
                            }
                            catch (Exception e)
                            {
                                info = null;
                                if (e is ArgumentNullException)
                                    Log.WriteLog(e, lm.Message(2201) + curMacro.nom, "", false);
                            }

                            if (info != null)
                            {
                                if (info.Nesting == MillingMacroNestingInfoValue.Exclusive)
                                    sawingMacros.Add(curMacro);
                                if (!info.X)
                                    allowSawingMacro = false;
                            }
                        }
                        // Drilling macros reach this test too, so an exclusive drilling macro can
                        // end up in both lists.
                        if (ValvoNia.Cad.Cam3D.Toolings.PartMacro.GetGroup(curMacro.nom) != PartMacroGroup.Marquage)
                            listCamMacro.Add(curMacro);
                    }
                }

                if (listCamMacro.Count > 0)
                {
                    // A coping station other than mtc refuses R90 when any such macro exists,
                    // unless the profile is C_CT_MONO, H_E_IPE_IPN or H_E_IPE_IPN_MONO.
                    if (wsParam.Coping && wsParam.WsType != ValvoNia.Base.WorkstationType.WsType.mtc 
                        && nestdetRow.ProfileCategory != Profile_Category.C_CT_MONO
                        && nestdetRow.ProfileCategory != Profile_Category.H_E_IPE_IPN 
                        && nestdetRow.ProfileCategory != Profile_Category.H_E_IPE_IPN_MONO)
                    {
                        autorisationRot90 = new TwoMessage(lm.Message(3687), lm.Message(3709));
                        autoRot90 = 0;
                    }
                }

                if (sawingMacros.Count > 0)
                {
                    // sawingMacros may hold only exclusive drilling macros, and the Any test keeps
                    // those from refusing R90. When the whole list, drilling entries included,
                    // shares one drilling position, the first entry and Rotation180 pick the
                    // mirror that Autorisation2BadPosition refuses.
                    if (sawingMacros.Any(m => m.IsSawingMacro()))
                    {
                        if (wsParam.SawingMacro && !wsParam.SawingMacroPincherSide)
                        {
                            autorisationRot90 = new TwoMessage(lm.Message(3687), lm.Message(4519));
                            autoRot90 = 0;
                        }

                        if (!HasDifferentPositions(sawingMacros))
                            Autorisation2BadPosition(sawingMacros[0], PartMacroType.Drilling, CncPositionMacro.Rotation180);
                    }
                }
            }
            else if (nestdetRow.ProfileCategory.IsPlate())
            {
                // Plates that did not keep R90 get the same macro scan without the R90 refusals. A
                // shared position in the collected list is acted on only when at least one real
                // sawing macro is present.
                List<ValvoNia.Cad.Cam.Blocs.CamMacro> pincherMacros = new List<ValvoNia.Cad.Cam.Blocs.CamMacro>();
                foreach (ValvoNia.Cad.Cam.Blocs.CamMacro curMacro in nestdetRow.Cam.Macro)
                {
                    if (curMacro.IsSawingMacro())
                    {
                        if (wsParam.SawingMacro && !wsParam.SawingMacroPincherSide)
                            pincherMacros.Add(curMacro);
                    }
                    else if (curMacro.type == MacroType.Drilling && nestdetRow.PartLength > WsParam.CncMillingMacroGrouppingMinLength)
                    {
                        MillingMacroNestingInfo info = null;
                        try
                        {
                            info = MillingMacroNestingInfo.GetForMacro(curMacro.nom);
                        }
                        catch (Exception e)
                        {
                            info = null;
                            if (e is ArgumentNullException)
                                Log.WriteLog(e, lm.Message(2201) + curMacro.nom, "", false);
                        }

                        if (info != null)
                        {
                            if (info.Nesting == MillingMacroNestingInfoValue.Exclusive)
                                pincherMacros.Add(curMacro);
                            if (!info.X)
                                allowSawingMacro = false;
                        }
                    }
                }

                if (pincherMacros.Count > 0)
                {
                    if (!HasDifferentPositions(pincherMacros) && pincherMacros.Any(m => m.IsSawingMacro()))
                        Autorisation2BadPosition(pincherMacros[0], PartMacroType.Drilling, CncPositionMacro.Rotation180);
                }
            }

            // Only flags still at 1 are lowered, so a refusal reason already stored for X or Y is
            // kept.
            if (!allowSawingMacro)
            {
                if (autoSymX == 1)
                {
                    autoSymX = 0;
                    autorisationX = new TwoMessage(lm.Message(3687), lm.Message(4382));
                }

                if (autoSymY == 1)
                {
                    autoSymY = 0;
                    autorisationY = new TwoMessage(lm.Message(3687), lm.Message(4382));
                }
            }

            // A station Rotation of 0 refuses the general rotation, whatever the category default
            // was.
            if (wsParam != null && wsParam.Rotation == 0)
            {
                autorisationRot = new TwoMessage(lm.Message(17790), lm.Message(4241));
                autoRot = 0;
            }

            if (wsParam != null && wsParam.CncPositionMacro != 0)
            {
                // On plates, when the station has a macro position, the sawing macros are
                // collected whatever the sawing-macro station settings are. If they all share one
                // drilling position, the first one's Marking-type position and the station's
                // position pick the mirror to refuse.
                if (nestdetRow.ProfileCategory.IsPlate())
                {
                    List<ValvoNia.Cad.Cam.Blocs.CamMacro> listCamSawingMacro = new List<ValvoNia.Cad.Cam.Blocs.CamMacro>();
                    foreach (ValvoNia.Cad.Cam.Blocs.CamMacro curMacro in nestdetRow.Cam.Macro)
                    {
                        if (curMacro.IsSawingMacro())
                            listCamSawingMacro.Add(curMacro);
                    }

                    if (listCamSawingMacro.Count > 0)
                    {
                        if (!HasDifferentPositions(listCamSawingMacro))
                            Autorisation2BadPosition(listCamSawingMacro[0], PartMacroType.Marking, wsParam.CncPositionMacro);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as one macro's drilling position differs from the first one's, so a
        /// one-element list gives false. Positions are always read with the Drilling type. Every
        /// caller in this class checks Count &gt; 0 first.
        /// </summary>
        bool HasDifferentPositions(List<ValvoNia.Cad.Cam.Blocs.CamMacro> values)
        {
            if (values == null || values.Count == 0)
                throw new ArgumentNullException(lm.Message(9856));
            PartMacroPosition? position = null;
            foreach (var macro in values)
            {
                PartMacroPosition curPosition = ValvoNia.Cad.Cam3D.Toolings.PartMacro.GetPosition(macro.nom, PartMacroType.Drilling);
                if (position == null)
                    position = curPosition;
                if (position.Value != curPosition)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Each call either refuses X and forces the part, or refuses both Y and XY. Four yes/no
        /// tests decide which: C profile not flange up, macro at Flange1, Standard machine,
        /// position Rotation180. An even number of true tests refuses Y and XY, an odd number
        /// refuses X. Flipping any single test switches the outcome. Example: non-C profile, macro
        /// on the web, non-standard machine, position not Rotation180 gives zero true tests, so Y
        /// and XY are refused.
        /// </summary>
        void Autorisation2BadPosition(ValvoNia.Cad.Cam.Blocs.CamMacro value, PartMacroType type, CncPositionMacro position)
        {
            // This reads the UManagement property, so the station default counts when no
            // orientation was passed in.
            if (hasUManagement && UManagement != ValvoNia.Base.Enums.UManagement.FlangeUp)
            {
                if (ValvoNia.Cad.Cam3D.Toolings.PartMacro.GetPosition(value.nom, type) == PartMacroPosition.Flange1)
                {
                    if (wsParam.CncMachineType == MachineType.Standard)
                    {
                        if (position == CncPositionMacro.Rotation180)
                        {
                            autoSymY = 0;
                            autorisationY = new TwoMessage(lm.Message(9801), lm.Message(9798));
                            autoSymXY = 0;
                            autorisationXY = new TwoMessage(lm.Message(9801), lm.Message(9798));
                            return;
                        }

                        autoSymX = 0;
                        autorisationX = new TwoMessage(lm.Message(9801), lm.Message(10585));
                        _notForced = false;
                        return;
                    }

                    if (position == CncPositionMacro.Rotation180)
                    {
                        autoSymX = 0;
                        autorisationX = new TwoMessage(lm.Message(9801), lm.Message(10585));
                        _notForced = false;
                        return;
                    }

                    autoSymY = 0;
                    autorisationY = new TwoMessage(lm.Message(9801), lm.Message(9798));
                    autoSymXY = 0;
                    autorisationXY = new TwoMessage(lm.Message(9801), lm.Message(9798));
                    return;
                }

                if (wsParam.CncMachineType == MachineType.Standard)
                {
                    if (position == CncPositionMacro.Rotation180)
                    {
                        autoSymX = 0;
                        autorisationX = new TwoMessage(lm.Message(9801), lm.Message(12054));
                        _notForced = false;
                        return;
                    }

                    autoSymY = 0;
                    autorisationY = new TwoMessage(lm.Message(9801), lm.Message(11975));
                    autoSymXY = 0;
                    autorisationXY = new TwoMessage(lm.Message(9801), lm.Message(11975));
                    return;
                }

                if (position == CncPositionMacro.Rotation180)
                {
                    autoSymY = 0;
                    autorisationY = new TwoMessage(lm.Message(9801), lm.Message(11975));
                    autoSymXY = 0;
                    autorisationXY = new TwoMessage(lm.Message(9801), lm.Message(11975));
                    return;
                }

                autoSymX = 0;
                autorisationX = new TwoMessage(lm.Message(9801), lm.Message(12054));
                _notForced = false;
                return;
            }

            if (ValvoNia.Cad.Cam3D.Toolings.PartMacro.GetPosition(value.nom, type) == PartMacroPosition.Flange1)
            {
                if (wsParam.CncMachineType == MachineType.Standard)
                {
                    if (position == CncPositionMacro.Rotation180)
                    {
                        autoSymX = 0;
                        autorisationX = new TwoMessage(lm.Message(9801), lm.Message(9798));
                        _notForced = false;
                        return;
                    }

                    autoSymY = 0;
                    autorisationY = new TwoMessage(lm.Message(9801), lm.Message(10585));
                    autoSymXY = 0;
                    autorisationXY = new TwoMessage(lm.Message(9801), lm.Message(10585));
                    return;
                }

                if (position == CncPositionMacro.Rotation180)
                {
                    autoSymY = 0;
                    autorisationY = new TwoMessage(lm.Message(9801), lm.Message(10585));
                    autoSymXY = 0;
                    autorisationXY = new TwoMessage(lm.Message(9801), lm.Message(10585));
                    return;
                }

                autoSymX = 0;
                autorisationX = new TwoMessage(lm.Message(9801), lm.Message(9798));
                _notForced = false;
                return;
            }

            if (wsParam.CncMachineType == MachineType.Standard)
            {
                if (position == CncPositionMacro.Rotation180)
                {
                    autoSymY = 0;
                    autorisationY = new TwoMessage(lm.Message(9801), lm.Message(12054));
                    autoSymXY = 0;
                    autorisationXY = new TwoMessage(lm.Message(9801), lm.Message(12054));
                    return;
                }

                autoSymX = 0;
                autorisationX = new TwoMessage(lm.Message(9801), lm.Message(11975));
                _notForced = false;
                return;
            }

            if (position == CncPositionMacro.Rotation180)
            {
                autoSymX = 0;
                autorisationX = new TwoMessage(lm.Message(9801), lm.Message(11975));
                _notForced = false;
                return;
            }

            autoSymY = 0;
            autorisationY = new TwoMessage(lm.Message(9801), lm.Message(12054));
            autoSymXY = 0;
            autorisationXY = new TwoMessage(lm.Message(9801), lm.Message(12054));
        }

        /// <summary>
        /// Tries FlangeDown and FlangeUp in turn. An orientation is allowed when every cut angle of
        /// every sawing drilling macro passes CheckAngle, with inv set for FlangeUp. A part without
        /// macros allows both. A missing Cam3D returns before any result is set.
        /// </summary>
        void CheckUManagement()
        {
            if (!hasUManagement || managementAutorisation != null)
            {
                managementAutorisation = null;
                return;
            }

            Dictionary<UManagement, bool> allowed = new Dictionary<UManagement, bool>();
            allowed.Add(ValvoNia.Base.Enums.UManagement.FlangeDown, false);
            allowed.Add(ValvoNia.Base.Enums.UManagement.FlangeUp, false);
            ValvoNia.Cad.Cam3D.Cam3D cam = nestdetRow.GetCam3D(Cam3DUpdateLevel.Toolings);
            if (cam == null)
                return;

            if (cam.Toolings.Parts.Macros != null && cam.Toolings.Parts.Macros.Count > 0)
            {
                ValvoNia.Cad.Cam3D.ProjectStructure.Part part = cam.ProjectStructure.Parts.GetFirst();
                PartProfileItem profileItem = part.GetPartProfileItem();
                UManagement[] values = allowed.Keys.ToArray();
                for (int i = 0; i < values.Length; i++)
                {
                    UManagement value = values[i];
                    bool isAllowed = true;
                    foreach (ValvoNia.Cad.Cam3D.Toolings.PartMacro partMacro in part.GetToolings().Macros)
                    {
                        ValvoNia.Cad.Cam3D.Toolings.PartMacro macro = (ValvoNia.Cad.Cam3D.Toolings.PartMacro)partMacro.Clone();
                        if (macro.Type == PartMacroType.Drilling && macro.IsSawingMacro())
                        {
                            // A forced part is checked with each cloned macro rotated by
                            // RotateMacro first.
                            if (!_notForced)
                                macro.RotateMacro(CamConverter.GetCamShape(profileItem), true, true);
                            foreach (double cutAngle in macro.CutAnglesForSawingMacro(part.GetProfile().GetHeight(), part.GetProfile().GetProfileCategory().IsC()))
                            {
                                // Angles are tested as web angles (flangeAngle false). The first
                                // failure ends this macro's angle loop, but the remaining macros
                                // are still scanned.
                                if (!CheckAngle(cutAngle, false, value == ValvoNia.Base.Enums.UManagement.FlangeUp, WksCuttingTechno.All))
                                {
                                    isAllowed = false;
                                    break;
                                }
                            }
                        }
                    }

                    // An entry only ever moves from false to true, so each orientation is decided
                    // by its own pass.
                    if (isAllowed)
                        allowed[value] = isAllowed;
                }

                autorisationManagment = new TwoMessage();
                // Example: FlangeDown passes and FlangeUp fails, which gives FlangeDown with a
                // reason naming it. When neither passes the result is None and the reason text
                // stays empty.
                if (allowed[ValvoNia.Base.Enums.UManagement.FlangeDown] && allowed[ValvoNia.Base.Enums.UManagement.FlangeUp])
                {
                    managementAutorisation = NormeLin.Plm.UManagementAutorisation.Both;
                    return;
                }

                if (allowed[ValvoNia.Base.Enums.UManagement.FlangeDown])
                {
                    managementAutorisation = NormeLin.Plm.UManagementAutorisation.FlangeDown;
                    autorisationManagment = new TwoMessage(lm.Message(12574), lm.Message(12483));
                    return;
                }

                if (allowed[ValvoNia.Base.Enums.UManagement.FlangeUp])
                {
                    managementAutorisation = NormeLin.Plm.UManagementAutorisation.FlangeUp;
                    autorisationManagment = new TwoMessage(lm.Message(12574), lm.Message(12433));
                    return;
                }

                managementAutorisation = NormeLin.Plm.UManagementAutorisation.None;
                return;
            }

            managementAutorisation = NormeLin.Plm.UManagementAutorisation.Both;
        }

        void CheckProfile()
        {
            // After the category defaults, the Check methods only lower flags to 0 or change
            // _notForced. The only raise after them is the XY reset in the C_CT_MONO and
            // H_E_IPE_IPN cases. The Unknown category returns before CheckWsParam, leaving the
            // mirror flags at -1, so each later getter read runs CheckProfile again.
            autoStandardGap = 1;
            if (nestdetRow.ProfileCategory == Profile_Category.Unknown)
                return;

            switch (nestdetRow.ProfileCategory)
            {
                // For these two categories X and Y are always refused, so XY is the only mirror
                // considered.
                case Profile_Category.L_DT_LT_G:
                case Profile_Category.D_DT_C_POST:
                    autoSymX = 0;
                    autorisationX = new TwoMessage(lm.Message(13822));
                    autoSymY = 0;
                    autorisationY = new TwoMessage(lm.Message(13822));
                    // Equal legs: XY starts allowed, then notch and angle rules on mtc or mtcC
                    // stations may refuse it or allow it only as a forced orientation. Example:
                    // mtc, Notch 1, no AngleFlangeCut, a flange angle and no web angles gives XY =
                    // 1 with _notForced false.
                    if (nestdetRow.ProfileHeight == nestdetRow.ProfileWidth)
                    {
                        autoSymXY = 1;
                        // In notch mode 2, any NotchMark hole refuses XY; the loop goes on, but
                        // the result stays the same.
                        if (wsParam.Notch == 2)
                        {
                            foreach (CamHole hole in nestdetRow.Cam.Hole)
                            {
                                if (hole.Type == CamHoleType.NotchMark)
                                {
                                    autorisationXY = new TwoMessage(lm.Message(13677), lm.Message(13667));
                                    autoSymXY = 0;
                                }
                            }
                        }

                        if (autoSymXY == 1 && (wsParam.WsType == ValvoNia.Base.WorkstationType.WsType.mtc || wsParam.WsType == ValvoNia.Base.WorkstationType.WsType.mtcC))
                        {
                            if (wsParam.Notch == 3 && wsParam.WsType == ValvoNia.Base.WorkstationType.WsType.mtcC
                                && nestdetRow.Cam.Notch.Count() > 0)
                            {
                                autorisationXY = new TwoMessage(lm.Message(13677), lm.Message(13667));
                                autoSymXY = 0;
                            }
                            else if (nestdetRow.FrontFlangeAngle != 0 || nestdetRow.BackFlangeAngle != 0)
                            {
                                if (nestdetRow.FrontWebAngle != 0 || nestdetRow.BackWebAngle != 0)
                                {
                                    autoSymXY = 0;
                                    autorisationXY = new TwoMessage(lm.Message(13650), lm.Message(13608));
                                }
                                else if ((wsParam.Notch != 3 || !wsParam.NotchCutting) && !wsParam.AngleFlangeCut)
                                {
                                    autoSymXY = 1;
                                    _notForced = false;
                                }
                                else
                                {
                                    autoSymXY = 0;
                                    autorisationXY = new TwoMessage(lm.Message(13650), lm.Message(13597));
                                }
                            }
                            else if (nestdetRow.FrontWebAngle != 0 || nestdetRow.BackWebAngle != 0)
                            {
                                if ((wsParam.Notch != 3 || !wsParam.NotchCutting) && !wsParam.AngleFlangeCut)
                                {
                                    autoSymXY = 0;
                                    autorisationXY = new TwoMessage(lm.Message(13650), lm.Message(13597));
                                }
                                else
                                {
                                    autoSymXY = 1;
                                    _notForced = false;
                                }
                            }
                            else
                            {
                                autoSymXY = 1;
                            }
                        }
                    }
                    else
                    {
                        // Unequal legs allow XY only with UnequalAngleRotation and height above
                        // width, and then only as a forced orientation. Example: 100 by 80 passes,
                        // 80 by 100 is refused.
                        if (wsParam.UnequalAngleRotation && nestdetRow.ProfileHeight > nestdetRow.ProfileWidth)
                        {
                            autoSymXY = 1;
                            _notForced = false;
                        }
                        else
                        {
                            autoSymXY = 0;
                            autorisationXY = new TwoMessage(lm.Message(13822));
                        }
                    }

                    // A sawing macro on a station that saws away from the pincher side refuses XY
                    // and sets _notForced back to true, undoing any forcing above.
                    if (wsParam.SawingMacro && !wsParam.SawingMacroPincherSide && autoSymXY == 1)
                    {
                        foreach (ValvoNia.Cad.Cam.Blocs.CamMacro macro in nestdetRow.Cam.Macro)
                        {
                            if (macro.IsSawingMacro())
                            {
                                autorisationXY = new TwoMessage(lm.Message(13510), lm.Message(13523));
                                autoSymXY = 0;
                                _notForced = true;
                            }
                        }
                    }

                    // Marking macros are tested only on Plasma and mtcP stations, notch macros
                    // always. Both calls test XY alone, because X and Y are already refused here.
                    if (wsParam.WsType == ValvoNia.Base.WorkstationType.WsType.Plasma || wsParam.WsType == ValvoNia.Base.WorkstationType.WsType.mtcP)
                    {
                        Autorisation2(false, false, true, PartMacroType.Marking);
                    }

                    Autorisation2(false, false, true, PartMacroType.Notch);
                    // R90 is allowed here only on an mtc station with AngleFlangeCut, the same
                    // case in which CheckWsParam leaves R90 untouched.
                    if (wsParam.AngleFlangeCut && wsParam.WsType == ValvoNia.Base.WorkstationType.WsType.mtc)
                    {
                        autoRot90 = 1;
                    }
                    else
                    {
                        autoRot90 = 0;
                        autorisationRot90 = new TwoMessage(lm.Message(13822), lm.Message(13459));
                    }

                    autoRot = 0;
                    autorisationRot = new TwoMessage(lm.Message(13822));
                    CheckDiameters();
                    break;
                // Everything starts allowed and CheckProfileC is not run, so cutAngleOri and
                // cutAngleInv keep their earlier values. Marking is skipped for parts flagged
                // IsPniOrigin. Whatever the checks did to XY, it is set back to allowed with an
                // empty reason, and only CheckWsParam can refuse it afterwards.
                case Profile_Category.C_CT_MONO:
                    autoSymX = 1;
                    autoSymY = 1;
                    autoSymXY = 1;
                    autoRot90 = 1;
                    autoRot = 1;
                    CheckNotches();
                    CheckMilling();
                    CheckOut();
                    CheckScribing();
                    if (!IsPniOrigin)
                        CheckMarking();
                    CheckRot();
                    autoSymXY = 1;
                    autorisationXY = new TwoMessage();
                    break;
                // Same sequence as C_CT_MONO, including the final XY reset.
                case Profile_Category.H_E_IPE_IPN:
                    autoSymX = 1;
                    autoSymY = 1;
                    autoSymXY = 1;
                    autoRot90 = 1;
                    autoRot = 1;
                    CheckNotches();
                    CheckMilling();
                    CheckOut();
                    CheckScribing();
                    if (!IsPniOrigin)
                        CheckMarking();
                    CheckRot();
                    autoSymXY = 1;
                    autorisationXY = new TwoMessage();
                    break;
                // Same sequence again; the XY reset overrides refusals from the checks above it.
                case Profile_Category.H_E_IPE_IPN_MONO:
                    autoSymX = 1;
                    autoSymY = 1;
                    autoSymXY = 1;
                    autoRot90 = 1;
                    autoRot = 1;
                    CheckNotches();
                    CheckMilling();
                    CheckOut();
                    CheckScribing();
                    if (!IsPniOrigin)
                        CheckMarking();
                    CheckRot();
                    autoSymXY = 1;
                    autorisationXY = new TwoMessage();
                    break;
                // CheckProfileC runs before the other checks, so its cut-angle refusals are in
                // place before those checks test for allowed mirrors. Marking and the notch rules
                // below are skipped for Cnc nesting.
                case Profile_Category.PL_LD_LT:
                    autoSymX = 1;
                    autoSymY = 1;
                    autoSymXY = 1;
                    autoRot90 = 1;
                    autoRot = 1;
                    CheckProfileC();
                    CheckNotches();
                    CheckMilling();
                    CheckOut();
                    CheckScribing();
                    if (NestingType != NestingType.Cnc)
                    {
                        if (!IsPniOrigin)
                            CheckMarking();
                    }

                    if (NestingType != NestingType.Cnc)
                    {
                        // On an mtcC station in notch mode 3, any notch refuses all three mirrors
                        // and clears forcing. Autorisation2 then tests each mirror still allowed
                        // against the notch macros.
                        if (wsParam.Notch == 3 && wsParam.WsType == ValvoNia.Base.WorkstationType.WsType.mtcC
                        && nestdetRow.Cam.Notch.Count() > 0)
                        {
                            autorisationX = new TwoMessage(lm.Message(13677), lm.Message(13326));
                            autoSymX = 0;
                            autorisationY = new TwoMessage(lm.Message(13677), lm.Message(14329));
                            autoSymY = 0;
                            autorisationXY = new TwoMessage(lm.Message(13677), lm.Message(14212));
                            autoSymXY = 0;
                            _notForced = true;
                        }
                        Autorisation2(true, true, true, PartMacroType.Notch);
                    }
                    break;
                // Every mirror and R90 start allowed, the general rotation is refused, and the
                // diameter limits are checked last.
                case Profile_Category.Rounds:
                case Profile_Category.Squares:
                case Profile_Category.RectangularTubes:
                    autoSymX = 1;
                    autoSymY = 1;
                    autoSymXY = 1;
                    autoRot90 = 1;
                    autoRot = 0;
                    autorisationRot = new TwoMessage(lm.Message(13822));
                    CheckProfileC();
                    CheckNotches();
                    CheckMilling();
                    CheckOut();
                    CheckScribing();
                    CheckMarking();
                    CheckDiameters();
                    break;
                // Only the Y mirror starts allowed. X, XY and R90 are refused here without a
                // reason text.
                case Profile_Category.Plates:
                    autoSymX = 0;
                    autoSymY = 1;
                    autoSymXY = 0;
                    autoRot90 = 0;
                    autoRot = 0;
                    autorisationRot = new TwoMessage(lm.Message(13822));
                    CheckProfileC();
                    CheckNotches();
                    CheckMilling();
                    CheckOut();
                    CheckScribing();
                    CheckMarking();
                    CheckDiameters();
                    break;
                // X and Y are refused and XY allowed. R90 is allowed except for PL_L_T_MONO. This
                // is the only branch that calls CheckUManagement.
                case Profile_Category.Diabolo:
                case Profile_Category.PL_L_T_MONO:
                case Profile_Category.Troughs:
                case Profile_Category.Corrugated_Plate:
                    autoSymX = 0;
                    autorisationX = new TwoMessage(lm.Message(13822));
                    autoSymY = 0;
                    autorisationY = new TwoMessage(lm.Message(13822));
                    autoSymXY = 1;
                    if (nestdetRow.ProfileCategory == Profile_Category.Diabolo || nestdetRow.ProfileCategory == Profile_Category.Corrugated_Plate
                        || nestdetRow.ProfileCategory == Profile_Category.Troughs)
                        autoRot90 = 1;
                    else
                    {
                        autoRot90 = 0;
                        autorisationRot90 = new TwoMessage(lm.Message(13822));
                    }

                    CheckProfileC();
                    CheckNotches();
                    CheckMilling();
                    CheckOut();
                    CheckScribing();
                    CheckMarking();
                    CheckUManagement();
                    CheckDiameters();
                    break;
                // These three categories keep only the Y mirror, and R90 is refused with a reason.
                case Profile_Category.HEB_UB_UPE_POST:
                case Profile_Category.HEA_UBP_UPN_POST:
                case Profile_Category.HEM_UBPL:
                    autoSymX = 0;
                    autorisationX = new TwoMessage(lm.Message(13822));
                    autoSymY = 1;
                    autoSymXY = 0;
                    autorisationXY = new TwoMessage(lm.Message(13822));
                    autoRot90 = 0;
                    autorisationRot90 = new TwoMessage(lm.Message(13822));
                    CheckProfileC();
                    CheckNotches();
                    CheckMilling();
                    CheckOut();
                    CheckScribing();
                    CheckMarking();
                    CheckDiameters();
                    break;
                // No checks run: all mirrors stay allowed and both rotations are refused before
                // CheckWsParam.
                case Profile_Category.Cassettes:
                case Profile_Category.Panels:
                    autoSymX = 1;
                    autoSymY = 1;
                    autoSymXY = 1;
                    autoRot90 = 0;
                    autorisationRot90 = new TwoMessage(lm.Message(13822));
                    autoRot = 0;
                    autorisationRot = new TwoMessage(lm.Message(13822));
                    break;
                // Same defaults as the tube categories, but CheckDrillPlate replaces CheckNotches.
                case Profile_Category.Custom_profile:
                case Profile_Category.Junctions:
                    autoSymX = 1;
                    autoSymY = 1;
                    autoSymXY = 1;
                    autoRot90 = 1;
                    autoRot = 0;
                    autorisationRot = new TwoMessage(lm.Message(13822));
                    CheckProfileC();
                    CheckDrillPlate();
                    CheckMilling();
                    CheckOut();
                    CheckScribing();
                    CheckMarking();
                    CheckDiameters();
                    break;
            }

            // Runs for every category except Unknown, after the category checks, so station
            // refusals override the category defaults.
            CheckWsParam();
        }

        /// <summary>
        /// True only when every angle passes; an empty array passes, and the loop stops at the
        /// first failing angle.
        /// </summary>
        public bool CheckAngles(double[] angles, bool flangeAngle, bool inv = false, WksCuttingTechno techno = WksCuttingTechno.All)
        {
            foreach (double angle in angles)
            {
                if (!CheckAngle(angle, flangeAngle, inv, techno))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true if the angle fits at least one cutting technology the station offers. If
        /// the station does not check cut angles, every angle passes. On a plasma station with
        /// technology All, both oxy and plasma are tried. If a specific technology is asked
        /// for and the station cannot do it, the list stays empty and the method returns false.
        /// </summary>
        public bool CheckAngle(double angle, bool flangeAngle, bool inv = false, WksCuttingTechno techno = WksCuttingTechno.All)
        {
            if (wsParam != null && wsParam.CheckCutAngles)
            {
                List<WksCuttingTechno> techs = new List<WksCuttingTechno>();
                if (WsParam.WsType == ValvoNia.Base.WorkstationType.WsType.Plasma)
                {
                    if (techno == WksCuttingTechno.All)
                    {
                        if (WsParam.Techno == WksCuttingTechno.All || WsParam.Techno == WksCuttingTechno.Oxycutting
                            || WsParam.Techno == WksCuttingTechno.PlasmaOxy)
                            techs.Add(WksCuttingTechno.Oxycutting);
                        if (WsParam.Techno == WksCuttingTechno.All || WsParam.Techno == WksCuttingTechno.Plasma
                            || WsParam.Techno == WksCuttingTechno.PlasmaOxy)
                            techs.Add(WksCuttingTechno.Plasma);
                    }
                    else if (WsParam.Techno == WksCuttingTechno.All || WsParam.Techno == techno)
                        techs.Add(techno);
                }
                else
                    techs.Add(WksCuttingTechno.All);

                foreach (var tech in techs)
                {
                    // On a plasma station each technology tried uses its own limits; any other
                    // station uses MinCutAngle and MaxCutAngle.
                    double checkedAngle = angle;
                    double minAngle = wsParam.MinCutAngle;
                    double maxAngle = wsParam.MaxCutAngle;
                    if (WsParam.WsType == ValvoNia.Base.WorkstationType.WsType.Plasma)
                    {
                        if (tech == WksCuttingTechno.Oxycutting)
                        {
                            minAngle = wsParam.MinCutAngleOxy;
                            maxAngle = wsParam.MaxCutAngleOxy;
                        }
                        else
                        {
                            minAngle = wsParam.MinCutAnglePlasma;
                            maxAngle = wsParam.MaxCutAnglePlasma;
                        }
                    }

                    // The angle's sign is adjusted before the range test. Angle profiles are
                    // negated on station brand -1 or 0. C profiles are negated when the
                    // uManagement field (not the UManagement property) is FlangeDown, and flange
                    // angles only on a Standard machine. inv negates once more. Example: angle
                    // profile, brand 0, angle 30, inv true: 30 becomes -30, then 30.
                    if (nestdetRow.ProfileCategory.IsAngle())
                    {
                        if (WsParam.WsBrand == -1 || WsParam.WsBrand == 0)
                            checkedAngle *= -1;
                    }
                    else if (nestdetRow.ProfileCategory.IsC())
                    {
                        if (flangeAngle)
                        {
                            if (uManagement == ValvoNia.Base.Enums.UManagement.FlangeDown)
                            {
                                if (wsParam.CncMachineType == MachineType.Standard)
                                    checkedAngle *= -1;
                            }
                        }
                        else if (uManagement == ValvoNia.Base.Enums.UManagement.FlangeDown)
                            checkedAngle *= -1;
                    }

                    if (inv)
                        checkedAngle *= -1;
                    // Flange angles are measured against the profile width and web angles against
                    // its height. The first technology whose range accepts the angle returns true.
                    double profileSize = flangeAngle ? nestdetRow.ProfileWidth : nestdetRow.ProfileHeight;
                    if (NormeLin.Plm.LinearNesting.LinearNestingParameters.CheckCutAngleValue(checkedAngle, profileSize, minAngle, maxAngle, wsParam.MaxCutLength, flangeAngle))
                        return true;
                }

                return false;
            }

            return true;
        }

        void CheckProfileC()
        {
            cutAngleOri = false;
            cutAngleInv = false;
            if (wsParam == null || !wsParam.CheckCutAngles)
            {
                cutAngleOri = true;
                cutAngleInv = true;
                return;
            }

            double[] frontwebCuttingAngles = null;
            double[] backwebCuttingAngles = null;
            double[] frontFlangeCuttingAngles = new double[] { nestdetRow.FrontFlangeAngle };
            double[] backFlangeCuttingAngles = new double[] { nestdetRow.BackFlangeAngle };
            ValvoNia.Cad.Cam3D.Cam3D cam = nestdetRow.GetCam3D(Cam3DUpdateLevel.Toolings);
            // Sawing macros on the Cam3D part supply several web angles: Flange1 macros fill
            // frontwebCuttingAngles and Web macros fill backwebCuttingAngles. A later macro at the
            // same position replaces the earlier one's angles. A side with no sawing macro falls
            // back to the single angle stored on the part.
            if (cam != null && cam.Toolings.Parts.Macros != null && cam.Toolings.Parts.Macros.Count > 0)
            {
                ValvoNia.Cad.Cam3D.ProjectStructure.Part part = cam.ProjectStructure.Parts.GetFirst();
                foreach (ValvoNia.Cad.Cam3D.Toolings.PartMacro macro in part.GetToolings().Macros)
                {
                    if (macro.Type == PartMacroType.Drilling && macro.IsSawingMacro())
                    {
                        SortedSet<double> cutAngles = macro.CutAnglesForSawingMacro(part.GetProfile().GetHeight(), part.GetProfile().GetProfileCategory().IsC());
                        if (macro.GetPosition() == PartMacroPosition.Flange1)
                            frontwebCuttingAngles = cutAngles.ToArray();
                        else if (macro.GetPosition() == PartMacroPosition.Web)
                            backwebCuttingAngles = cutAngles.ToArray();
                    }
                }
            }

            if (frontwebCuttingAngles == null)
                frontwebCuttingAngles = new double[] { nestdetRow.FrontWebAngle };
            if (backwebCuttingAngles == null)
                backwebCuttingAngles = new double[] { nestdetRow.BackWebAngle };

            // r90 picks which pair of lists is tested, and the flange lists hold only the stored
            // flange angles. cutAngleInv repeats the same tests with inv true, so every angle is
            // negated.
            if (r90 == false)
                cutAngleOri = CheckAngles(backwebCuttingAngles, false) && CheckAngles(frontwebCuttingAngles, false);
            else if (r90 == true)
                cutAngleOri = CheckAngles(backFlangeCuttingAngles, true) && CheckAngles(frontFlangeCuttingAngles, true);
            else
                cutAngleOri = CheckAngles(backFlangeCuttingAngles, true) && CheckAngles(frontFlangeCuttingAngles, true)
                    && CheckAngles(backwebCuttingAngles, false) && CheckAngles(frontwebCuttingAngles, false);

            if (r90 == false)
                cutAngleInv = CheckAngles(backwebCuttingAngles, false, true) && CheckAngles(frontwebCuttingAngles, false, true);
            else if (r90 == true)
                cutAngleInv = CheckAngles(backFlangeCuttingAngles, true, true) && CheckAngles(frontFlangeCuttingAngles, true, true);
            else
                cutAngleInv = CheckAngles(backFlangeCuttingAngles, true, true) && CheckAngles(frontFlangeCuttingAngles, true, true)
                    && CheckAngles(backwebCuttingAngles, false, true) && CheckAngles(frontwebCuttingAngles, false, true);

            // Only the negated angles fit. With r90, Y is refused, and the part is forced if X or
            // XY remains. Otherwise XY is refused when X or Y is still allowed, and the part is
            // forced if X or Y remains.
            if (!cutAngleOri && cutAngleInv)
            {
                if (r90 == true)
                {
                    if (autoSymY == 1)
                    {
                        autoSymY = 0;
                        autorisationY = new TwoMessage(lm.Message(16364), lm.Message(16295));
                    }

                    if (autoSymX == 1 || autoSymXY == 1)
                        _notForced = false;
                    return;
                }

                if (autoSymXY == 1 && (autoSymX == 1 || autoSymY == 1))
                {
                    autoSymXY = 0;
                    autorisationXY = new TwoMessage(lm.Message(16364), lm.Message(16295));
                }

                if (autoSymX == 1 || autoSymY == 1)
                    _notForced = false;
                return;
            }

            // When both fit or neither fits, the flags stay unchanged. When only the original
            // angles fit, r90 refuses X and XY, otherwise X and Y. Example: r90 false, web angles
            // 10 and 0, and a station that accepts 10 but not -10: ori true and inv false, so X
            // and Y are refused.
            if (!cutAngleOri || cutAngleInv)
                return;

            if (r90 == true)
            {
                if (autoSymX == 1)
                {
                    autoSymX = 0;
                    autorisationX = new TwoMessage(lm.Message(16364), lm.Message(50855));
                }

                if (autoSymXY == 1)
                {
                    autoSymXY = 0;
                    autorisationXY = new TwoMessage(lm.Message(16364), lm.Message(50855));
                }
                return;
            }

            if (autoSymX == 1)
            {
                autoSymX = 0;
                autorisationX = new TwoMessage(lm.Message(16364), lm.Message(50855));
            }

            if (autoSymY == 1)
            {
                autoSymY = 0;
                autorisationY = new TwoMessage(lm.Message(16364), lm.Message(50855));
            }
        }

        void CheckMarking()
        {
            // Skips when neither X nor Y is still allowed, when the part has no marks, or when the
            // station does not mark.
            if (autoSymX != 1 && autoSymY != 1)
                return;
            if (nestdetRow.Cam.Mark.Count <= 0)
                return;
            if (wsParam == null || !wsParam.Marking)
                return;

            bool hasBackMark = false;
            bool hasCoreMark = false;
            bool hasActiveMark = false;
            // Marks with status ToSuppress are ignored for level detection, but only marks with
            // status Ok count as active. The loop stops once both levels are found.
            for (int i = 0; i < nestdetRow.Cam.Mark.Count; i++)
            {
                CamMark curMark = nestdetRow.Cam.Mark[i];
                if (curMark.Status == MarkStatus.Ok)
                    hasActiveMark = true;
                if (curMark.Status != MarkStatus.ToSuppress)
                {
                    if (!hasBackMark)
                        hasBackMark = curMark.niv == Niveau.AME_ARRIERE;
                    if (!hasCoreMark)
                        hasCoreMark = curMark.niv == Niveau.AME;
                    if (hasBackMark && hasCoreMark)
                        break;
                }
            }

            // Marks only at AME_ARRIERE refuse X and Y when the station has no BackWebMarking and
            // at least one mark is active. In either case the method ends here.
            if (hasBackMark && !hasCoreMark)
            {
                if (!wsParam.BackWebMarking && hasActiveMark)
                {
                    autoSymX = 0;
                    autorisationX = new TwoMessage(lm.Message(53281), lm.Message(54174));
                    autoSymY = 0;
                    autorisationY = new TwoMessage(lm.Message(53281), lm.Message(54174));
                }
                return;
            }

            // Marks at AME with none at AME_ARRIERE, with the AutoForcedSymetrie setting on and
            // both mirrors allowed, force the part. X and Y stay allowed, XY is refused, and
            // reasons are recorded even on the mirrors that stay allowed.
            if (ValvoNia.Base.Param.AutoForcedSymetrie && hasCoreMark)
            {
                if (!hasBackMark && autoSymX == 1 && autoSymY == 1 && !wsParam.BackWebMarking)
                {
                    _notForced = false;
                    autoSymX = 1;
                    autorisationX = new TwoMessage(lm.Message(53281), lm.Message(54018));
                    autoSymY = 1;
                    autorisationY = new TwoMessage(lm.Message(53281), lm.Message(54018));
                    autoSymXY = 0;
                    autorisationXY = new TwoMessage(lm.Message(53281), lm.Message(54018));
                }
            }
        }

        void CheckScribing()
        {
            if (autoSymX != 1 && autoSymY != 1)
                return;
            if (nestdetRow.Cam.Scribing.Count <= 0)
                return;
            if (wsParam == null || !wsParam.Scribing)
                return;

            bool hasBackScribing = false, hasCoreScribing = false, hasWebInnerScribing = false, hasFlangeInnerScribing = false;
            for (int i = 0; i < nestdetRow.Cam.Scribing.Count; i++)
            {
                CamPath curScribing = nestdetRow.Cam.Scribing[i];
                if (curScribing.Status == PathStatus.ToDelete)
                    continue;
                if (!hasBackScribing)
                    hasBackScribing = curScribing.niv == Niveau.AME_ARRIERE;
                if (!hasCoreScribing)
                    hasCoreScribing = curScribing.niv == Niveau.AME;
                // Inner-face scribing counts only when the station scribes inner faces.
                // Cam.GetInnerFacePart decides whether an InnerFront or InnerBack path lies on the
                // web or on the flange.
                if (WsParam.ScribingInnerFaces)
                {
                    if (!hasWebInnerScribing)
                        hasWebInnerScribing = (curScribing.niv == Niveau.InnerFront || curScribing.niv == Niveau.InnerBack)
                            && nestdetRow.Cam.GetInnerFacePart(curScribing) == InnerFacePart.Web;
                    if (!hasFlangeInnerScribing)
                        hasFlangeInnerScribing = (curScribing.niv == Niveau.InnerFront || curScribing.niv == Niveau.InnerBack)
                            && nestdetRow.Cam.GetInnerFacePart(curScribing) == InnerFacePart.Flange;
                }

                // Stops early once every level that can matter for this station has been seen.
                if (WsParam.ScribingInnerFaces)
                {
                    if (hasBackScribing && hasCoreScribing && hasWebInnerScribing && hasFlangeInnerScribing)
                        break;
                }
                else if (hasBackScribing && hasCoreScribing)
                    break;
            }

            bool autorisationRavX = false, autorisationRavY = false;
            // Without BackWebScribing, back-web or web-inner scribing sets autorisationRavX, and
            // core or flange-inner scribing sets autorisationRavY; with it, only the inner faces
            // count. Example: BackWebScribing false and one AME_ARRIERE path gives RavX true and
            // RavY false, so X and Y are refused.
            if (!wsParam.BackWebScribing)
            {
                autorisationRavX = hasBackScribing || hasWebInnerScribing;
                autorisationRavY = hasCoreScribing || hasFlangeInnerScribing;
            }
            else
            {
                autorisationRavX = hasWebInnerScribing;
                autorisationRavY = hasFlangeInnerScribing;
            }

            if (autorisationRavX && !autorisationRavY)
            {
                autoSymX = 0;
                autorisationX = new TwoMessage(lm.Message(55182), lm.Message(57342));
                autoSymY = 0;
                autorisationY = new TwoMessage(lm.Message(55182), lm.Message(57342));
                return;
            }

            // RavY without RavX, with the AutoForcedSymetrie setting on and both mirrors allowed,
            // forces the part, keeps X and Y and refuses XY.
            if (ValvoNia.Base.Param.AutoForcedSymetrie && autorisationRavY)
            {
                if (!autorisationRavX && autoSymX == 1 && autoSymY == 1)
                {
                    _notForced = false;
                    autoSymX = 1;
                    autorisationX = new TwoMessage(lm.Message(55182), lm.Message(57199));
                    autoSymY = 1;
                    autorisationY = new TwoMessage(lm.Message(55182), lm.Message(57199));
                    autoSymXY = 0;
                    autorisationXY = new TwoMessage(lm.Message(55182), lm.Message(57199));
                }
            }
        }

        void Autorisation2(bool inp1, bool inp2, bool inp3, PartMacroType type = PartMacroType.Notch)
        {
            // inp1, inp2 and inp3 select which of the X, Y and XY mirrors to test. The method
            // leaves at once when none of the selected mirrors is still allowed.
            if (!(autoSymX == 1 && inp1) && !(autoSymY == 1 && inp2) && !(autoSymXY == 1 && inp3))
                return;

            ValvoNia.Cad.Cam3D.Cam3D cam = nestdetRow.GetCam3D(Cam3DUpdateLevel.Toolings);
            if (cam != null && cam.Toolings.Parts.Macros != null && cam.Toolings.Parts.Macros.Count > 0)
            {
                foreach (ValvoNia.Cad.Cam3D.Toolings.PartMacro macro in cam.Toolings.Parts.Macros)
                {
                    // Only Cam3D part macros of the requested type are considered, and macros
                    // marked toDelete are skipped.
                    if (macro.Type != type)
                        continue;
                    if (macro.Status == ToolingStatus.toDelete)
                        continue;

                    if (autoSymX == 1 && inp1)
                    {
                        // A Marking macro refuses a selected mirror outright. A Notch macro
                        // refuses it when GetRotatedNotchMacro returns null for that mirror's
                        // flags: X is (true, false), Y is (false, true) and XY is (true, true).
                        // Every refusal sets _notForced back to true.
                        if ((macro.Type == PartMacroType.Notch && macro.GetRotatedNotchMacro(0, true, false) == null) || macro.Type == PartMacroType.Marking)
                        {
                            autorisationX = new TwoMessage(lm.Message(58335), lm.Message(58102));
                            autoSymX = 0;
                            _notForced = true;
                        }
                    }

                    if (autoSymY == 1 && inp2)
                    {
                        if ((macro.Type == PartMacroType.Notch && macro.GetRotatedNotchMacro(0, false, true) == null) || macro.Type == PartMacroType.Marking)
                        {
                            autorisationY = new TwoMessage(lm.Message(58335), lm.Message(58102));
                            autoSymY = 0;
                            _notForced = true;
                        }
                    }

                    if (autoSymXY == 1 && inp3)
                    {
                        if ((macro.Type == PartMacroType.Notch && macro.GetRotatedNotchMacro(0, true, true) == null) || macro.Type == PartMacroType.Marking)
                        {
                            autorisationXY = new TwoMessage(lm.Message(58335), lm.Message(58102));
                            autoSymXY = 0;
                            _notForced = true;
                        }
                    }

                    // Exits early once the selected mirrors are settled: with X and Y done, the
                    // loop breaks if XY was not selected and returns if XY is refused. Example:
                    // Autorisation2(false, false, true) stops at the first macro that refuses XY.
                    if ((!inp1 || autoSymX == 0) && (!inp2 || autoSymY == 0))
                    {
                        if (!inp3)
                            break;
                        if (autoSymXY == 0)
                            return;
                    }
                }
            }
        }

        void CheckMilling()
        {
            if (!((autoSymX == 1 || autoSymY == 1) && nestdetRow.Cam.Milling.Count > 0 || nestdetRow.Cam.Probing.Count > 0))
                return;
            if (wsParam == null || !wsParam.Milling)
                return;

            bool hasBackMilling = false, hasCoreMilling = false;
            // Deleted paths are ignored, and the scan stops once both AME and AME_ARRIERE milling
            // have been found.
            for (int i = 0; i < nestdetRow.Cam.Milling.Count; i++)
            {
                CamPath curMilling = nestdetRow.Cam.Milling[i];
                if (curMilling.Status == PathStatus.ToDelete)
                    continue;
                if (!hasBackMilling)
                    hasBackMilling = curMilling.niv == Niveau.AME_ARRIERE;
                if (!hasCoreMilling)
                    hasCoreMilling = curMilling.niv == Niveau.AME;
                if (hasBackMilling && hasCoreMilling)
                    break;
            }

            // AME milling only, with the AutoForcedSymetrie setting on and both mirrors allowed,
            // forces the part, keeps X and Y, refuses XY and returns before the back-only test
            // below.
            if (ValvoNia.Base.Param.AutoForcedSymetrie && hasCoreMilling)
            {
                if (!hasBackMilling && autoSymX == 1 && autoSymY == 1)
                {
                    _notForced = false;
                    autoSymX = 1;
                    autorisationX = new TwoMessage(lm.Message(58547), lm.Message(58426));
                    autoSymY = 1;
                    autorisationY = new TwoMessage(lm.Message(58547), lm.Message(58492));
                    autoSymXY = 0;
                    autorisationXY = new TwoMessage(lm.Message(58547), lm.Message(58492));
                    return;
                }
            }

            // Milling only at AME_ARRIERE refuses both X and Y.
            if (hasBackMilling && !hasCoreMilling)
            {
                autoSymX = 0;
                autorisationX = new TwoMessage(lm.Message(58547), lm.Message(59364));
                autoSymY = 0;
                autorisationY = new TwoMessage(lm.Message(58547), lm.Message(59364));
            }
        }

        void CheckOut()
        {
            if (autoSymX != 1 && autoSymY != 1)
                return;
            if(nestdetRow.Cam.Outline.Count+nestdetRow.Cam.Inline.Count<=0)
                return;
            if (wsParam == null || !wsParam.Chamfer)
                return;

            bool hasBackChamfer = false, hasCoreChamfer = false;
            // Outline contours are scanned first; inline contours are scanned only when the
            // outline did not already show both levels.
            FindChamfers(nestdetRow.Cam.Outline, ref hasBackChamfer, ref hasCoreChamfer);
            if (!hasBackChamfer || !hasCoreChamfer)
                FindChamfers(nestdetRow.Cam.Inline, ref hasBackChamfer, ref hasCoreChamfer);

            // Core chamfers only, with the AutoForcedSymetrie setting on and both mirrors allowed,
            // force the part, keep X and Y and refuse XY. Back chamfers only refuse X and Y.
            if (ValvoNia.Base.Param.AutoForcedSymetrie && hasCoreChamfer)
            {
                if (!hasBackChamfer && autoSymX == 1 && autoSymY == 1)
                {
                    _notForced = false;
                    autoSymX = 1;
                    autorisationX = new TwoMessage(lm.Message(59665), lm.Message(59646));
                    autoSymY = 1;
                    autorisationY = new TwoMessage(lm.Message(59665), lm.Message(59646));
                    autoSymXY = 0;
                    autorisationXY = new TwoMessage(lm.Message(59665), lm.Message(59646));
                    return;
                }
            }

            if (hasBackChamfer && !hasCoreChamfer)
            {
                autoSymX = 0;
                autorisationX = new TwoMessage(lm.Message(59665), lm.Message(59568));
                autoSymY = 0;
                autorisationY = new TwoMessage(lm.Message(59665), lm.Message(59568));
            }
        }

        private void FindChamfers(List<CamContour> contours, ref bool hasBackChamfer, ref bool hasCoreChamfer)
        {
            // Adds to the caller's flags through ref and never clears one that is already true.
            // Deleted contours and contours whose Chamfer converts to 0 or less are skipped.
            for (int i = 0; i < contours.Count; i++)
            {
                CamContour curContour = contours[i];

                if (curContour.Status == ContourStatus.ToDelete)
                    continue;
                if ((int)curContour.Chamfer <= 0)
                    continue;
                if (!hasBackChamfer)
                    hasBackChamfer = curContour.niv == Niveau.AME_ARRIERE;
                if (!hasCoreChamfer)
                    hasCoreChamfer = curContour.niv == Niveau.AME;

                if (hasBackChamfer && hasCoreChamfer)
                    break;
            }
        }

        void CheckRot()
        {
            // The part data can switch off R90 or every rotation; this method only lowers the
            // flags. CheckProfile calls it only for the C_CT_MONO and H_E_IPE_IPN categories.
            if (nestdetRow.IsR90RotationDisabled())
                autoRot90 = 0;
            if (nestdetRow.IsAnyRotationDisabled())
                autoRot = 0;
        }

        void CheckNotches()
        {
            if (autoSymX != 1 && autoSymY != 1 && autoSymXY != 1)
                return;
            if (nestdetRow.Cam.Hole.Count <= 0)
                return;
            if (wsParam == null || !wsParam.Drilling)
                return;

            bool hasTopFlangeMark = false, hasBotFlangeMark = false, hasBackMark = false, hasCoreMark = false;
            for (int i = 0; i < nestdetRow.Cam.Hole.Count; i++)
            {
                CamHole curHole = nestdetRow.Cam.Hole[i];
                if (curHole.Status == HoleStatus.ToDelete)
                    continue;

                // For the web levels, holes and male notches count only when V0 is positive and
                // female notches never count, while the listed notch-mark types count whatever
                // their size. Flange levels are recorded for every live hole of any type.
                switch (curHole.Type)
                {
                    case CamHoleType.Hole:
                    case CamHoleType.NotchFemale:
                    case CamHoleType.NotchMale:
                        if (curHole.Type != CamHoleType.NotchFemale && curHole.V0 > 0)
                        {
                            if (!hasBackMark)
                                hasBackMark = curHole.niv == Niveau.AME_ARRIERE;
                            if (!hasCoreMark)
                                hasCoreMark = curHole.niv == Niveau.AME;
                        }
                        break;
                    case CamHoleType.NotchMarkD:
                    case CamHoleType.NotchMarkG:
                    case CamHoleType.NotchFree4:
                    case CamHoleType.NotchElementFront:
                        if (!hasBackMark)
                            hasBackMark = curHole.niv == Niveau.AME_ARRIERE;
                        if (!hasCoreMark)
                            hasCoreMark = curHole.niv == Niveau.AME;
                        break;
                    case CamHoleType.NotchMarkHD:
                        if (!hasBackMark)
                            hasBackMark = curHole.niv == Niveau.AME_ARRIERE;
                        if (!hasCoreMark)
                            hasCoreMark = curHole.niv == Niveau.AME;
                        break;
                }

                if (curHole.niv == Niveau.AILE_INF)
                    hasBotFlangeMark = true;
                if (curHole.niv == Niveau.AILE_SUP)
                    hasTopFlangeMark = true;
            }

            // Core holes only, with the AutoForcedSymetrie setting on and both mirrors allowed,
            // force the part and refuse XY. Otherwise holes only at AME_ARRIERE refuse X and Y.
            if (ValvoNia.Base.Param.AutoForcedSymetrie && hasCoreMark && !hasBackMark && autoSymX == 1 && autoSymY == 1)
            {
                _notForced = false;
                autoSymX = 1;
                autorisationX = new TwoMessage(lm.Message(60345), lm.Message(60282));
                autoSymY = 1;
                autorisationY = new TwoMessage(lm.Message(60345), lm.Message(60282));
                autoSymXY = 0;
                autorisationXY = new TwoMessage(lm.Message(60345), lm.Message(60282));
            }
            else if (hasBackMark && !hasCoreMark)
            {
                autoSymX = 0;
                autorisationX = new TwoMessage(lm.Message(60345), lm.Message(60174));
                autoSymY = 0;
                autorisationY = new TwoMessage(lm.Message(60345), lm.Message(60174));
            }

            // Flange presence becomes a count of 0 or 1 per face. IsValidHoleFace adds the web
            // faces with a count of 0.
            Dictionary<ToolingFace, int> drillingCount = new Dictionary<ToolingFace, int>();
            drillingCount.Add(ToolingFace.TopFlange, hasTopFlangeMark ? 1 : 0);
            drillingCount.Add(ToolingFace.BottomFlange, hasBotFlangeMark ? 1 : 0);

            CheckMarkingHoleFace(drillingCount);
        }

        void CheckDiameters()
        {
            if (!(wsParam.CheckDiameter))
            {
                return;
            }

            // Candidate orientations are kept when IsValidDiameterFace holds for them.
            HashSet<PartRetState> heterogeneousFaces = GetHeterogeneousFaces();
            HashSet<PartRetState> validFaces = new HashSet<PartRetState>();
            foreach (var heterogeneousFace in heterogeneousFaces)
            {
                if (IsValidDiameterFace(heterogeneousFace))
                {
                    validFaces.Add(heterogeneousFace);
                }
            }

            // When the AutoForcedSymetrie setting is on, the part is not yet forced and some
            // mirror fits but Normal does not, the part is forced, so Normal drops out of later
            // candidate lists.
            if (ValvoNia.Base.Param.AutoForcedSymetrie && NotForced && validFaces.Count > 0
                && !validFaces.Contains(PartRetState.Normal))
            {
                _notForced = false;
            }

            // A retained state maps to a mirror as follows: SymetrieX to X, SymetrieY to Y and Rotation to XY.
            if (heterogeneousFaces.Contains(PartRetState.SymetrieX) && !validFaces.Contains(PartRetState.SymetrieX))
            {
                autoSymX = 0;
                autorisationX = new TwoMessage(lm.Message(62345), lm.Message(62338));
            }

            if (heterogeneousFaces.Contains(PartRetState.SymetrieY) && !validFaces.Contains(PartRetState.SymetrieY))
            {
                autoSymY = 0;
                autorisationY = new TwoMessage(lm.Message(62345), lm.Message(62338));
            }

            if (heterogeneousFaces.Contains(PartRetState.Rotation) && !validFaces.Contains(PartRetState.Rotation))
            {
                autoSymXY = 0;
                autorisationXY = new TwoMessage(lm.Message(62345), lm.Message(62338));
            }
        }

        void CheckMarkingHoleFace(Dictionary<ToolingFace, int> drillingCount)
        {
            // Nothing happens unless the station manages a hole face and
            // IsValidHoleFaceProfileCategory accepts the shape category.
            if (wsParam.HolesFace == CncHolesFace.NotManaged)
            {
                return;
            }

            if (!(IsValidHoleFaceProfileCategory(nestdetRow.Cam.Shape.Category)))
            {
                return;
            }

            HashSet<PartRetState> heterogeneousFaces = GetHeterogeneousFaces();
            HashSet<PartRetState> validFaces = new HashSet<PartRetState>();
            foreach (var heterogeneousFace in heterogeneousFaces)
            {
                // bothFlangeError is false here, so holes on both flanges never invalidate an
                // orientation on their own.
                if (IsValidHoleFace(heterogeneousFace, drillingCount, nestdetRow.Cam.Shape.Category, wsParam.HolesFace,
                    wsParam.HolesFaceBackWeb, false))
                {
                    validFaces.Add(heterogeneousFace);
                }
            }

            if (ValvoNia.Base.Param.AutoForcedSymetrie && NotForced && validFaces.Count > 0
                && !validFaces.Contains(PartRetState.Normal))
            {
                _notForced = false;
            }

            // Each mirror that was a candidate but failed the hole-face test is refused;
            // orientations that were never candidates are left as they are.
            if (heterogeneousFaces.Contains(PartRetState.SymetrieX) && !validFaces.Contains(PartRetState.SymetrieX))
            {
                autoSymX = 0;
                autorisationX = new TwoMessage(lm.Message(62182), lm.Message(62171));
            }

            if (heterogeneousFaces.Contains(PartRetState.SymetrieY) && !validFaces.Contains(PartRetState.SymetrieY))
            {
                autoSymY = 0;
                autorisationY = new TwoMessage(lm.Message(62182), lm.Message(62171));
            }

            if (heterogeneousFaces.Contains(PartRetState.Rotation) && !validFaces.Contains(PartRetState.Rotation))
            {
                autoSymXY = 0;
                autorisationXY = new TwoMessage(lm.Message(62182), lm.Message(62171));
            }
        }

        /// <summary>
        /// Lists the part orientations still possible: Normal while not forced, plus one entry for
        /// each mirror still allowed.
        /// </summary>
        HashSet<PartRetState> GetHeterogeneousFaces()
        {
            HashSet<PartRetState> heterogeneousFaces = new HashSet<PartRetState>();
            // Reading NotForced runs CheckProfile if autoSymX is still -1.
            if (NotForced)
            {
                heterogeneousFaces.Add(PartRetState.Normal);
            }

            if (autoSymX == 1)
            {
                heterogeneousFaces.Add(PartRetState.SymetrieX);
            }

            if (autoSymY == 1)
            {
                heterogeneousFaces.Add(PartRetState.SymetrieY);
            }

            if (autoSymXY == 1)
            {
                heterogeneousFaces.Add(PartRetState.Rotation);
            }

            return heterogeneousFaces;
        }

        bool IsValidDiameterFace(PartRetState retState)
        {
            bool isEqualAngle;
            // An unequal angle counts as equal when the station rotates unequal angles and the
            // height exceeds the width. Example: 100 by 80 counts as equal, 80 by 100 does not.
            if (nestdetRow.IsEqualAngle)
                isEqualAngle = true;
            else if (nestdetRow.IsAngle && wsParam.UnequalAngleRotation)
                isEqualAngle = nestdetRow.ProfileHeight > nestdetRow.ProfileWidth;
            else
                isEqualAngle = false;

            var holesFrontWeb = TrusquinsDiameterManager.GetDiametersAfterPartSymmetry(nestdetRow, PartPlane.FrontWeb, retState, isEqualAngle);
            var holesBackWeb = TrusquinsDiameterManager.GetDiametersAfterPartSymmetry(nestdetRow, PartPlane.BackWeb, retState, isEqualAngle);
            var holesTopFlange = TrusquinsDiameterManager.GetDiametersAfterPartSymmetry(nestdetRow, PartPlane.TopFlange, retState, isEqualAngle);
            var holesBotFlange = TrusquinsDiameterManager.GetDiametersAfterPartSymmetry(nestdetRow, PartPlane.BottomFlange, retState, isEqualAngle);
            // After the part is mirrored by retState, each of the four faces must stay within its
            // station maximum count; the first face over its limit returns false.
            if (holesFrontWeb.Count > WsParam.DiameterMaxCountWeb)
                return false;
            if (holesBackWeb.Count > WsParam.DiameterMaxCountBackWeb)
                return false;
            if (holesTopFlange.Count > WsParam.DiameterMaxCountTopFlange)
                return false;
            return holesBotFlange.Count <= WsParam.DiameterMaxCountBottomFlange;
        }

        public static bool IsValidHoleFaceProfileCategory(Profile_Category category)
        {
            // Categories with hole-face rules; IsValidHoleFace returns true for any other
            // category.
            return category.IsI() || category.IsC() || category.IsTube();
        }

        public static bool IsValidHoleFace(PartRetState retState, Dictionary<ToolingFace, int> drillingCount,
            Profile_Category category, CncHolesFace face, bool holesFaceBackWeb, bool bothFlangeError = false)
        {
            // Missing faces are added with a count of 0, which changes the caller's dictionary.
            if (!drillingCount.ContainsKey(ToolingFace.FrontWeb))
            {
                drillingCount.Add(ToolingFace.FrontWeb, 0);
            }

            if (!drillingCount.ContainsKey(ToolingFace.BackWeb))
            {
                drillingCount.Add(ToolingFace.BackWeb, 0);
            }

            if (!drillingCount.ContainsKey(ToolingFace.TopFlange))
            {
                drillingCount.Add(ToolingFace.TopFlange, 0);
            }

            if (!drillingCount.ContainsKey(ToolingFace.BottomFlange))
            {
                drillingCount.Add(ToolingFace.BottomFlange, 0);
            }

            if (!drillingCount.ContainsKey(ToolingFace.Flange))
            {
                drillingCount.Add(ToolingFace.Flange, 0);
            }

            if (!drillingCount.ContainsKey(ToolingFace.Web))
            {
                drillingCount.Add(ToolingFace.Web, 0);
            }

            if (!IsValidHoleFaceProfileCategory(category))
                return true;
            if (face == CncHolesFace.NotManaged)
                return true;

            // For C profiles the requested flange face is swapped before comparing: a TopFlange
            // setting is tested as BottomFlange and the other way round.
            if (category.IsC())
            {
                if (face == CncHolesFace.BottomFlange)
                    face = CncHolesFace.TopFlange;
                else if (face == CncHolesFace.TopFlange)
                    face = CncHolesFace.BottomFlange;
            }

            bool? bottomTopFace = null, frontBackFace = null;
            // bottomTopFace is true when holes on a single flange side differ from the requested
            // face, and it stays null when both flanges or neither have holes. Only tubes also
            // look at the webs. There frontBackFace is true when single-side web holes differ from
            // the side that holesFaceBackWeb asks for.
            if (category.IsTube())
            {
                if (drillingCount[ToolingFace.TopFlange] > 0 && drillingCount[ToolingFace.BottomFlange] == 0)
                {
                    bottomTopFace = face == CncHolesFace.BottomFlange;
                }
                else if (drillingCount[ToolingFace.BottomFlange] > 0 && drillingCount[ToolingFace.TopFlange] == 0)
                {
                    bottomTopFace = face == CncHolesFace.TopFlange;
                }
                else if (drillingCount[ToolingFace.BottomFlange] > 0 && drillingCount[ToolingFace.TopFlange] > 0 && bothFlangeError)
                {
                    return false;
                }

                if (drillingCount[ToolingFace.FrontWeb] > 0 && drillingCount[ToolingFace.BackWeb] == 0)
                {
                    frontBackFace = holesFaceBackWeb;
                }
                else if (drillingCount[ToolingFace.BackWeb] > 0 && drillingCount[ToolingFace.FrontWeb] == 0)
                {
                    frontBackFace = !holesFaceBackWeb;
                }
                else if (drillingCount[ToolingFace.FrontWeb] > 0 && drillingCount[ToolingFace.BackWeb] > 0 && bothFlangeError)
                {
                    return false;
                }
            }
            else
            {
                if (drillingCount[ToolingFace.BottomFlange] == 0 && drillingCount[ToolingFace.TopFlange] > 0)
                {
                    bottomTopFace = face == CncHolesFace.BottomFlange;
                }
                else if (drillingCount[ToolingFace.BottomFlange] > 0 && drillingCount[ToolingFace.TopFlange] == 0)
                {
                    bottomTopFace = face == CncHolesFace.TopFlange;
                }
                else if (drillingCount[ToolingFace.BottomFlange] > 0 && drillingCount[ToolingFace.TopFlange] > 0 && bothFlangeError)
                {
                    return false;
                }
            }

            // With only the flange side known, SymetrieX or Rotation flips the flanges. With only the web
            // side known, SymetrieX or SymetrieY flips the webs. With both known, exactly one orientation
            // matches. With neither known, any orientation is valid.
            if (bottomTopFace != null && frontBackFace == null)
            {
                if ((bool)bottomTopFace)
                {
                    return retState == PartRetState.SymetrieX || retState == PartRetState.Rotation;
                }

                return retState == PartRetState.Normal || retState == PartRetState.SymetrieY;
            }

            if (bottomTopFace == null && frontBackFace != null)
            {
                if ((bool)frontBackFace)
                {
                    return retState == PartRetState.SymetrieX || retState == PartRetState.SymetrieY;
                }

                return retState == PartRetState.Normal || retState == PartRetState.Rotation;
            }

            if (bottomTopFace != null && frontBackFace != null)
            {
                if ((bool)bottomTopFace)
                {
                    if ((bool)frontBackFace)
                    {
                        return retState == PartRetState.SymetrieX;
                    }

                    return retState == PartRetState.Rotation;
                }

                if ((bool)frontBackFace)
                {
                    return retState == PartRetState.SymetrieY;
                }

                return retState == PartRetState.Normal;
            }

            return true;
        }

        void CheckDrillPlate()
        {
            if (autoSymX != 1 && autoSymY != 1)
                return;
            if (nestdetRow.Cam.Hole.Count <= 0)
                return;
            if (wsParam == null || !wsParam.Drilling)
                return;

            Dictionary<ToolingFace, int> drillingCount = null;
            // For a tube whose station manages hole faces, the per-face counts come from the Cam3D
            // part. When those counts are used, the AME and AME_ARRIERE rules below do not run.
            if (wsParam.HolesFace != CncHolesFace.NotManaged && IsValidHoleFaceProfileCategory(nestdetRow.Cam.Shape.Category))
            {
                if (nestdetRow.Cam.Shape.Category.IsTube())
                {
                    ValvoNia.Cad.Cam3D.Cam3D cam3d = nestdetRow.GetCam3D(Cam3DUpdateLevel.Toolings);
                    if (cam3d != null)
                    {
                        ValvoNia.Cad.Cam3D.ProjectStructure.Part part = cam3d.ProjectStructure.Parts.GetFirst();
                        if (part != null)
                        {
                            drillingCount = GetHoleCountByFace(part, wsParam.HolesFaceDrillThrough);
                        }
                    }
                }
            }

            if (drillingCount == null)
            {
                bool hasTopFlangeDrilling = false;
                bool hasBottomFlangeDrilling = false;
                bool hasBackDrilling = false;
                bool hasCoreDrilling = false;
                // Deleted holes are ignored. Web levels come from AME and AME_ARRIERE, and flange
                // presence from AILE_INF and AILE_SUP.
                for (int i = 0; i < nestdetRow.Cam.Hole.Count; i ++)
                {
                    var curHole = nestdetRow.Cam.Hole[i];
                    if (curHole.Status == HoleStatus.ToDelete)
                        continue;
                    if (!hasBackDrilling)
                        hasBackDrilling = curHole.niv == Niveau.AME_ARRIERE;
                    if (!hasCoreDrilling)
                        hasCoreDrilling = curHole.niv == Niveau.AME;
                    if (curHole.niv == Niveau.AILE_INF)
                        hasBottomFlangeDrilling = true;
                    if (curHole.niv == Niveau.AILE_SUP)
                        hasTopFlangeDrilling = true;
                }

                // Unlike CheckNotches, any live AME_ARRIERE hole refuses X and Y here, even when
                // AME holes exist, unless the forced case applies first.
                if (ValvoNia.Base.Param.AutoForcedSymetrie && hasCoreDrilling && !hasBackDrilling && autoSymX == 1 && autoSymY == 1)
                {
                    _notForced = false;
                    autoSymX = 1;
                    autorisationX = new TwoMessage(lm.Message(62479), lm.Message(62489));
                    autoSymY = 1;
                    autorisationY = new TwoMessage(lm.Message(62479), lm.Message(62489));
                    autoSymXY = 0;
                    autorisationXY = new TwoMessage(lm.Message(62479), lm.Message(62489));
                }
                else if (hasBackDrilling)
                {
                    autoSymX = 0;
                    autorisationX = new TwoMessage(lm.Message(62479), lm.Message(63449));
                    autoSymY = 0;
                    autorisationY = new TwoMessage(lm.Message(62479), lm.Message(63449));
                }

                // Only the flange counts are filled in; IsValidHoleFace adds the web faces with 0.
                drillingCount = new Dictionary<ToolingFace, int>();
                drillingCount.Add(ToolingFace.TopFlange, hasTopFlangeDrilling ? 1 : 0);
                drillingCount.Add(ToolingFace.BottomFlange, hasBottomFlangeDrilling ? 1 : 0);
            }

            CheckMarkingHoleFace(drillingCount);
        }

        public static Dictionary<ToolingFace, int> GetHoleCountByFace(ValvoNia.Cad.Cam3D.ProjectStructure.Part part, bool holesFaceDrillThrough)
        {
            // Gives ProductionHole four mappings. The first turns a part plane into a face, with
            // null for other planes. The second swaps each face with its opposite. The third maps
            // each face to Web or Flange and leaves others as they are. The fourth gives a point's
            // 2D coordinates on a face: X and Y on web faces, X and Z on flange faces, and any
            // other face throws.
            return ValvoNia.Cad.ProductionHole.ProductionHole.GetHoleCountByFace<ToolingFace>(part,
                (PartPlane face) =>
                {
                    switch (face)
                    {
                        case PartPlane.FrontWeb:
                            return ToolingFace.FrontWeb;
                        case PartPlane.BackWeb:
                            return ToolingFace.BackWeb;
                        case PartPlane.TopFlange:
                            return ToolingFace.TopFlange;
                        case PartPlane.BottomFlange:
                            return ToolingFace.BottomFlange;
                        default:
                            return null;
                    }
                },
                (ToolingFace face) =>
                {
                    switch (face)
                    {
                        case ToolingFace.FrontWeb:
                            return ToolingFace.BackWeb;
                        case ToolingFace.BackWeb:
                            return ToolingFace.FrontWeb;
                        case ToolingFace.TopFlange:
                            return ToolingFace.BottomFlange;
                        case ToolingFace.BottomFlange:
                            return ToolingFace.TopFlange;
                        default:
                            return null;
                    }
                },
                (ToolingFace face) =>
                {
                    switch (face)
                    {
                        case ToolingFace.FrontWeb:
                        case ToolingFace.BackWeb:
                            return ToolingFace.Web;
                        case ToolingFace.TopFlange:
                        case ToolingFace.BottomFlange:
                            return ToolingFace.Flange;
                        default:
                            return face;
                    }
                },
                (Point3D point, ToolingFace face) =>
                {
                    switch (face)
                    {
                        case ToolingFace.FrontWeb:
                        case ToolingFace.BackWeb:
                        case ToolingFace.Web:
                            return (point.X, point.Y);
                        case ToolingFace.TopFlange:
                        case ToolingFace.BottomFlange:
                        case ToolingFace.Flange:
                            return (point.X, point.Z);
                        default:
                            throw new ArgumentOutOfRangeException(lm.Message(17785));
                    }
                },
                holesFaceDrillThrough);
        }

        /// <summary>
        /// Pairs a message that ToString translates with Traduction.TradWord with an untranslated
        /// detail line. ToString returns null when the message is empty and appends the detail only
        /// when CurrentUser.IsUserSelbeRel or Variables.IsModeDebug is set.
        /// </summary>
        private class TwoMessage
        {
            private string messageToTranslate;
            private string debugMessage;

            public TwoMessage()
            {
                messageToTranslate = string.Empty;
                debugMessage = string.Empty;
            }

            public TwoMessage(string messageToTranslate)
            {
                this.messageToTranslate = messageToTranslate;
                debugMessage = string.Empty;
            }

            public TwoMessage(string messageToTranslate, string debugMessage)
            {
                this.messageToTranslate = messageToTranslate;
                this.debugMessage = debugMessage;
            }

            public override string ToString()
            {
                if (string.IsNullOrEmpty(messageToTranslate))
                    return null;
                if (CurrentUser.IsUserSelbeRel || Variables.IsModeDebug)
                    return Traduction.TradWord(messageToTranslate) + Environment.NewLine + debugMessage;
                return Traduction.TradWord(messageToTranslate);
            }
        }

        public enum ToolingFace
        {
            FrontWeb = 1,
            BackWeb = 2,
            /// <summary>
            /// Web equals FrontWeb or BackWeb as bits (1 | 2 = 3), and Flange equals TopFlange or
            /// BottomFlange (4 | 8 = 12).
            /// </summary>
            Web = 3,
            TopFlange = 4,
            BottomFlange = 8,
            Flange = 12,
        }
    }
}
