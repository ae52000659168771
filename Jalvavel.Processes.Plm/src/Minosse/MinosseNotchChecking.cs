/*
 * Checks parts for notches. The public CheckPart converts each row of a Part_Table whose first
 * Cam3D part reports a notch into a CFnc job, runs it with StartMinosse, and reads the file at
 * LogFilePath into a MinosseLogFile when one exists. GetFncFile also fills a map from each
 * generated mark to the project and part name, and that map goes to the log reader. The private
 * CheckPart clears files with DeleteFiles before the run and again in finally, so cleanup happens
 * even on cancel or exception.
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
    /// Uses the same flow as MinosseHolesChecking; it tests HaveNotch(true), converts all blocks,
    /// marks bars as PartRow and requires only a Minosse version.
    /// </summary>
    public class MinosseNotchChecking : MinosseProgram
    {
        /// <summary>
        /// Checking mode on the program in the given folder (CheckPartProcess news it with the folder and itself as the process).
        /// </summary>
        public MinosseNotchChecking(string minosseFolder, IApplicationProcess bgwProcess = null) : base(minosseFolder, MinosseMode.Checking, null, bgwProcess)
        {
        }

        protected override string DebugFileName => "MinosseNotch.txt";
        /// <summary>
        /// A new dictionary is built on each access, holding a single entry for Minosse.
        /// </summary>
        protected override Dictionary<MinosseProgramType, Version> MinVersion => new Dictionary<MinosseProgramType, Version> { { MinosseProgramType.Minosse, new Version(4, 7, 3) } };

        /// <summary>
        /// Gives null if no row has a notch, if the run is cancelled, or if no log file appears;
        /// otherwise it gives the parsed log.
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

            // With no parts the program is never started, and null is returned.
            if (cFnc.Parts.Count > 0)
            {
                try
                {
                    StartMinosse(cFnc);

                    // On cancel the method returns null, and finally still runs DeleteFiles.
                    if (BgwProcess != null && BgwProcess.Cancel)
                        return mnsLogFile;

                    // No log file simply leaves the result null.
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
            // Every accepted part contributes one PartEntity, one bar sized to it, one PartBlock
            // joining them, and a profile entry shared by name. Rejected rows are only disposed.
            plmParts = new Dictionary<string, PartDef>();
            CFnc cFnc = new CFnc();
            List<string> profilesAdded = new List<string>();
            int idx = 0;

            // This is the one material entry, and it matches the material string set on each part
            // head and copied to each bar.
            cFnc.Materials.Add(new MatEntity() { M = "S355JR G2" });

            foreach (var partRow in allPartTable)
            {
                Cam3D cam3d = partRow.GetManager().GetCam3D(Cam3DUpdateLevel.LoadPierce);
                ValvoNia.Cad.Cam3D.ProjectStructure.Part cam3dPart = cam3d.ProjectStructure.Parts.GetFirst();

                PartToolings toolings = cam3dPart.GetToolings();
                PartDef plmPartDef = new PartDef(cam3dPart.GetProject().Name, cam3dPart.Name);

                // Unlike the holes checker, the test here is HaveNotch with true; a null tooling
                // set rejects the row.
                if (toolings != null && toolings.HaveNotch(true))
                {
                    ValvoNia.Cad.Cam3D.BaseData.Profile profile = cam3d.BaseData.Profiles.GetFirst();
                    PrfEntity prfEntity = FncConverter.ToFnc(profile);

                    // The name check keeps one profile entry per profile name, but the converted
                    // PrfEntity is still needed for every part's CP, P, SA and TA.
                    if (!profilesAdded.Contains(profile.Name))
                    {
                        cFnc.Profiles.Add(prfEntity);
                        profilesAdded.Add(profile.Name);
                    }

                    // ConvertFncBlocks.All converts every block kind, where the holes checker
                    // converts only a subset.
                    PartEntity partEntity = FncConverter.ToFnc(cam3dPart, ConvertFncBlocks.All);

                    // Only accepted parts consume an index, so marks run without gaps over the
                    // notched parts. A repeated mark would make Dictionary.Add throw.
                    string name = ConversionFunctions.ConvertToBase(idx, 36);
                    idx++;
                    plmParts.Add(name, plmPartDef);

                    partEntity.Head.Material = "S355JR G2";
                    partEntity.Head.Contract = "contract";
                    partEntity.Head.Drawing = "contract";
                    partEntity.Head.Mark = name;
                    partEntity.Head.Quantity = 1;
                    partEntity.Head.Unite = FncUnit.Millimeter;

                    // Only CP_O profiles pass SA and TA on, to the part head here and to the bar
                    // head later.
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
                    // The bar length equals the part length Lp, so each bar holds exactly one part
                    // of quantity 1.
                    barEntity.Head.Length = partEntity.Head.Lp;
                    barEntity.Head.Name = partEntity.Head.Mark;
                    barEntity.Head.Quantity = 1;
                    barEntity.Head.Unit = partEntity.Head.Unite;
                    // Notch bars use PartRow, whereas the holes checker uses BarAndPartRow.
                    barEntity.Head.Process = ProcessType.PartRow;

                    // A positive U position is set for CP_UNP bars only.
                    if (prfEntity.CP == FncConstants.CP_UNP)
                        barEntity.Head.Uposition = UpositionType.Positive;

                    if (prfEntity.CP == FncConstants.CP_O)
                    {
                        barEntity.Head.Sa = prfEntity.SA;
                        barEntity.Head.Ta = prfEntity.TA;
                    }

                    cFnc.Bars.Add(barEntity);

                    // The block reuses the part head's Drawing, Contract and Mark so that it
                    // points at that part.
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
