/*
 * Prepares and writes CAM output for the builder. InitCam moves any existing CAM file and grouped
 * CAM file to their backup paths, unless useGuidName is set, and returns the CAM path. PrintDr
 * runs only when Param.bPhase is set. It reads the export rows and groups consecutive rows that
 * share the same value in column fun._41 into one CCam block. Each block takes its header from its
 * first row and gets one CamJob per row, and each block is written to the stream once it is
 * complete.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using System;
using System.Data.Common;
using System.IO;

namespace NormeLin.Plm.CamBuild
{
    public partial class CamBuilder
    {
        /// <summary>
        /// Renvoie le chemin absolu de la sauvegarde des fichiers cam
        /// </summary>
        protected string InitCam()
        {
            string saveFile = "";

            ValvoNia.Base.Log.WriteLog(LogEventType.Action, Processes.Base.eng.f._53_StartInitFileCam, "", "");

            // The returned path is this one whether or not a file existed there, and after a
            // backup nothing is left at it.
            string camPathFile = GetSelectedCamPath();
            // When useGuidName is set, existing cam files are left in place and no backup is made.
            if (!useGuidName)
                if (File.Exists(camPathFile))
                {
                    // The old backup is deleted first because File.Move throws when the
                    // destination already exists, while File.Delete does nothing when the file is
                    // missing.
                    saveFile = GetSaveCamPath();
                    File.Delete(saveFile);
                    File.Move(camPathFile, saveFile);
                }

            // The grouped file gets the same backup treatment, independently of whether the main
            // CAM file existed.
            string camGroupedPathFile = GetGroupedCamPath();
            if (!useGuidName)
                if (File.Exists(camGroupedPathFile))
                {
                    string saveGroupedFile = GetSaveGroupedCamPath();
                    File.Delete(saveGroupedFile);
                    File.Move(camGroupedPathFile, saveGroupedFile);
                }

            ValvoNia.Base.Log.WriteLog(LogEventType.Action, Processes.Base.eng.f._54_EndInitFileCam, "", "");

            return camPathFile;
        }

        private void PrintDr(StreamWriter sw)
        {
            // The value -1 means no block has been started yet, so it must never be a real group
            // value.
            int numRep = -1;

            DbDataReader dr;

            ValvoNia.Base.Log.WriteLog(LogEventType.Action, Processes.Base.eng.f._8_StartPrintCam, "", "");

            if (ValvoNia.Base.Param.bPhase)
            {
                // This first instance is only a placeholder: the first row always replaces it, and
                // it is never written because numRep is still -1 at that point.
                CCam cam = new CCam();
                cam.Encoder = encoder;

                dr = get_reqExportToCam();
                if (dr.HasRows)
                {

                    OnProgressChanged(-1, Processes.Base.eng.f._47_InGenerationFilesCam);

                    while (dr.Read())
                    {
                        // A block is written only when the group value changes. For rows with
                        // values 5, 5, 7, the first row starts block 5, the second adds to it, and
                        // the third writes block 5 and starts block 7. Rows with the same value
                        // that are not adjacent produce separate blocks.
                        if (Convert.ToInt32(dr[NormeLin.Plm.Resource.fun._41].ToString()) != numRep)
                        {
                            if (numRep != -1)
                                sw.Write(cam.ToString());

                            cam = new CCam();
                            cam.Encoder = encoder;

                            cam.type = CamEntitee.Cam;

                            // Header fields come only from the first row of each group, and values
                            // that differ in later rows of the same group are ignored.
                            cam.WriteHead(NormeLin.Plm.Resource.fun._42, GetStr(dr[NormeLin.Plm.Resource.fun._43]));
                            cam.WriteHead(NormeLin.Plm.Resource.fun._53, GetStr(dr[NormeLin.Plm.Resource.fun._55]));
                            cam.WriteHead(NormeLin.Plm.Resource.fun._52, GetStr(dr[NormeLin.Plm.Resource.fun._52]));
                            cam.WriteHead(NormeLin.Plm.Resource.fun._46, GetStr(dr[NormeLin.Plm.Resource.fun._46]));
                            cam.WriteHead(NormeLin.Plm.Resource.fun._44, GetFs(dr[NormeLin.Plm.Resource.fun._44]));
                            cam.WriteHead(NormeLin.Plm.Resource.fun._47, GetStr(dr[NormeLin.Plm.Resource.fun._47]));
                            cam.WriteHead(NormeLin.Plm.Resource.fun._45, GetFs(dr[NormeLin.Plm.Resource.fun._45]));
                            cam.WriteHead(NormeLin.Plm.Resource.fun._58, GetFs(dr[NormeLin.Plm.Resource.fun._58]));
                            cam.WriteHead(NormeLin.Plm.Resource.fun._48, GetFs(dr[NormeLin.Plm.Resource.fun._48]));
                            cam.WriteHead(NormeLin.Plm.Resource.fun._56, GetStr(dr[NormeLin.Plm.Resource.fun._56]));
                            cam.WriteHead(NormeLin.Plm.Resource.fun._59, GetStr(dr[NormeLin.Plm.Resource.fun._59]));
                            cam.WriteHead(NormeLin.Plm.Resource.fun._60, GetStr(dr[NormeLin.Plm.Resource.fun._60]));

                            numRep = Convert.ToInt32(dr[NormeLin.Plm.Resource.fun._41]);
                        }

                        CamJob job = new CamJob();

                        job.Encoder = encoder;
                        job.aff = GetStr(dr[NormeLin.Plm.Resource.fun._43]);

                        // When guid handling is on, GuidType is positive and the guid column is
                        // not null, the name is rebuilt from another trimmed column, the separator
                        // and the formatted guid. Otherwise the raw value is kept.
                        if (dr[NormeLin.Plm.Resource.fun._64] != DBNull.Value)
                        {
                            string strAss = dr[NormeLin.Plm.Resource.fun._64].ToString();
                            if (Param.GestionGuid)
                            {
                                if (Param.GuidType > 0 && dr[NormeLin.Plm.Resource.fun._62] != DBNull.Value)
                                {
                                    strAss = dr[NormeLin.Plm.Resource.fun._63].ToString().Trim() + Param.PartGuidSeparator + ProjectGuid.FormatGUID(dr[NormeLin.Plm.Resource.fun._62].ToString());
                                }
                            }

                            job.ass = GetStr(strAss);
                        }
                        else
                        {
                            // The null value is passed straight to GetStr here.
                            job.ass = GetStr(dr[NormeLin.Plm.Resource.fun._64]);
                        }

                        if (dr[NormeLin.Plm.Resource.fun._66] != DBNull.Value)
                        {
                            string strPce = dr[NormeLin.Plm.Resource.fun._66].ToString();
                            if (Param.GestionGuid)
                            {
                                if (Param.GuidType > 0 && dr[NormeLin.Plm.Resource.fun._67] != DBNull.Value)
                                {
                                    strPce = dr[NormeLin.Plm.Resource.fun._68].ToString().Trim() + Param.PartGuidSeparator + ProjectGuid.FormatGUID(dr[NormeLin.Plm.Resource.fun._67].ToString());
                                }
                            }

                            job.pce = GetStr(strPce);
                        }
                        else
                        {
                            job.pce = GetStr(dr[NormeLin.Plm.Resource.fun._66]);
                        }
                        
                        job.dwg = GetStr(dr[NormeLin.Plm.Resource.fun._65]);
                        // Convert.ToInt32 throws on a DBNull quantity, so this column needs a
                        // value in every row.
                        job.qte = Convert.ToInt32(dr[NormeLin.Plm.Resource.fun._69]);

                        job.cmt = GetStr(dr[NormeLin.Plm.Resource.fun._70]);
                        
                        cam.Job.Add(job);
                    }

                    // The last block is never followed by a change in group value, so it is
                    // written here after the loop.
                    if (numRep != -1)
                        sw.Write(cam.ToString());

                    OnProgressChanged(100, Processes.Base.eng.f._48_StartWritingCam);
                }
                // The reader is closed whether or not it returned rows, but only inside the bPhase
                // branch.
                dr.Close();
                dr.Dispose();
            }
            // The end entry is logged even when bPhase is off and nothing was written.
            ValvoNia.Base.Log.WriteLog(LogEventType.Action, Processes.Base.eng.f._11_EndPrintCam, "", "");
        }
    }
}
