/*
 * Checks whether parts' milling macros are compatible with Minosse by building an in-memory job
 * and running Minosse on it in checking mode. `CheckPart` first has `ToFnc` build one shared
 * material, each distinct profile once, and one part with its own single-part bar for every part
 * that has a milling macro. It then passes that job to `ExecuteMinosse`, which clears the working
 * files, starts Minosse and reads the log. Each generated part mark is recorded in a dictionary
 * with its project and part name, so the log can be related back to the source parts.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using NormeLin;
using NormeLin.Base.ToolMill;
using Jalvavel.Fnc;
using Jalvavel.Fnc.BarBlock;
using Jalvavel.Fnc.Entity;
using Jalvavel.Fnc.PartBlock;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

using NormeLin.Plm.Part;
using ValvoNia.Base.Extensions;

using NestingType = Jalvavel.Fnc.BarBlock.NestingType;

namespace Jalvavel.Processes.Plm.Minosse
{
    /// <summary>
    /// Permette di stabilire se un part ha macro non compatibile con le lavorazioni Minosse
    /// </summary>
    public class MinosseMillingMacroChecking : MinosseProgram
    {
        /// <summary>
        /// Checking mode on the program in the given folder (CheckPartProcess news it with the folder and itself as the process).
        /// </summary>
        public MinosseMillingMacroChecking(string minosseFolder, IApplicationProcess bgwProcess = null) : base(minosseFolder, MinosseMode.Checking, null, bgwProcess)
        {
        }

        #region override

        /// <summary>
        /// Name of the debug file this checking mode writes.
        /// </summary>
        protected override string DebugFileName => "MillingMacroChecking.txt";

        /// <summary>
        /// A new dictionary is built on every access; it requires Minosse 4.7.3 for this mode.
        /// </summary>
        protected override Dictionary<MinosseProgramType, Version> MinVersion => new Dictionary<MinosseProgramType, Version>()
        {
            { MinosseProgramType.Minosse  , new Version("4.7.3")},
        };

        #endregion override

        /// <summary>
        /// Returns null when no row yields a part with a milling macro, when the run is cancelled,
        /// or when Minosse writes no log.
        /// </summary>
        public MinosseLogFile CheckPart(Part_Table partTable, ToolMill_Table toolMillTable)
        {
            Dictionary<string, PartDef> dictPart;

            var fnc = ToFnc(partTable, toolMillTable, out dictPart);

            return ExecuteMinosse(fnc, dictPart);
        }

        #region private

        private MinosseLogFile ExecuteMinosse(CFnc fnc, Dictionary<string, PartDef> dictPart)
        {
            // `ToFnc` always returns an instance, so this only guards direct calls.
            if (fnc == null)
                throw new ArgumentNullException();

            // Clearing the folder first keeps a log left by an earlier run from being read as this
            // run's result.
            DeleteFiles();

            if (fnc.Parts.Count > 0)
            {
                MinosseLogFile logFile = null;

                try
                {
                    StartMinosse(fnc);

                    // If the background process was cancelled, the log is not read and `logFile`
                    // stays null.
                    if (BgwProcess == null || !BgwProcess.Cancel)
                    {
                        if (System.IO.File.Exists(LogFilePath))
                        {
                            logFile = new MinosseLogFile(dictPart);

                            logFile.Read(LogFilePath);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and rethrown; the `finally` block still clears the
                    // working files.
                    DoLog(ex, "ExecuteMinosse");

                    throw ex;
                }
                finally
                {
                    DeleteFiles();
                }

                return logFile;
            }

            return null;
        }

        private static CFnc ToFnc(Part_Table table, ToolMill_Table toolMillTable, out Dictionary<string, PartDef> dictPart)
        {
            CFnc fnc = new CFnc();
            dictPart = new Dictionary<string, PartDef>();
            // One material shared by every part and bar in the job.
            var mat = new MatEntity
            {
                M = "TestMacro"
            };

            fnc.Materials.Add(mat);

            // Profile names already added; each profile goes into the job once, though it is
            // converted again for every part.
            var profiles = new List<string>();

            var int_part = 0;
            
            foreach (var p_row in table)
            {
                // Only the first part and the first profile of each row's project are used.
                var cam3d = p_row.GetManager(false).GetCam3D(Cam3DUpdateLevel.Full);

                var part = cam3d.ProjectStructure.Parts.GetFirst();
                
                var partToolings = part.GetToolings();
                
                // Rows without toolings or without a milling macro are skipped and use up no id,
                // so ids are consecutive over included parts only.
                if (partToolings != null && partToolings.HaveMillingMacro(true))
                {
                    var prf = cam3d.BaseData.Profiles.GetFirst();

                    var fncPrf = FncConverter.ToFnc(prf);

                    if (!profiles.Contains(prf.Name))
                    {
                        fnc.Profiles.Add(fncPrf);

                        profiles.Add(prf.Name);
                    }

                    var partFnc = FncConverter.ToFnc(part, ConvertFncBlocks.All);

                    // The counter is written in base 36 and incremented after use, so the first
                    // included part gets the id for 0.
                    var idPart = ConversionFunctions.ConvertToBase(int_part, 36);

                    int_part++;

                    // Maps the mark Minosse will report back to the source project and part names;
                    // the counter keeps keys unique.
                    dictPart.Add(idPart, new PartDef(part.GetProject().Name, part.Name));

                    // Macros with no matching tool row get the `Param` code and diameter and the
                    // tool `CHECK_TOOL`.
                    partFnc.SetToolMillValuesToCoping(fncPrf, toolMillTable, Param.CheckGrugeageToolCode, "CHECK_TOOL", Param.CheckGrugeageToolDiameter);

                    // Contract, drawing and quantity are constants; the mark is the only per-part
                    // value and ties the part, its bar and the dictionary together.
                    partFnc.Head.Contract = "1";
                    partFnc.Head.Mark = idPart;
                    partFnc.Head.Drawing = "1";
                    partFnc.Head.Material = mat.M;
                    partFnc.Head.Quantity = 1;
                    partFnc.Head.Unite = FncUnit.Millimeter;

                    // `SA`/`TA` are copied only for category `L`, on both the part head and the
                    // bar head.
                    if (fncPrf.CP == "L")
                    {
                        partFnc.Head.Sa = fncPrf.SA;
                        partFnc.Head.Ta = fncPrf.TA;
                    }

                    fnc.Parts.Add(partFnc);

                    // Each part gets its own bar, as long as the part (`Lp`), holding that one
                    // part with no nesting.
                    BarEntity bar = new BarEntity();

                    bar.Head.Name = partFnc.Head.Mark;
                    bar.Head.Profile = fncPrf.P;
                    bar.Head.Process = ProcessType.Default;
                    bar.Head.Length = partFnc.Head.Lp;
                    bar.Head.ProfileCategory = fncPrf.CP; // Categoria presa da Propar come tipo profilo
                    bar.Head.Quantity = 1;
                    bar.Head.Unit = partFnc.Head.Unite;
                    bar.Head.Material = partFnc.Head.Material;
                    bar.Head.NestingType = NestingType.None;

                    // Profiles of category `P` are marked as not using the U position.
                    if (fncPrf.CP == "P")
                        bar.Head.Uposition = UpositionType.NotUsed;

                    if (fncPrf.CP == "L")
                    {
                        bar.Head.Sa = fncPrf.SA;
                        bar.Head.Ta = fncPrf.TA;
                    }

                    fnc.Bars.Add(bar);

                    PartBlock partBlock = new PartBlock();

                    partBlock.Quantity = 1;
                    // The block references the part through the same mark, contract and drawing
                    // values set on the part head above.
                    partBlock.PartName = partFnc.Head.Mark;
                    partBlock.ProjectName = partFnc.Head.Contract;
                    partBlock.DrawingName = partFnc.Head.Drawing;

                    bar.PartCollection.Add(partBlock);
                }
            }

            return fnc;
        }

        #endregion private       
    }
}
