/*
 * Loads the current company's settings into the static ValvoNia.Base.Param fields, making one
 * ValeurParam or ValeurParamID call per setting with the company ID and a key built by ed.azm.
 * Integer flags become booleans only when the stored value converts to exactly 1, numeric settings
 * pass through Convert, and enum settings are cast from integers. Installed modules, checked
 * through ModuleManager.Manager.HaveModule, decide which groups are read, and a skipped group
 * keeps whatever Param already held. Once every assignment is done, the remoting manager may be
 * loaded and given drawing and plate nesting parameters, and the parameters are then written out
 * by SaveDataBaseParamInIniFile.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using System;
using System.Linq;
using ValvoNia.Base.Remoting;
using ValvoNia.Base.Enums;

namespace NormeLin.Base.Param
{
    public static partial class Param_Factory
    {
        /// <summary>
        /// Reads every setting again on each call, overwriting the Param fields it reaches. Passing
        /// loadManager as false skips only the remoting step near the end, and the INI save still
        /// runs. Statements depend on their order: the nesting block reads GestionRevision and
        /// DrawingStatus, which are assigned earlier in this method, and the remoting parameters
        /// are built only after all fields are set.
        /// </summary>
        public static void InitParamCompany_Winsteel(bool loadManager = true)
        {
            // These three use ValeurParamID with ed.azm results as both key and third argument,
            // and they store the result directly with no Convert step, unlike the ValeurParam
            // calls below.
            ValvoNia.Base.Param.DefNuance = ValeurParamID(ValvoNia.Base.CurrentCompany.ID, ed.azm(77779), ed.azm(77617), ed.azm(76993));
            ValvoNia.Base.Param.DefFinition = ValeurParamID(ValvoNia.Base.CurrentCompany.ID, ed.azm(77008), ed.azm(77021), ed.azm(76846));
            ValvoNia.Base.Param.DefTrt = ValeurParamID(ValvoNia.Base.CurrentCompany.ID, ed.azm(76803), ed.azm(76811), ed.azm(76817));

            // The long block below runs in debug mode or when the PartManager module is absent.
            // When PartManager is installed outside debug mode, none of these fields are touched
            // here, so they keep their previous values. The block includes GestionRevision and
            // DrawingStatus, which the AnyNesting block later combines with other flags.
            if (ValvoNia.Base.Variables.IsModeDebug || !ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.PartManager))
            {
                // Kept as an integer, not a flag. The literal 3 is passed as the third argument.
                // Convert.ToInt32 throws FormatException if the stored value is a string that is
                // not a number.
                ValvoNia.Base.Param.DefDrawingStatus = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(75955), 3));

                // Every flag in this file uses the same test: the value is converted to an int and
                // compared with 1. A stored 1 gives true, while 0, 2 or -1 all give false, so only
                // exactly 1 enables a flag.
                ValvoNia.Base.Param.DrawingStatus = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(75928), 0)) == 1;
                ValvoNia.Base.Param.bPhase = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(75885), 0)) == 1;  // phases

                ValvoNia.Base.Param.CheckPartMultiAss = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(75897), 0)) == 1;
                // The read value is turned into text and passed through AddSlashToDirectory before
                // it is stored. The other folder settings at 62, 63 and 73 follow the same path.
                ValvoNia.Base.Param.MinosseFolderNotch = (ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(75860), string.Empty).ToString()).AddSlashToDirectory();

                ValvoNia.Base.Param.EdgeGap = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(89547), 0.5));
                ValvoNia.Base.Param.WorkstationGap = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(89560), 0d));

                ValvoNia.Base.Param.CheckTool = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(75827), 0)) == 1;
                // A numeric tolerance read with 0.01 as the third argument. It sits next to the
                // CheckTool flag but is read whether or not that flag is on.
                ValvoNia.Base.Param.CheckToolTolerance = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(75782), 0.01));

                ValvoNia.Base.Param.CheckCoping = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(89395), 0)) == 1;
                ValvoNia.Base.Param.CheckMillingMacro = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(89372), 0)) == 1;

                ValvoNia.Base.Param.CheckChamfers = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(76259), 0)) == 1;
                ValvoNia.Base.Param.CheckMilling = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(76215), 0)) == 1;
                ValvoNia.Base.Param.CheckMarking = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(76168), 0)) == 1;
                // Read as a double with 0.1 as the third argument, separate from the boolean
                // checks around it.
                ValvoNia.Base.Param.HoleGap = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(76189), 0.1));
                ValvoNia.Base.Param.CheckTubeHoles = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(76138), 0)) == 1;
                ValvoNia.Base.Param.CheckScribing = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(76155), 0)) == 1;
                ValvoNia.Base.Param.bQuantitePlan = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(76106), 0)) == 1;
                ValvoNia.Base.Param.EquivNuance = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(76116), 0)) == 1;
                ValvoNia.Base.Param.CheckNotch = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(76065), 0)) == 1;
                ValvoNia.Base.Param.CheckHaunch = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(76077), 0)) == 1;

                ValvoNia.Base.Param.AlertPartProduction = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(76094), 0)) == 1;
                ValvoNia.Base.Param.GestionAffaireClient = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(76048), 0)) == 1;
                ValvoNia.Base.Param.CheckLeadCutChamfer = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(79591), 0)) == 1;
                ValvoNia.Base.Param.CheckHoles = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(79609), 0)) == 1;

                ValvoNia.Base.Param.EquivProfileDefault = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(79557), 0)) == 1;
                ValvoNia.Base.Param.EquivPartialDefault = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(79583), 0)) == 1;

                ValvoNia.Base.Param.CheckCut = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(79537), 0)) == 1;
                ValvoNia.Base.Param.CheckFold = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(78960), 0)) == 1;

                ValvoNia.Base.Param.MinosseFolder = (ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(78934), string.Empty).ToString()).AddSlashToDirectory();
                ValvoNia.Base.Param.MinosseFolderMillingMacro = (ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(78881), string.Empty).ToString()).AddSlashToDirectory();
                ValvoNia.Base.Param.BreakSubassToolingAdd = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(78850), 0)) == 1;
                ValvoNia.Base.Param.CutSubassToolingAdd = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(81484), 0)) == 1;

                // This setting is a double and not a flag, even though its name starts with Check.
                // The integer on the next line is read with 13 as its third argument.
                ValvoNia.Base.Param.CheckDiameterThickness = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(81447), 0.0));
                ValvoNia.Base.Param.CheckHoleDiaThickSubstitute = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(81468), 13));

                ValvoNia.Base.Param.GestionProduit = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(81436), 0)) == 1;
                ValvoNia.Base.Param.CheckLeadCut = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(81901), 0)) == 1;
                ValvoNia.Base.Param.CheckHolesMinosse = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(81859), 0)) == 1;
                ValvoNia.Base.Param.MinosseFolderHoles = (ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(81847), string.Empty).ToString()).AddSlashToDirectory();

                ValvoNia.Base.Param.EquivNuanceDefault = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(81762), 0)) == 1;
                ValvoNia.Base.Param.EquivProfile = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(81783), 0)) == 1;

                ValvoNia.Base.Param.ExportUncheckedPart = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(80976), 0)) == 1;
                ValvoNia.Base.Param.PartChecking = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(81308), 0)) == 1;

                // GestionRevision is assigned only inside this block. The AnyNesting block later
                // ANDs it into MefGestionRevision, so if this block is skipped, that result uses
                // the value GestionRevision already had.
                ValvoNia.Base.Param.GestionRevision = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(80579), 0)) == 1;
                ValvoNia.Base.Param.GestionLogPiece = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(83456), 0)) == 1;

                // The integer is cast straight to MefCheckingMode. A cast does not check that the
                // value is a defined member, so any stored integer is accepted as it is.
                ValvoNia.Base.Param.MefCheckingMode = (ValvoNia.Base.Enums.MefCheckingMode)Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(83252), 0));
                ValvoNia.Base.Param.ComputeScribingOnImport = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(89576), 0)) == 1;
                ValvoNia.Base.Param.AddScribingOnSecondaries = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(88714), 0)) == 1;
            }

            // From here on, settings are read whatever the PartManager state is. The literal -1 is
            // passed as the third argument.
            ValvoNia.Base.Param.PartImportProcesses = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(90982), -1));

            // CreateDefaultPlan is read from the database only when PartManager is absent. With
            // PartManager installed it is forced to true, even in debug mode where the block above
            // was read.
            if (!ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.PartManager)) ValvoNia.Base.Param.CreateDefaultPlan = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(91019), 0)) == 1;
            else ValvoNia.Base.Param.CreateDefaultPlan = true;

            ValvoNia.Base.Param.SubAssemblyCutToLength = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(90934), 0)) == 1;
            // Uses the ToInt32(-1) extension on the result instead of Convert.ToInt32, so
            // conversion goes through a different path from most integer settings here.
            // StockLinkId and TransmittalReporttId are read the same way.
            ValvoNia.Base.Param.AnalysisTimeDispatchOpeId = ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(93783), -1).ToInt32(-1);
            ValvoNia.Base.Param.MacroNotchAngleMax = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(93737), 45d));
            ValvoNia.Base.Param.MacroSawMachine = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(93699), 0)) == 1;
            ValvoNia.Base.Param.GestionWsMultiExport = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(93713), 0)) == 1;
            ValvoNia.Base.Param.GestionAssemblage3D = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(94159), 0)) == 1;
            // Enum.ToObject, like a plain cast, builds the enum value from any integer without
            // checking that it is defined. The other Enum.ToObject lines in this method behave the
            // same way.
            ValvoNia.Base.Param.DefaultPreparationDegree = (PreparationDegree)Enum.ToObject(typeof(PreparationDegree), Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(94100), 0)));
            ValvoNia.Base.Param.StockLinkId = ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(94063), -1).ToInt32(-1);
            // MefProdTmp and MefApproTmp pass the same ed.azm(93292) result as their third
            // argument. Both go through the parameterless ToInt32 extension.
            ValvoNia.Base.Param.MefProdTmp = ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(93395), ed.azm(93292)).ToInt32();
            ValvoNia.Base.Param.MefApproTmp = ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(93279), ed.azm(93292)).ToInt32();
            ValvoNia.Base.Param.CutMarkingAfterAssembly = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(93678), 1)) == 1;
            ValvoNia.Base.Param.Refresh3D = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(93609), 0)) == 1;
            // The third argument is null, and the result goes through ToDateTimeNullable, so these
            // two fields are nullable dates. ProjectRemovedBeforeDate on the next line is read the
            // same way.
            ValvoNia.Base.Param.MefRemovedBeforeDate = ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(93542), null).ToDateTimeNullable();
            ValvoNia.Base.Param.ProjectRemovedBeforeDate = ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(92939), null).ToDateTimeNullable();
            ValvoNia.Base.Param.ContourAnalysis = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(92401), 1)) == 1;
            ValvoNia.Base.Param.MacroAnalysis = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(92358), 1)) == 1;
            ValvoNia.Base.Param.ProjectInfos = ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(92369), string.Empty).ToString();
            ValvoNia.Base.Param.WeldThickness = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(92323), 0));
            ValvoNia.Base.Param.MefManualChecking = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(92333), 0)) == 1;
            ValvoNia.Base.Param.DefaultPhaseStatus = (DefaultPhaseStatus)Enum.ToObject(typeof(DefaultPhaseStatus), Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(92289), 0)));
            ValvoNia.Base.Param.MacroPrecision = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(92314), 1));
            ValvoNia.Base.Param.MacroAngle = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(92266), 0.8));
            ValvoNia.Base.Param.WsToolingForGrpFab = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(92278), 0)) == 1;
            // The prefix is trimmed and upper-cased before it is stored, for example " ab "
            // becomes "AB". ToUpper uses the current culture.
            ValvoNia.Base.Param.MefNamePrefix = ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(92183), ed.azm(92654)).ToString().Trim().ToUpper();
            ValvoNia.Base.Param.MefProjectManagerExport = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(92657), 0)) == 1;
            ValvoNia.Base.Param.BundleStock = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(95034), 0)) == 1;
            // CutDrillAfterAssembly and the flags just after it pass 1 as the third argument,
            // while most flags in this method pass 0.
            ValvoNia.Base.Param.CutDrillAfterAssembly = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(97520), 1)) == 1;
            ValvoNia.Base.Param.CutScribingAfterAssembly = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(97487), 1)) == 1;
            ValvoNia.Base.Param.BreakRemoveFlangeThickness = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(97415), 0)) == 1;
            ValvoNia.Base.Param.BreakDrillAfterAssembly = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(97374), 1)) == 1;
            ValvoNia.Base.Param.MacroCopingRadius = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(97341), 0d));
            ValvoNia.Base.Param.MacroMillingMaxLength = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(97763), 250d));
            ValvoNia.Base.Param.TransmittalReporttId = ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(96751), -1).ToInt32(-1);
            // Trimmed before storing, like TransmittalNumberPattern. ProjectInfos and
            // MefRptCuttingSheet are stored without trimming.
            ValvoNia.Base.Param.TransmittalExportFolder = ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(96766), string.Empty).ToString().Trim();
            ValvoNia.Base.Param.MacroCoping = (ValvoNia.Base.Enums.MacroCopingRadius)Enum.ToObject(typeof(ValvoNia.Base.Enums.MacroCopingRadius), Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165514), 0)));
            ValvoNia.Base.Param.MacroCopingType = (ValvoNia.Base.Enums.MacroCopingType)Enum.ToObject(typeof(ValvoNia.Base.Enums.MacroCopingType), Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165535), 0)));
            ValvoNia.Base.Param.Refresh3DParts = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165497), 0)) == 1;
            // An integer id with -1 as the third argument, read with Convert.ToInt32 rather than
            // the ToInt32(-1) extension.
            ValvoNia.Base.Param.LastRefresh3DComId = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165462), -1));
            ValvoNia.Base.Param.GestionSiteDept = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165409), 0)) == 1;
            ValvoNia.Base.Param.MefRemovedUpdateWorkstation = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165431), 0)) == 1;
            ValvoNia.Base.Param.TransmittalLockNumber = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165385), 0)) == 1;
            ValvoNia.Base.Param.TransmittalNumberPattern = ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165402), string.Empty).ToString().Trim();
            ValvoNia.Base.Param.MefCheckTool = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165866), 0)) == 1;
            ValvoNia.Base.Param.MefRptCuttingSheet = ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165877), string.Empty).ToString();
            // The stored text is split on commas. A piece is kept only if its integer form, from
            // ToInt32(-1), is a defined StartTestMessage value, and kept pieces are then converted
            // with ToEnumType. ToHashSet removes duplicates, so a stored "1,1" gives one entry if
            // 1 is defined.
            var message = ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165839), "").ToStringValue("").Split(',').Where(v => Enum.IsDefined(typeof(ValvoNia.Base.Enums.StartTestMessage), v.ToInt32(-1))).Select(v=> v.ToEnumType<ValvoNia.Base.Enums.StartTestMessage>()).ToHashSet();
            ValvoNia.Base.Param.StartTest = message;
            // Leadcut is built from an integer with 1 as the third argument, while most enum
            // settings here pass 0.
            ValvoNia.Base.Param.Leadcut = (ValvoNia.Base.Enums.Leadcut)Enum.ToObject(typeof(ValvoNia.Base.Enums.Leadcut), Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165809), 1)));
            ValvoNia.Base.Param.LeadcutPrecision = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165750), 3d));
            ValvoNia.Base.Param.MacroSawAngleMax = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165719), 45d));
            ValvoNia.Base.Param.MacroSawProfileI = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165056), 1)) == 1;
            ValvoNia.Base.Param.CuttingMinLength = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165076), 120d));
            // Unpolygonize is a flag with 1 as the third argument. Its arc and curve precision
            // values at 150 and 151 are read on their own, not only when this flag is on.
            ValvoNia.Base.Param.Unpolygonize = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165035), 1)) == 1;
            ValvoNia.Base.Param.SetProbingDrill = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165044), 0)) == 1;
            ValvoNia.Base.Param.FaceAnalysis = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165002), 0.1));
            ValvoNia.Base.Param.MacroSawProfileU = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(165012), 1)) == 1;
            ValvoNia.Base.Param.MacroSawProfileL = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(164968), 1)) == 1;
            ValvoNia.Base.Param.UnpolygonizeArcChordal = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(164988), 1));
            ValvoNia.Base.Param.UnpolygonizeCurvePrecision = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(164949), 1));
            ValvoNia.Base.Param.ConvertHolesCutting = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(164918), 1)) == 1;
            ValvoNia.Base.Param.CuttingMinDiameter = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(164872), 40d));
            ValvoNia.Base.Param.CutSubstitution = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(167831), 0)) == 1;
            // The substitution priority enum is read even when the CutSubstitution flag above is
            // false. CutPriorityRatio further down is read the same way.
            ValvoNia.Base.Param.CutPriority = (ValvoNia.Base.Enums.CutSubstitutionPriority)Enum.ToObject(typeof(ValvoNia.Base.Enums.CutSubstitutionPriority), Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(167780), 0)));
            ValvoNia.Base.Param.MacroSawOneCut = (ValvoNia.Base.Enums.MacroSawOneCut)Enum.ToObject(typeof(ValvoNia.Base.Enums.MacroSawOneCut), Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(167745), 0)));
            ValvoNia.Base.Param.MacroHaunch = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(171741), 1)) == 1;
            ValvoNia.Base.Param.MacroSawProfileTube = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(171650), 1)) == 1;
            ValvoNia.Base.Param.MacroSawProfileFlat = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(171624), 1)) == 1;
            // CutAngleMin and CutAngleMax are read as two separate doubles. Nothing here checks
            // that the minimum is below the maximum.
            ValvoNia.Base.Param.CutAngleMin = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(171587), 0.5));
            ValvoNia.Base.Param.CutAngleMax = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(171822), 60d));
            ValvoNia.Base.Param.MacroMCut = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(171792), 0)) == 1;
            ValvoNia.Base.Param.CutAnalysis = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(170643), 1)) == 1;
            ValvoNia.Base.Param.MatchingTolerance = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(170533), 1));
            ValvoNia.Base.Param.AnlNumPattern = ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(170990), string.Empty).ToString();
            ValvoNia.Base.Param.LeadcutAngleMin = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(170969), 1d));
            ValvoNia.Base.Param.LeadcutAnalysis = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(170902), 1)) == 1;
            ValvoNia.Base.Param.ComplexPartManagement = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(170821), 0)) == 1;
            ValvoNia.Base.Param.CutPriorityRatio = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(170755), 0.33));
            ValvoNia.Base.Param.CutRound = (ValvoNia.Base.Enums.CutRound)Enum.ToObject(typeof(ValvoNia.Base.Enums.CutRound), Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(170199), 0)));
            ValvoNia.Base.Param.CounterboreProcess = (ValvoNia.Base.Enums.CounterboreProcess)Enum.ToObject(typeof(ValvoNia.Base.Enums.CounterboreProcess), Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(170153), 0)));
            ValvoNia.Base.Param.FlatStdAnalysis = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(173597), 0)) == 1;
            // Settings in this block are read only when an AnyNesting module is present. Otherwise
            // these fields keep their previous values.
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.AnyNesting))
            {
                ValvoNia.Base.Param.NestingGroup = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(172794), 0)) == 1;
                // True only when revision management was already enabled and the stored flag is 1.
                // With GestionRevision false this stays false whatever the stored value is.
                ValvoNia.Base.Param.MefGestionRevision = ValvoNia.Base.Param.GestionRevision && Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(172748), 0)) == 1;
                // DrawingStatus acts as a gate here in the same way. A stored 1 has no effect
                // unless DrawingStatus is already true.
                ValvoNia.Base.Param.UpdateNestingStatusByDrawingStatus = ValvoNia.Base.Param.DrawingStatus && Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(172678), 0)) == 1;
                ValvoNia.Base.Param.RevisionNestingStatusChanged = (ValvoNia.Base.Enums.RevisionNestingStatusChanged)Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(173031), 0));
                ValvoNia.Base.Param.DrawingReservation = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(175298), 0)) == 1;
            }

            // Bar nesting settings are read only with the AllSectionNesting module.
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.AllSectionNesting))
            {
                ValvoNia.Base.Param.MebDistinctTreatment = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(175242), 0)) == 1;
                ValvoNia.Base.Param.MebDistinctMaterial = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(175220), 0)) == 1;
                ValvoNia.Base.Param.MebRegroupPainting = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(177658), 0)) == 1;
                ValvoNia.Base.Param.MebRegroupTreatment = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(177581), 0)) == 1;
                ValvoNia.Base.Param.MebTreatmentBeforeCut = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(177551), 0)) == 1;
                // Cast directly from the integer, with no check that it is a defined ScrapType.
                // BarCatalogPart below is read the same way, with 1 as its third argument.
                ValvoNia.Base.Param.ScrapType = (ValvoNia.Base.Enums.ScrapType)Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(177508), 0));
                ValvoNia.Base.Param.ScrapLength = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(176447), 0));
                ValvoNia.Base.Param.ScrapPercentage = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(176408), 0));
                ValvoNia.Base.Param.MinRemnantAllowed = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(179951), 0));
                ValvoNia.Base.Param.MebTolerance = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(179907), 0));
                ValvoNia.Base.Param.MebToleranceT = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(179924), 1));
                ValvoNia.Base.Param.BarCatalogPart = (ValvoNia.Base.Enums.BarCatalogPart)Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(179876), 1));
                ValvoNia.Base.Param.DeltaMebBarInTwo = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(179901), 0));
            }

            // Plate nesting settings are read only with the PlateNesting module. Their values can
            // be passed on through RemotingPlateNestingParams further down.
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.PlateNesting))
            {
                ValvoNia.Base.Param.MetDistinctMaterial = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(179852), 0)) == 1;
                ValvoNia.Base.Param.MetTolerance = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(179814), 0.1));
                ValvoNia.Base.Param.MetDeleteOffcuts = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(179783), 0)) == 1;
                ValvoNia.Base.Param.ProfileThicknessTolerance = Convert.ToDouble(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(179752), 0.01));
                // The stored tolerance is halved right after it is read, for example 0.01 becomes
                // 0.005. Each call reads the stored value again before halving, so calling this
                // method twice does not halve it twice.
                ValvoNia.Base.Param.ProfileThicknessTolerance /= 2;
            }

            // With ProductionManager, both feedback alert settings are read, and FbkAlertDelay has
            // 4 as its third argument.
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.ProductionManager))
            {
                ValvoNia.Base.Param.FbkAlert = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(180070), 0)) == 1;
                ValvoNia.Base.Param.FbkAlertDelay = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(179269), 4));
            }
            else
            {
                // Without ProductionManager, the Welds flag is cleared, but only when it is
                // currently set. Welds itself is not read from the database in this method.
                if (ValvoNia.Base.Param.Welds)
                    ValvoNia.Base.Param.Welds = false;
            }

            // The stock settings are read with no module check. StockLevel is cast from an
            // integer, with 1 as the third argument.
            ValvoNia.Base.Param.StockLevel = (ValvoNia.Base.Enums.StockLevelManagement)Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(189759), 1));
            ValvoNia.Base.Param.StockScrapSizeIncrement = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(192136), 0));
            ValvoNia.Base.Param.StockOrderApproval = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(192070), 0)) == 1;
            ValvoNia.Base.Param.StockImportNoAvailable = Convert.ToInt32(ValeurParam(ValvoNia.Base.CurrentCompany.ID, ed.azm(192032), 0)) == 1;

            // The remoting step runs only in a 64-bit process and only when the caller passes
            // loadManager as true. Otherwise the method goes straight to the INI save.
            if (Environment.Is64BitProcess && loadManager)
            {
                // The parameters are pushed only if IsLoaded is true after this call. If loading
                // fails, no parameters are sent and the method goes on to the save.
                RemotingManager.Load(false);
                if (ValvoNia.Base.Remoting.RemotingManager.IsLoaded)
                {
                    // These calls come after every assignment above, so whatever FromParams reads
                    // from Param sees the values just loaded.
                    RemotingManager.RemotingControl.SetDrawingParams(RemotingDrawingParams.FromParams());
                    RemotingManager.RemotingControl.SetPlateNestingParams(RemotingPlateNestingParams.FromParams());
                }
            }

            // Runs last on every call, whatever the module state and whether or not remoting was
            // loaded.
            SaveDataBaseParamInIniFile(); //save parameters inside of the INI file
        }
    }    
}
