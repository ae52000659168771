/*
 * Checks parts for holes. The public CheckPart turns each row of a Part_Table whose first Cam3D
 * part has holes into a CFnc job, runs the job with StartMinosse and, if the run leaves a file at
 * LogFilePath, reads that file into a MinosseLogFile. GetFncFile builds the job and, next to it, a
 * map from each generated mark to the project and part name, which is passed to the log reader.
 * The private CheckPart owns the run: it calls DeleteFiles before starting and again in finally,
 * so cleanup also happens on cancel or exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Plm.Part;
using Jalvavel.Fnc;
using Jalvavel.Fnc.Entity;
using Jalvavel.Fnc.BarBlock;
using Jalvavel.Fnc.Parameters;
using Fnc = Jalvavel.Fnc;

using NestingType = Jalvavel.Fnc.BarBlock.NestingType;

namespace Jalvavel.Processes.Plm.Minosse
{
    /// <summary>
    /// Follows the same flow as MinosseNotchChecking and differs only in the debug file name, the
    /// version table, the tooling test, the converted block set and the bar process type.
    /// </summary>
    public class MinosseHolesChecking : MinosseProgram
    {
        /// <summary>
        /// Checking mode on the program in the given folder (CheckPartProcess news it with the folder and itself as the process).
        /// </summary>
        public MinosseHolesChecking(string minosseFolder, IApplicationProcess bgwProcess = null) : base(minosseFolder, MinosseMode.Checking, null, bgwProcess)
        {
        }

        protected override string DebugFileName => "MinosseHolesChecking.txt";
        /// <summary>
        /// A new dictionary is built on every read. This checker lists a required version for both
        /// Minosse and Pegaso, while the notch checker lists Minosse only.
        /// </summary>
        protected override Dictionary<MinosseProgramType, Version> MinVersion => new Dictionary<MinosseProgramType, Version> { { MinosseProgramType.Minosse, new Version(5, 4, 3) }, { MinosseProgramType.Pegaso, new Version(1, 4, 0, 3) } };

        /// <summary>
        /// Returns null when no row has holes, when the run is cancelled or when no log file is
        /// produced; otherwise it returns the parsed log.
        /// </summary>
        public MinosseLogFile CheckPart(Part_Table partTable)
        {
            Dictionary<string, PartDef> plmParts;
            CFnc cFnc = GetFncFile(partTable, out plmParts);

            return CheckPart(cFnc, plmParts);
        }

        private MinosseLogFile CheckPart(CFnc cFnc, Dictionary<string, PartDef> plmParts)
        {
            if (cFnc == null)
                throw new ArgumentNullException();

            DeleteFiles();
            MinosseLogFile mnsLogFile = null;

            // An empty job skips the run entirely, and the method returns null after the first
            // DeleteFiles.
            if (cFnc.Parts.Count > 0)
            {
                try
                {
                    StartMinosse(cFnc);

                    // A cancelled run returns null, and the finally block still deletes the files.
                    if (BgwProcess != null && BgwProcess.Cancel)
                        return mnsLogFile;

                    // A missing log is not treated as an error; the method then returns null.
                    if (File.Exists(LogFilePath))
                    {
                        mnsLogFile = new MinosseLogFile(plmParts, null, null);
                        mnsLogFile.Read(LogFilePath);
                    }
                }
                catch (Exception ex)
                {
                    DoLog(ex, $"Exception in {System.Reflection.MethodBase.GetCurrentMethod().Name}");
                    throw ex;
                }
                finally
                {
                    DeleteFiles();
                }
            }

            return mnsLogFile;
        }

        private static CFnc GetFncFile(Part_Table allPartTable, out Dictionary<string, PartDef> plmParts)
        {
            // Each part that passes the holes test adds one PartEntity, one bar of its own length,
            // one PartBlock linking the two, and a profile entry shared by name. Rows without
            // holes add nothing but are still disposed.
            plmParts = new Dictionary<string, PartDef>();
            CFnc cFnc = new CFnc();
            List<string> profilesAdded = new List<string>();
            int idx = 0;

            // This single material entry matches the fixed material string that is written to
            // every part head and copied to every bar.
            cFnc.Materials.Add(new MatEntity() { M = "S355JR G2" });

            foreach (var partRow in allPartTable)
            {
                // Only the first part of each row's Cam3D structure is examined, and for accepted
                // parts only the first profile.
                Cam3D cam3d = partRow.GetManager().GetCam3D(Cam3DUpdateLevel.LoadPierce);
                ValvoNia.Cad.Cam3D.ProjectStructure.Part cam3dPart = cam3d.ProjectStructure.Parts.GetFirst();

                PartToolings toolings = cam3dPart.GetToolings();
                PartDef plmPartDef = new PartDef(cam3dPart.GetProject().Name, cam3dPart.Name);

                if (toolings != null && toolings.HaveHoles())
                {
                    ValvoNia.Cad.Cam3D.BaseData.Profile profile = cam3d.BaseData.Profiles.GetFirst();
                    PrfEntity prfEntity = FncConverter.ToFnc(profile);

                    // Profiles are deduplicated by name, yet ToFnc runs for every accepted part
                    // because its CP, P, SA and TA values feed the part and bar heads.
                    if (!profilesAdded.Contains(profile.Name))
                    {
                        cFnc.Profiles.Add(prfEntity);
                        profilesAdded.Add(profile.Name);
                    }

                    PartEntity partEntity = FncConverter.ToFnc(cam3dPart, ConvertFncBlocks.ArcData | ConvertFncBlocks.TriData | ConvertFncBlocks.ExtraDat | ConvertFncBlocks.Raccord);

                    // The counter advances only for accepted parts, so the third part with holes
                    // gets index 2 whatever its row position. Dictionary.Add throws if a mark
                    // repeats.
                    string name = ConversionFunctions.ConvertToBase(idx, 36);
                    idx++;
                    plmParts.Add(name, plmPartDef);

                    partEntity.Head.Material = "S355JR G2";
                    partEntity.Head.Contract = "contract";
                    partEntity.Head.Drawing = "contract";
                    partEntity.Head.Mark = name;
                    partEntity.Head.Quantity = 1;
                    partEntity.Head.Unite = FncUnit.Millimeter;

                    // SA and TA are copied only for category CP_O, to the part head here and to
                    // the bar head below.
                    if (prfEntity.CP == FncConstants.CP_O)
                    {
                        partEntity.Head.Sa = prfEntity.SA;
                        partEntity.Head.Ta = prfEntity.TA;
                    }

                    cFnc.Parts.Add(partEntity);

                    BarEntity barEntity = new BarEntity();
                    barEntity.Head.NestingType = NestingType.Optimized;
                    barEntity.Head.Material = partEntity.Head.Material;
                    barEntity.Head.Profile = prfEntity.P;
                    barEntity.Head.ProfileCategory = prfEntity.CP;
                    // The bar is exactly as long as its single part, so each bar carries one part
                    // with quantity 1.
                    barEntity.Head.Length = partEntity.Head.Lp;
                    barEntity.Head.Name = partEntity.Head.Mark;
                    barEntity.Head.Quantity = 1;
                    barEntity.Head.Unit = partEntity.Head.Unite;
                    barEntity.Head.Process = ProcessType.BarAndPartRow;

                    // Only CP_UNP bars get a positive U position; other categories keep the
                    // BarEntity default.
                    if (prfEntity.CP == FncConstants.CP_UNP)
                        barEntity.Head.Uposition = UpositionType.Positive;

                    if (prfEntity.CP == FncConstants.CP_O)
                    {
                        barEntity.Head.Sa = prfEntity.SA;
                        barEntity.Head.Ta = prfEntity.TA;
                    }

                    cFnc.Bars.Add(barEntity);

                    // The block repeats the part head's Drawing, Contract and Mark, which ties the
                    // bar to that part.
                    PartBlock partBlock = new PartBlock();
                    partBlock.DrawingName = partEntity.Head.Drawing;
                    partBlock.ProjectName = partEntity.Head.Contract;
                    partBlock.PartName = partEntity.Head.Mark;
                    partBlock.Quantity = 1;
                    barEntity.PartCollection.Add(partBlock);
                }

                partRow.DisposeManager();
            }

            return cFnc;
        }
    }
}
