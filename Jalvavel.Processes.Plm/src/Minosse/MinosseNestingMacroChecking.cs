/*
 * Turns nesting optimization results (bars with their cut details) into a CFnc document, runs
 * Minosse on it in Checking mode, and returns the parsed log. CheckForRobot and CheckForSaw differ
 * only in the conversion context they pass to GetFncFile: a lead-cut context, or a milling context
 * built from a tool table. GetFncFile emits one shared material, each distinct bar profile once,
 * and each distinct piece/rotation pair once. It adds a bar only if at least one of its details
 * passes the context's CanCheck. ExecuteMinosse clears files before and after the run, and reads
 * the log only when the run was not cancelled and a log file exists.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NestingType = Jalvavel.Fnc.BarBlock.NestingType;
using ValvoNia.Cad.Cam3D.BaseData;
using NormeLin;
using NormeLin.Base.ToolMill;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Fnc;
using Jalvavel.Fnc.BarBlock;
using Jalvavel.Fnc.Entity;
using Jalvavel.Fnc.Parameters;
using Jalvavel.Processes.Plm.Minosse.FncConvert;
using Core = ValvoNia;
using ValvoNia.UI;

namespace Jalvavel.Processes.Plm.Minosse
{
    /// <summary>
    /// Minosse funzionalità di controllo bar and drill
    /// </summary>
    public class MinosseNestingMacroChecking : MinosseProgram
    {
        protected override int? NozomiMode => 0;
        protected override string DebugFileName => LocalResources.MINOSSE_INFO_FILENAME;
        /// <summary>
        /// The required minimum is Minosse 4.7.3; a new dictionary is built on every access of this
        /// property.
        /// </summary>
        protected override Dictionary<MinosseProgramType, Version> MinVersion => new Dictionary<MinosseProgramType, Version>()
        {
            { MinosseProgramType.Minosse,  new Version(4, 7, 3)},
        };

        /// <summary>
        /// The mode is always Checking; when bgwProcess is null, ExecuteMinosse treats the run as
        /// never cancelled.
        /// </summary>
        public MinosseNestingMacroChecking(string minosseFolder, MachineType machineType, IApplicationProcess bgwProcess = null) : base(minosseFolder, MinosseMode.Checking, machineType, bgwProcess)
        {
        }

        /// <summary>
        /// Chiama il generatore di FNC in base al tipo di macchina richiesta
        /// </summary>
        /// <param name="optimizeCuttingList"></param>
        /// <param name="machineType"></param>
        /// <returns></returns>
        public MinosseLogFile CheckForRobot(OptimizeCutting[] optimizeCuttingList, MachineType machineType) 
        {
            // machineType only changes the order of blocks inside each bar (GebhardtSinglePhase
            // builds them in reverse); everything else depends on the context.
            var fncFile = GetFncFile(optimizeCuttingList, new MacroLeadCutContext(), machineType);
            return ExecuteMinosse(fncFile);
        }



        /// <summary>
        /// Chiama il generatore di FNC in base al tipo di macchina richiesta
        /// </summary>
        /// <param name="optimizeCuttingList"></param>
        /// <param name="toolMillTable"></param>
        /// <param name="machineType"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public MinosseLogFile CheckForSaw(OptimizeCutting[] optimizeCuttingList, ToolMill_Table toolMillTable, MachineType machineType)
        {
            var fncFile = GetFncFile(optimizeCuttingList, new MillingMacroContext(toolMillTable), machineType);
            return ExecuteMinosse(fncFile);
        }

        /// <summary>
        /// Returns null in three cases: the document has no parts, the run was cancelled, or
        /// Minosse left no log file at LogFilePath.
        /// </summary>
        private MinosseLogFile ExecuteMinosse(CFnc fncFile)
        {
            if (fncFile == null)
            {
                throw new ArgumentNullException();
            }

            // DeleteFiles runs here and again in the finally block, so files are cleared both
            // before and after every attempted check.
            DeleteFiles();
            // An empty part list means no detail passed CanCheck, so Minosse is not started at
            // all.
            if (fncFile.Parts.Count > 0)
            {
                MinosseLogFile checkResult = null;
                try
                {
                    StartMinosse(fncFile);
                    // Cancellation is tested only after StartMinosse returns; a cancelled run
                    // yields null even if a log was written.
                    if (BgwProcess == null || !BgwProcess.Cancel)
                    {
                        if (System.IO.File.Exists(LogFilePath))
                        {
                            checkResult = new MinosseLogFile(null, null, fncFile);
                            checkResult.Read(LogFilePath);
                        }
                    }
                    return checkResult;
                }
                catch (Exception ex)
                {
                    // The error is logged and then propagated to the caller; the finally block
                    // still deletes the files.
                    DoLog(ex, $"Errore nell'esecuzione di {nameof(ExecuteMinosse)}",
                        "", false);
                    throw ex;
                }
                finally
                {
                    DeleteFiles();
                }
            }
            return null;
        }

        public static CFnc GetFncFile(OptimizeCutting[] optimizeCuttingList,
            IFncConvertContext context,
            MachineType machineType = MachineType.None)
        {
            if (optimizeCuttingList == null)
            {
                throw new ArgumentNullException(nameof(optimizeCuttingList));
            }

            // All bars and parts share the single default material added below.
            var cfnc = new CFnc();

            // Holds the names of profiles already added to cfnc, so a profile used by several bars
            // appears only once.
            List<string> fncProfiles = new List<string>();
            PrfEntity fncPrf;

            // Keyed by GetPartKey, so the same piece in the same rotation maps to one PartEntity
            // across all bars.
            Dictionary<string, PartEntity> fncParts = new Dictionary<string, PartEntity>();

            MatEntity fncMat = new MatEntity();
            fncMat.M = DefaultCadCreator.DefaultMaterial;
            cfnc.Materials.Add(fncMat);
            Profile barProfile;
            BarEntity fncBar;
            WSPARAM_Table currWorkstation;
            // Used as the WPL name when looking up the bar's workstation parameters.
            const string contract = "WorkStorage";
            foreach (var optimizeCutting in optimizeCuttingList)
            {
                // A bar's profile is the first profile of its fully updated Cam3D base data.
                barProfile = optimizeCutting.GetManager().GetCam3D(Cam3DUpdateLevel.Complete).BaseData.Profiles.GetFirst();
                fncPrf = FncConverter.ToFnc(barProfile);

                fncBar = new BarEntity();
                fncBar.Head.Name = optimizeCutting.NestBarRow.BAR_ID.ToString();
                fncBar.Head.Process = context.GetBarProcess(optimizeCutting);
                fncBar.Head.Profile = fncPrf.P;
                fncBar.Head.Length = optimizeCutting.BarLength;
                fncBar.Head.Unit = FncUnit.mm;
                fncBar.Head.ProfileCategory = fncPrf.CP;
                fncBar.Head.Quantity = 1;
                fncBar.Head.PlaAm = optimizeCutting.NestBarRow.BAR_AMP.ToInt32();
                fncBar.Head.Critep = CritepValue.Critep20;
                fncBar.Head.SepCut = context.GetBarCutProcess(optimizeCutting);
                fncBar.Head.Material = fncMat.M;
                currWorkstation = WSPARAM_Factory.GetByWsIdAndWplNam(optimizeCutting.WS_ID.ToInt32(), contract);
                // WPM_N is read only when the lookup returns exactly one row; otherwise
                // profileItemPerRow stays 0.
                bool isMasterSingle = currWorkstation != null && currWorkstation.Count == 1;
                int profileItemPerRow = 0;
                if (isMasterSingle)
                {
                    profileItemPerRow = currWorkstation[0].WPM_N.ToInt32();
                }

                fncBar.Head.Mot = CarriageType.None;
                // Maps WPM_N to the carriage type: 1 gives End, and 2 gives After (2 minus 1 is
                // 1). A value of 0, a negative value, 3 or more, or a lookup that did not return
                // exactly one row leaves Mot as None.
                if (profileItemPerRow > 0)
                {
                    profileItemPerRow -= 1;
                    if (profileItemPerRow == 0)
                    {
                        fncBar.Head.Mot = CarriageType.End;
                    }
                    else if (profileItemPerRow == 1)
                    {
                        fncBar.Head.Mot = CarriageType.After;
                    }
                }

                fncBar.Head.R90 = optimizeCutting.BAR_R90.ToBoolean() ? R90Type.NonPositioned : R90Type.Standard;

                // Only nested bars that are not cut to length get Sl, Tec, Srs, Sp and Sc.
                // Technology108 is the fallback passed to ToEnumType. Any Tec value other than 108
                // or 110 leaves Head.Tec unassigned.
                if (!optimizeCutting.IsCutToLength)
                {
                    fncBar.Head.NestingType = NestingType.Usual;

                    var linearNestingTec = optimizeCutting.BAR_TEC.ToEnumType(LinearNestingTec.Technology108);

                    fncBar.Head.Sl = optimizeCutting.BAR_SL.ToDouble();

                    if (linearNestingTec == LinearNestingTec.Technology110)
                    {
                        fncBar.Head.Tec = TecMode.Technology110;
                    }
                    else if (linearNestingTec == LinearNestingTec.Technology108)
                    {
                        fncBar.Head.Tec = TecMode.Unique;
                    }

                    fncBar.Head.Srs = optimizeCutting.BAR_SRS.ToDouble();
                    fncBar.Head.Sp = optimizeCutting.BAR_SP.ToDouble();
                    fncBar.Head.Sc = optimizeCutting.BAR_SC.ToDouble();
                }
                else
                {
                    fncBar.Head.NestingType = NestingType.Unique;
                }

                // For the OTHER profile category, an empty U management value gives Mark and
                // Nested gives Nested. Any other non-null value leaves Uposition unassigned.
                if (fncPrf.CP == LocalResources.PROFILE_CATEGORY_OTHER)
                {
                    var uManagementType = optimizeCutting.BAR_U_MGT.ToEnumType(UManagement.Null);
                    if (uManagementType != UManagement.Null)
                    {
                        if (uManagementType == UManagement.Nested)
                        {
                            fncBar.Head.Uposition = UpositionType.Nested;
                        }
                    }
                    else
                    {
                        fncBar.Head.Uposition = UpositionType.Mark;
                    }
                }

                // Delta profiles copy SA and TA onto the bar here, and onto each newly created
                // part below.
                if (fncPrf.CP == LocalResources.PROFILE_CATEGORY_DELTA)
                {
                    fncBar.Head.Sa = fncPrf.SA;
                    fncBar.Head.Ta = fncPrf.TA;
                }

                // Details that fail CanCheck are left out of the bar entirely, and a bar with no
                // checkable detail is never added to cfnc.
                var checkable = false;
                foreach (var barDetailItem in optimizeCutting.ChildRows)
                {
                    var insideProfile = barDetailItem.GetManager().GetCam3D(Cam3DUpdateLevel.Complete).ProjectStructure.Parts.GetFirst();

                    if (context.CanCheck(insideProfile))
                    {
                        checkable = true;

                        // The profile is added lazily, only once a checkable detail uses it, and
                        // deduplication is by barProfile.Name.
                        if (!fncProfiles.Contains(barProfile.Name))
                        {
                            cfnc.Profiles.Add(fncPrf);
                            fncProfiles.Add(barProfile.Name);
                        }

                        //Chiave per nuovo profilo rispetto al precedente o con valori slope differenti
                        string partKey = GetPartKey(barDetailItem.NestDetRow.PCE_ID.ToInt32(), barDetailItem.RetState);
                        PartEntity fncPart = null;

                        if (!fncParts.ContainsKey(partKey))
                        {
                            // Only the first occurrence of a key is converted, using the part
                            // rotated by RetState and the context's convert block. Later
                            // occurrences reuse that entity, whose Quantity stays 1, while the
                            // real count goes on each PartBlock.
                            fncPart = FncConverter.ToFnc(insideProfile.GetRotatedPart(barDetailItem.RetState), context.GetConvertBlock(insideProfile));
                            fncPart.Head.Contract = DefaultContract;
                            fncPart.Head.Drawing = DefaultContract;
                            fncPart.Head.Material = fncMat.M;
                            fncPart.Head.Unite = fncBar.Head.Unit;
                            fncPart.Head.Quantity = 1;
                            // The mark is the part key, which each PartBlock references through
                            // PartName.
                            fncPart.Head.Mark = partKey;
                            if (fncPrf.CP == LocalResources.PROFILE_CATEGORY_DELTA)
                            {
                                fncPart.Head.Sa = fncPrf.SA;
                                fncPart.Head.Ta = fncPrf.TA;
                            }
                            context.UpdateFncPart(fncPart, fncPrf);

                            cfnc.Parts.Add(fncPart);
                            fncParts.Add(partKey, fncPart);
                        }
                        else
                        {
                            fncPart = fncParts[partKey];
                        }

                        // A DeltaBlock is emitted only when ItemNotchAuto is not -1 and ItemNotch
                        // exceeds it. For example, ItemNotch 12 with ItemNotchAuto 10 gives
                        // DeltaBlock(2), placed next to the part block.
                        if (barDetailItem.ItemNotchAuto != -1)
                        {
                            var delta = barDetailItem.ItemNotch - barDetailItem.ItemNotchAuto;
                            if (delta > 0)
                            {
                                if (machineType == MachineType.GebhardtSinglePhase)
                                {
                                    // Inserting at index 0 builds the whole collection in reverse.
                                    // Inserting the delta and then the part gives [part, delta,
                                    // …], while Add gives [..., delta, part].
                                    fncBar.PartCollection.Insert(0, new DeltaBlock(delta));
                                }
                                else
                                {
                                    fncBar.PartCollection.Add(new DeltaBlock(delta));
                                }
                            }
                        }

                        var part = new PartBlock();
                        part.DrawingName = fncPart.Head.Drawing;
                        part.ProjectName = fncPart.Head.Contract;
                        part.PartName = fncPart.Head.Mark;
                        // The quantity comes from the nest item row, not from the shared
                        // PartEntity.
                        part.Quantity = barDetailItem.NestItemRow.ITM_QTY.ToInt32();

                        if (machineType == MachineType.GebhardtSinglePhase)
                        {
                            fncBar.PartCollection.Insert(0, part);
                        }
                        else
                        {
                            fncBar.PartCollection.Add(part);
                        }
                    }
                }

                if (checkable)
                {
                    cfnc.Bars.Add(fncBar);
                }
            }
            return cfnc;


        }

        /// <summary>
        /// Builds the key as the piece id, a space and a rotation label; for example, pceId 42 with
        /// RotatedOf90 gives "42 90°". Any other state throws, which aborts the whole GetFncFile
        /// call.
        /// </summary>
        private static string GetPartKey(int pceId, Core.Base.Enums.PartRetState retState)
        {
            string retStateString;
            switch (retState)
            {
                case Core.Base.Enums.PartRetState.Disable:
                    retStateString = "0°";
                    break;

                case Core.Base.Enums.PartRetState.RotatedOf90:
                    retStateString = "90°";
                    break;

                case Core.Base.Enums.PartRetState.XSymmetricRotation: //equivalente a Y symm+180°
                    retStateString = "180°-ySimm";
                    break;

                case Core.Base.Enums.PartRetState.YSymmetricRotation: //Equivalente a Y symm
                    retStateString = "180°+ySimm";
                    break;

                default:
                    throw new ArgumentOutOfRangeException($"{(nameof(retState))} - Not handled {retState}");
            }
            return $"{pceId} {retStateString}";
        }

        /// <summary>
        /// Used as both the contract and the drawing name of every part, and so also as the project
        /// and drawing name of every PartBlock.
        /// </summary>
        private static string DefaultContract = "Default";
    }
}
