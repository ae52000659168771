using System;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Cad.Dstv;
using ValvoNia.Base.Enums;

namespace Jalvavel.Interfaces.Feedback.Ixnolio.File.CsvFile
{
    /// <summary>
    /// Finished parts parsed from a production log, in the order their end line appears.
    /// </summary>
    public class File : List<Part>
    {
        private const string _FR_ProductionBeginning_ = "Depart de la production";
        private const string _FR_ProductionEnd_ = "Fin de la production";
        private const string _FR_TotalTime_ = "Temps total";
        private const string _FR_CutTime_ = "Temps decoupe";
        private const string _FR_MeasurementTime_ = "Temps mesure";

        private const string _EN_ProductionBeginning_ = "Starting production";
        private const string _EN_ProductionEnd_ = "End of production";
        private const string _EN_TotalTime_ = "Total time";
        private const string _EN_CutTime_ = "Cutting time";
        private const string _EN_MeasurementTime_ = "Measuring time";

        /// <summary>
        /// acceptable start of an instruction
        /// </summary>
        private static readonly string[] AcceptedInstructions = {_FR_ProductionBeginning_, _FR_ProductionEnd_ , 
                                                                _FR_TotalTime_, _FR_CutTime_ , _FR_MeasurementTime_, 
                                                                _EN_ProductionBeginning_, _EN_ProductionEnd_ , 
                                                                _EN_TotalTime_, _EN_CutTime_ , _EN_MeasurementTime_};

        /// <summary>
        /// The part whose end line had not been reached when parsing stopped, or null when every
        /// started part was closed.
        /// </summary>
        public Part PartNotFinished { get; private set; }

        /// <summary>
        /// original raws
        /// </summary>
        public Raw[] Raws{ get; private set; }

        private File(Raw[] raws)
        {
            this.Raws = raws;
        }

