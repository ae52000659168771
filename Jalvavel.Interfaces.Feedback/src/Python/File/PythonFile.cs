/*
 * Groups a sequence of raw records into parts: each part opens on a "Start" record, collects every
 * record after it, and closes on "End", where it is kept only if PythonPart.IsValid accepts the
 * collected records. Records in between fill in the open part: "BeginFile" sets its length,
 * "StartMove" sets project, drawing and part names and reads the DstvFile for profile and
 * material, and "DoMove" counts moves. A part still open when the records run out is exposed
 * separately instead of being added to the list.
 */
using Core = ValvoNia;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Jalvavel.Interfaces.Feedback.Python.File
{
    /// <summary>
    /// The list holds only completed parts that passed validation, in the order their End records
    /// appear.
    /// </summary>
    public class PythonFile : List<PythonPart>
    {
        /// <summary>
        /// Part whose Start record had no matching End before the input ended; null when the last
        /// part was closed or none was opened.
        /// </summary>
        public PythonPart PartNotFinished { get; private set; }
        public PythonRaw[] PythonRaws { get; private set; }


        private PythonFile(PythonRaw[] raw)
        {
            this.PythonRaws = raw;
        }

        /// <summary>
        /// Loads the records through PythonRaw.GetRawFromFile for the workstation and file, then
        /// parses them with the overload below.
        /// </summary>
        public static PythonFile Read(string workstationName, string fileName, string jobsFolder)
        {
            var raw = PythonRaw.GetRawFromFile(workstationName, fileName);
            return PythonFile.Read(raw, jobsFolder);
        }

        public static PythonFile Read(PythonRaw[] pythonRaws, string jobsFolder)
        {
            if (pythonRaws == null) throw new ArgumentNullException(nameof(pythonRaws));

            PythonFile pythonfile = new PythonFile(pythonRaws);
            PythonPart pythonpart = null;

            // Records of the part being built, including its Start record; set and cleared
            // together with pythonpart, so it is null whenever no part is open.
            List<PythonRaw> bradavan = null;
            // Advances in step with i, so each part stores the position of its Start record in
            // pythonRaws.
            int index = -1;
            for (int i = 0; i < pythonRaws.Length; i++)
            {
                var raw = pythonRaws[i];
                index++;
                //Recherche  d'un déb début de pieces
                var type = raw[1];

                // A Start always opens a new part, so a part still open at this point is dropped
                // without being validated or reported.
                if (type == "Start")
                {
                    pythonpart = new PythonPart(raw.TimeStamp, index);
                    bradavan = new List<PythonRaw>();
                    bradavan.Add(raw);
                }
                else if (pythonpart != null)
                {
                    // Records before the first Start or after an End are ignored; the End record
                    // itself is kept so IsValid can read its timestamp.
                    bradavan.Add(raw);
                    // Recherche de fin de pieces
                    if (type == "End")
                    {
                        if (pythonpart.IsValid(bradavan.ToArray()))
                            pythonfile.Add(pythonpart);

                        pythonpart = null;
                        bradavan = null;
                    }
                    else if (type == "BeginFile")
                    {
                        // Only text after the first "Metronum" in the value at index 6 is
                        // converted; without that separator Length stays null.
                        var workstationInfo = raw[6].Split(new string[] { "Metronum" }, StringSplitOptions.None);

                        if (workstationInfo.Length > 1)
                        {
                            pythonpart.Length = ValvoNia.Base.Tools.ConversionFunctions.GetPiedPouce(workstationInfo[1]);
                        }
                    }
                    else if (type == "StartMove")
                    {
                        // Any failure here, including a missing or unreadable DSTV file, is logged
                        // and swallowed, and the fields already set on the part stay as they are.
                        try
                        {
                            var path = raw[8];
                            var fileName = raw[9];
                            var pathParts = path.Split(System.IO.Path.DirectorySeparatorChar);

                            // The last two path segments give drawing and project, e.g.
                            // @"D:\Shop\JobFiles\P1\D1" gives drawing "D1" and project "P1" where
                            // the separator is a backslash.
                            if (pathParts.Length >= 2)
                            {
                                pythonpart.DrawingName = pathParts.Last();
                                pythonpart.ProjectName = pathParts[pathParts.Length - 2];
                            }

                            pythonpart.PartName = Path.GetFileNameWithoutExtension(fileName);

                            var folder = path;
                            if (!string.IsNullOrWhiteSpace(jobsFolder) && !string.IsNullOrEmpty(jobsFolder))
                            {
                                // The path is rebased under jobsFolder only if it contains
                                // "JobFiles" exactly once; e.g. with jobsFolder @"E:\Jobs" the
                                // path above splits to @"\P1\D1", loses its leading backslash and
                                // yields @"E:\Jobs\P1\D1".
                                var temp = path.Split(new string[] { "JobFiles" }, StringSplitOptions.None);
                                if (temp.Length == 2)
                                {
                                    temp[1] = temp[1].Trim();
                                    if (temp[1].Length > 1)
                                    {
                                        if (temp[1].StartsWith("\\"))
                                            temp[1] = temp[1].Substring(1, temp[1].Length - 1);
                                    }

                                    folder = Path.Combine(jobsFolder, temp[1]);
                                }
                            }

                            var file = new ValvoNia.Cad.Dstv.DstvFile(Path.Combine(folder, fileName));
                            // Only the first entry of the DSTV collection supplies profile name,
                            // profile category and material.
                            if (file.Read() && file.DstvCollection.Count > 0)
                            {
                                pythonpart.ProfileName = file.DstvCollection[0].StEntity.Prf;
                                pythonpart.ProfileCategory = ValvoNia.Cad.Dstv.DstvConverter.ConvertPrf_DSTV_TO_CAM(file.DstvCollection[0].StEntity.Code_prf);
                                pythonpart.MaterialName = file.DstvCollection[0].StEntity.Nuance;
                            }
                        }
                        catch (Exception ex)
                        {
                            Core.Base.Log.WriteLog(ex, "","",false);
                        }

                    }
                    else if (type == "DoMove")
                    {
                        pythonpart.MoveCount++;
                    }
                }

            }

            pythonfile.PartNotFinished = pythonpart;

            return pythonfile;
        }
    }
}
