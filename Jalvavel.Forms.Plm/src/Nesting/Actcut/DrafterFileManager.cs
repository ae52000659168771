/*
 * Opens a plate offcut's DXF file in the drafter for editing, or rotates it by quarter turns,
 * through a drafter application proxy. PlateOffcutDoDrafterAction drives the whole flow. It checks
 * that the file exists and, when version 2022 is detected, exports the stored geometry if the
 * drafter does not know the offcut. It then runs the action and resyncs the offcut row from the
 * file if the file's write time moved. GenerateGeo turns the contours read from the file into
 * PLO_GEO bytes. GenerateRevitGeo turns the stored PLO_GEO bytes into a string for export, rotated
 * when asked.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.UI.Properties;
using NormeLin;
using NormeLin.Base.PlateScrap;
using NormeLin.Base.Profile;
using NormeLin.Plm.Plate_Offcut;

namespace Jalvavel.Forms.Plm.Nesting.Actcut
{
    public class DrafterFileManager
    {
        /// <summary>
        /// Stays null until the first edition that needs profiles, which then loads it with
        /// Profile_Factory.GetAll(). Later calls reuse that table.
        /// </summary>
        private Profile_Table? _profileTables;
        /// <summary>
        /// Passed to IsReusableScrap after an edition to set PLO_REUSABLE from the measured length,
        /// width and thickness.
        /// </summary>
        private PlateScrap_Table _plateScrapTable;

        public DrafterFileManager(Profile_Table? profileTableBase, PlateScrap_Table plateScrapTable)
        {
            _plateScrapTable = plateScrapTable;
            _profileTables= profileTableBase;
        }

        public enum DrafterAction
        {
            Edition,
            Rotation
        }
        
        /// <param name="action">edition ou Rotation</param>
        /// <param name="plateOffcut">ligne de format d</param>
        /// <returns>Indique si l'on peut continuer ou non</returns>
        public bool PlateOffcutDoDrafterAction(DrafterAction action, PlateOffcut_Row plateOffcut, int nbRotations = 1, bool copyOffcut = false)
        {
            // Set to false only when an exception inside the try block is caught and shown. The
            // missing-file exception below is thrown before that block, so it reaches the caller
            // instead.
            bool result = true;

            var filePath = SolrozoPathHelper.GetDprOffcutFilePath(plateOffcut.PLO_NAM.ToStringValue());


            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(filePath);
            }

            try
            {
                DateTime lastWriteTime;

                using (var solrozo = new DrafterApplicationProxy(ActcutManager.GetDrafterApplicationInstance()))
                {
                    if (ActcutManager.DetectedVersion == ActcutVersion.Version_2022)
                    {
                        // The offcut is exported unrotated (0 quarter turns), so the drafter has
                        // it before the requested action runs.
                        if (!solrozo.Obj.OffcutExists(plateOffcut.PLO_NAM.ToStringValue()))
                        {
                            var geoRevit = GenerateRevitGeo(plateOffcut, 0);
                            solrozo.Obj.ExportOffcutToSolrozoCam(plateOffcut.PLO_NAM.ToStringValue(), geoRevit, plateOffcut.MAT_COD_NAM.ToString(), plateOffcut.PRF_A.ToDouble(0));
                        }
                    }

                    if (action == DrafterAction.Edition)
                    {
                        if (nbRotations != 0)
                        {
                            // The quarter-turn count is taken modulo 4: 5 rotations open
                            // "x_Rot1.DXF" and 4 open "x_Rot0.DXF". The ordinal Replace only
                            // matches a lowercase ".dxf", so any other path is left unchanged.
                            filePath = filePath.Replace(".dxf", $"_Rot{nbRotations % 4}.DXF");
                        }

                        // A 32-bit process runs the file through the proxy directly. A 64-bit
                        // process hands it to WaitRunSolrozoProcess together with the proxy.
                        if (!Environment.Is64BitProcess)
                        {
                            solrozo.Obj.Run(filePath.DoubleQuotes());
                        }
                        else
                        {
                            ActcutManager.WaitRunSolrozoProcess(filePath.DoubleQuotes(), true, solrozo);
                        }
                    }
                    else
                    {
                        // 3 rotations give 270 degrees. A multiple of 4 gives 0, which skips the
                        // rotation entirely.
                        var angle = 90 * (nbRotations % 4);
                        if (angle > 0)
                        {
                            var fileToRotate = filePath;
                            if (copyOffcut)
                            {
                                // The extension is removed, then "_Rot{n}" plus the old extension
                                // is appended, so "a.dxf" with 1 rotation becomes "a_Rot1.dxf".
                                fileToRotate = Path.ChangeExtension(filePath, null) + $"_Rot{nbRotations % 4}" + Path.GetExtension(filePath);
                                // On version 2022 the rotated copy is made by exporting rotated
                                // geometry under "<PLO_NAM>_Rot{n}" rather than by copying a file.
                                // The early return skips the file-date resync further down.
                                if (ActcutManager.DetectedVersion == ActcutVersion.Version_2022)
                                {
                                    fileToRotate = plateOffcut.PLO_NAM.ToStringValue() + $"_Rot{nbRotations % 4}";
                                    if (!solrozo.Obj.OffcutExists(fileToRotate + ".dxf"))
                                    {
                                        var geoRevit = GenerateRevitGeo(plateOffcut, nbRotations);
                                        solrozo.Obj.ExportOffcutToSolrozoCam(fileToRotate, geoRevit, plateOffcut.MAT_COD_NAM.ToString(), plateOffcut.PRF_A.ToDouble(0));
                                    }
                                    
                                    plateOffcut.RefreshManager();
                                    return result;
                                }
                                
                                // A rotated copy whose write time is not older than the source's
                                // is reused as it is, with no new copy or rotation.
                                if (File.Exists(fileToRotate))
                                {
                                    var diffDate = File.GetLastWriteTimeUtc(fileToRotate) - File.GetLastWriteTimeUtc(filePath);
                                    if (diffDate.TotalSeconds >= 0)
                                    {
                                        plateOffcut.RefreshManager();
                                        return result;
                                    }
                                }
                                // Overwrites an older rotated copy before rotating it.
                                File.Copy(filePath, fileToRotate,true);
                            } 
                            // Without copyOffcut, fileToRotate is still the original path, so the
                            // source file itself is rotated.
                            solrozo.Obj.RotatePart(SolrozoPathHelper.GetMetOffcutsPath(), fileToRotate, angle);
                        }
                    }
                }

                // Read after the proxy is disposed. In edition, filePath may be the "_Rot" path
                // built above.
                lastWriteTime = File.GetLastWriteTimeUtc(filePath);
                
                var diffDate2 = lastWriteTime - plateOffcut.PLO_FILE_DAT.ToDateTime(true);
                // Differences of up to one second either way count as unchanged. When a copy was
                // rotated, filePath still names the untouched source, so this branch is usually
                // skipped and the copyOffcut branch only refreshes.
                if (Math.Abs(diffDate2.TotalSeconds) > 1)
                {
                    var info = SolrozoHelper.GetOffcutInfo(filePath);
                    if (action == DrafterAction.Edition)
                    {
                        plateOffcut.PLO_WDT = info.GetMmWidth();
                        plateOffcut.PLO_LEN = info.GetMmLength();
                        if (_profileTables==null) _profileTables = Profile_Factory.GetAll();
                        
                        var actualprofil = (Profile_Row?)null;
                        // First throws if the stored PRF_ID has no row. The catch block then turns
                        // that into a false result.
                        if (plateOffcut.PRF_ID.ToInt32(0) > 0) 
                            actualprofil = _profileTables.First(p=> p.PRF_ID.ToInt32(0) == plateOffcut.PRF_ID.ToInt32(0));
                        
                        // Both bounds are exclusive: a thickness of 10 with a tolerance of 0.5
                        // selects 9.5 < PRF_A < 10.5. Invariant formatting keeps the decimal point
                        // in the filter text.
                        var availableProfile = _profileTables.SelectDataRows(FormattableString.Invariant($@"PRF_A>{info.GetMmThickness() - Param.ProfileThicknessTolerance} AND PRF_A<{info.GetMmThickness() + Param.ProfileThicknessTolerance}"));
                        if (availableProfile.Length > 0)
                        {
                            // The current profile is kept if it fits the measured thickness.
                            // Otherwise the first matching row is used, and with no match PRF_ID
                            // is left as it was.
                            if (actualprofil ==null ||!availableProfile.Any(p=>p["PRF_ID"].ToInt32(0)== actualprofil.PRF_ID.ToInt32(0)))
                            {
                                plateOffcut.PRF_ID = availableProfile[0]["PRF_ID"];
                            }
                        }

                        plateOffcut.PLO_REUSABLE = PlateScrap_Factory.IsReusableScrap(_plateScrapTable, info.GetMmLength(), info.GetMmWidth(), info.GetMmThickness());
                    }

                    // Geometry and file date are updated for both actions. Width, length, profile
                    // and reusability are updated only for edition.
                    plateOffcut.PLO_GEO = GenerateGeo(info, nbRotations);
                    plateOffcut.PLO_FILE_DAT = lastWriteTime;
                    plateOffcut.UpdateWeight();
                    plateOffcut.RefreshManager();
                }
                else if (copyOffcut)
                {
                    plateOffcut.RefreshManager();
                }
            }
            catch (Exception ex)
            {
                result = false;
                ElnoRa.MessageBox.Show(ex);
            }

            return result;
        }

        /// <summary>
        /// The first contour becomes the outline and every later one a hole, with coordinates
        /// rounded to 0.01. A positive count rotates by -90 degrees per quarter turn about Z, so 1
        /// gives -90 degrees. Zero or negative counts leave the face unrotated.
        /// </summary>
        private static byte[] GenerateGeo(DprOffcutInfo info, int nbRotations)
        {
            var geo = new Face3D();
            foreach (var path in info.Contours)
            {
                var current3DPath = path.ToPath3D(0);
                current3DPath.Round(0.01);
                if (path == info.Contours.First())
                {
                    geo.Outline = current3DPath;
                }
                else
                {
                    geo.Inlines.Add(current3DPath);
                }
            }

            if (nbRotations > 0)
            {
                var rot = new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians((nbRotations * -1) * 90));
                geo.TransformBy(rot);
            }

            return FaceSerializer.GetBytesFromFace3D(geo);
        }

        private string GenerateRevitGeo(PlateOffcut_Row plateOffcut, int nbRotations = 0)
        {
            UnicodeEncoding uniEncode = new UnicodeEncoding();
            // The stored bytes are decoded as UTF-16 text directly, with no face round trip.
            if (nbRotations == 0)
                return uniEncode.GetString((byte[])plateOffcut.PLO_GEO);

            var geo = FaceSerializer.GetFace3DFromBytes((byte[])plateOffcut.PLO_GEO);
            // Rotates by +90 degrees per quarter turn, the opposite sign from GenerateGeo. Any
            // nonzero count, including a negative one, rotates.
            var rot = new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(nbRotations * 90));
            geo.TransformBy(rot);
            
            byte[] bytes = FaceSerializer.GetBytesFromFace3D(geo);

            var revitGeo = uniEncode.GetString(bytes);
            
            return revitGeo;
        }
    }
}