        /// <summary>
        /// verify if a line is starting with a valid instruction
        /// </summary>
        public static bool IsValidInstruction(string lineInstruction)
        {
            // no need for other verifications as the file string is automatically corrected
            // meaning that the first character of the line is the one of the first character
            // of the instruction
            for (var i = 0; i < AcceptedInstructions.Length; i++)
            {
                var acceptableInstruction = AcceptedInstructions[i];

                // lineInstruction is supposed to be a string that constains the instruction
                // if its beginning is like acceptableInstruction, then it's a valid
                // instruction
                if (lineInstruction.StartsWith(acceptableInstruction))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// read a raw file
        /// </summary>
        public static File Read(Raw[] raws, string dstvFolders, DstvOptions dstvOptions)
        {
            if ((raws is null))
            {
                throw new ArgumentNullException(nameof(raws));
            }
            if ((dstvOptions is null))
            {
                dstvOptions = new DstvOptions();
            }

            var file = new File(raws);
            Part partInProgress = null;
            List<Raw> nstForPart = null;

            // parse lines
            for (var i = 0; i < raws.Length; i++)
            {
                var raw = raws[i];
                // Column 12 of each row holds the instruction text; rows not starting with an
                // accepted instruction are ignored.
                var lineInstruction = raw[12];

                if (!IsValidInstruction(lineInstruction)) continue;

                // another part is ending while this one is in progress: the part in progress is dropped
                if (partInProgress != null)
                {
                    if (partInProgress.DstvName != raw.DstvName)
                    {
                        if (lineInstruction.StartsWith(_FR_ProductionEnd_) || lineInstruction.StartsWith(_EN_ProductionEnd_))
                        {
                            partInProgress = null;
                            nstForPart = null;
                        }
                    }
                }
                // A new part starts on any valid line when none is in progress, and a beginning
                // line always restarts it even for the same DSTV name.
                if (partInProgress is null || lineInstruction.StartsWith(_FR_ProductionBeginning_) || lineInstruction.StartsWith(_EN_ProductionBeginning_))
                {
                    partInProgress = new Part(raw.DstvName, i);
                    nstForPart = new List<Raw>();
                    // The first line of a part is added here and again below, so the list holds it
                    // twice; that is what gives IsValid at least two rows on a single-line part.
                    nstForPart.Add(raw);
                }

                // Lines of other DSTV names that are neither beginnings nor ends are skipped while
                // a part is in progress.
                if (partInProgress.DstvName != raw.DstvName) continue; // not related

                // we already know that this part is related
                nstForPart.Add(raw);

                if (lineInstruction.StartsWith(_FR_ProductionEnd_) || lineInstruction.StartsWith(_EN_ProductionEnd_))
                {
                    // read informations from file
                    // so that we can import with nesting without degrading performance too much
                    try
                    {
                        // The second test is already covered by the first; with no folder given,
                        // parts finish without DSTV data and fail validation.
                        if (!string.IsNullOrWhiteSpace(dstvFolders) && !string.IsNullOrEmpty(dstvFolders))
                        {
                            // The DSTV file is expected at folder/name/name, a subfolder named
                            // after the part holding a file of the same name.
                            if (!System.IO.File.Exists(Path.Combine(dstvFolders, partInProgress.DstvName, partInProgress.DstvName)))
                            {
                                var timeout = DateTime.Now - raw.TimeStamp;
                                // Breaking stops the whole parse, not just this line, so this part
                                // and any later lines are left for a subsequent read; e.g. an end
                                // line stamped 90 seconds lorsaza waits, one stamped 3 minutes lorsaza is
                                // marked as not found and processed.
                                if (timeout.TotalMinutes < 2) break; // 2 minutes allowed for the file to appear, the part stays unfinished
                                raw.SetDstvNotFound();
                            }
                            else
                            {
                                var dstv = new DstvFile(Path.Combine(dstvFolders, partInProgress.DstvName, partInProgress.DstvName), dstvOptions);

                                // Only the first DSTV entry is used to fill the part's data.
                                if (dstv.Read() && dstv.DstvCollection.Count > 0)
                                {
                                    partInProgress.ProjectName = dstv.DstvCollection[0].StEntity.Affaire;
                                    partInProgress.DrawingName = dstv.DstvCollection[0].StEntity.Plan;
                                    partInProgress.AssemblyName = dstv.DstvCollection[0].StEntity.Assemblage;
                                    partInProgress.PartName = dstv.DstvCollection[0].StEntity.Piece;
                                    partInProgress.MaterialName = dstv.DstvCollection[0].StEntity.Nuance;
                                    partInProgress.ProfileName = dstv.DstvCollection[0].StEntity.Prf;
                                    partInProgress.ProfileCategory = DstvConverter.ConvertPrf_DSTV_TO_CAM(dstv.DstvCollection[0].StEntity.Code_prf);
                                    partInProgress.Length = dstv.DstvCollection[0].StEntity.Length;
                                }
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        // A failing DSTV read is logged and the part is still validated, normally
                        // failing for lack of project, drawing or part name.
                        Log.WriteLog(ex, "", "", false);
                    }

                    // verify the part and add it to the file if it's valid
                    if (partInProgress.IsValid(nstForPart.ToArray()))
                    {
                        file.Add(partInProgress);
                    }

                    // Whether valid or not, the part is closed so the next valid line starts a new
                    // one.
                    partInProgress = null;
                    nstForPart = null;
                    continue;
                }

                if (lineInstruction.StartsWith(_FR_TotalTime_) || lineInstruction.StartsWith(_EN_TotalTime_))
                {
                    // A time line overwrites any earlier value of the same kind for this part.
                    partInProgress.TotalTime = ParseInstructionTime(lineInstruction);
                    continue;
                }
                if (lineInstruction.StartsWith(_FR_CutTime_) || lineInstruction.StartsWith(_EN_CutTime_))
                {
                    partInProgress.CutTime = ParseInstructionTime(lineInstruction);
                    continue;
                }
                if (lineInstruction.StartsWith(_FR_MeasurementTime_) || lineInstruction.StartsWith(_EN_MeasurementTime_))
                {
                    partInProgress.MeasurementTime = ParseInstructionTime(lineInstruction);
                    continue;
                }
            }
            
            // last part that remains to be finished
            // this is when the saw's c++ application is closed but the part isn't finished
            file.PartNotFinished = partInProgress;

            return file;
        }

        /// <summary>
        /// parsing instruction time
        /// </summary>
        private static TimeSpan ParseInstructionTime(string instruction)
        {
            // Expects text like "Total time: 42 secondes", giving 42 seconds; the literal
            // "secondes" is required even with English instructions.
            string[] parts = instruction.Split(':');
            if (parts != null && parts.Length > 1)
            {
                int indexOfTextAfterNumber = parts[1].IndexOf("secondes");
                if (indexOfTextAfterNumber < 0)
                {
                    // Missing unit, a non-integer number or no colon all yield zero rather than an
                    // error.
                    return TimeSpan.Zero;
                }
                int timeInSeconds = 0;
                if (Int32.TryParse(parts[1].Remove(indexOfTextAfterNumber).Trim(), out timeInSeconds))
                {
                    return new TimeSpan(0, 0, timeInSeconds);
                }
            }
            return TimeSpan.Zero;
        }
    }
}
