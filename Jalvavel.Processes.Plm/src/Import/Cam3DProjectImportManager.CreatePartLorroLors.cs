/*
 * Builds the import log for the loaded Cam3D models in two passes. CreatePartLorroLors adds one
 * part item per part with its material, painting, treatment, profile and dimensions, and
 * CreateAssemblyLorroLors adds one assembly item per assembly and copies those values from its
 * main part's log item. Both passes walk every model in _link.Cam3D, count all elements first so
 * progress is a percentage of the whole pass, and wrap each item in StartProcess and EndProcess.
 * The assembly pass finds part items in _logFile, so it only gets data if the part pass has
 * already run. A failure on one element is logged and recorded on its item, and the loop carries
 * on.
 */
using Core = ValvoNia;
using System;

namespace Jalvavel.Processes.Plm.Import
{
    public partial class Cam3DProjectImportManager : FileProjectImportManager
    {
        #region private interface
        /// <summary>
        /// Adds one log item per part across every loaded Cam3D model, filling material, painting,
        /// treatment, profile type, dimensions and profile code; assembly items later copy these
        /// values from their main part, so this must run before CreateAssemblyLorroLors.
        /// </summary>
        private void CreatePartLorroLors()
        {
            import.ReportProgress(0);
            // iTotalParts is summed over all models before any work, so the percentage spans the
            // whole pass instead of restarting for each model; iActProgress holds the last value
            // reported.
            int iTotalParts = 0;
            int iProcessed = 0;
            int iActProgress = 0;
            // With no models loaded nothing is logged, and progress goes straight from 0 to 100.
            if(_link.Cam3D != null && _link.Cam3D.Count>0)
            {
                foreach(ValvoNia.Cad.Cam3D.Cam3D cam3D in _link.Cam3D)
                    iTotalParts += cam3D.ProjectStructure.Parts.Count;
                for(int i = 0; i < _link.Cam3D.Count; i++)
                {
                    foreach(ValvoNia.Cad.Cam3D.ProjectStructure.Part part in _link.Cam3D[i].ProjectStructure.Parts)
                    {
                        iProcessed++;
                        // Percentage of parts handled so far, rounded to the nearest integer;
                        // iTotalParts cannot be zero here because the body only runs for an
                        // existing part. For example, with 3 parts this gives 33, 67 and 100.
                        int p = (int)Math.Round((double)iProcessed / (double)iTotalParts * 100);
                        // Only changed values are reported, so several parts that round to the
                        // same percentage cause a single report.
                        if(iActProgress!=p)
                        {
                            iActProgress = p;
                            import.ReportProgress(iActProgress);
                        }
                        // Declared outside the try so the catch can still record the error on an
                        // item that was already added.
                        ProjectImportLorroLor item = null;
                        try
                        {
                            ValvoNia.Cad.Cam3D.ProjectStructure.Project p_o_project = part.GetProject();
                            // A part with no project, or a null _logFile, leaves item null, and
                            // the part is then skipped with no log entry at all.
                            if(p_o_project != null)
                            {
                                if(_logFile != null)
                                    item = _logFile.AddItem(p_o_project.Name, part.Name, LorroLorType.Part);
                            }
                            if(item != null)
                            {
                                item.StartProcess();
                                // Each attribute is set only when present; a missing material,
                                // painting or treatment leaves that field untouched and adds no
                                // error.
                                ValvoNia.Cad.Cam3D.BaseData.Material material = part.GetMaterial();
                                if(material!=null)
                                    item.Material = material.Name;
                                ValvoNia.Cad.Cam3D.BaseData.Painting painting = part.GetPainting();
                                if(painting!=null)
                                    item.Painting = painting.Name;
                                ValvoNia.Cad.Cam3D.BaseData.Treatment treatment = part.GetTreatment();
                                if(treatment!=null)
                                    item.Treatment = treatment.Name;
                                ValvoNia.Cad.Cam3D.ProfileItems.PartProfileItem partProfileItem = part.GetPartProfileItem();
                                if(partProfileItem!=null)
                                {
                                    // Beams get only a length and plates get a length and a width;
                                    // any other profile type leaves ProfileType and both
                                    // dimensions unset.
                                    switch(partProfileItem.ProfileType)
                                    {
                                        case ValvoNia.Cad.Cam3D.ProfileType.Beam:
                                            item.ProfileType = LogProfileType.Beam;
                                            item.Length = partProfileItem.Length;
                                            break;
                                        case ValvoNia.Cad.Cam3D.ProfileType.Plate:
                                            item.ProfileType = LogProfileType.Plate;
                                            item.Length = partProfileItem.Length;
                                            item.Width = partProfileItem.Width;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                else
                                {
                                    // A part that lacks both the profile item and the profile gets
                                    // this error twice, once here and once after the profile check
                                    // below.
                                    item.AppendDetails(ResExport.ProfilIsMissing, LogImportStatus.Error);
                                }
                                ValvoNia.Cad.Cam3D.BaseData.Profile profile = part.GetProfile();
                                if(profile!=null)
                                {
                                    item.Profile = profile.Name;
                                    // Starts from the section type; DIN profiles with a known type
                                    // get the ResExport.ProgarlaVelPart suffix, other non-custom
                                    // subtypes replace the code with the subtype name, and custom
                                    // profiles keep the bare type.
                                    item.ProgarlaVel = profile.Type.ToString();
                                    if(profile.SubType != ValvoNia.Cad.Cam3D.SectionSubType.CustomProfile)
                                    {
                                        if(profile.SubType == ValvoNia.Cad.Cam3D.SectionSubType.DINProfile && profile.Type != ValvoNia.Cad.Cam3D.SectionType.Other)
                                            item.ProgarlaVel += ResExport.ProgarlaVelPart;
                                        else
                                            item.ProgarlaVel = profile.SubType.ToString();
                                    }
                                }
                                else
                                    item.AppendDetails(ResExport.ProfilIsMissing, LogImportStatus.Error);
                                // Closes the item on the normal path only; when an exception
                                // interrupts the steps above, the catch closes it instead.
                                item.EndProcess();
                            }
                        }
                        catch(Exception ex)
                        {
                            // The part name goes to the debug log before the exception details so
                            // the failing part can be identified; the loop then moves on to the
                            // next part.
                            ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Debug, "ikk", "Cam3DProjectImportManager_ild", ResLog.ExceptionDuringCreatingLog + part.Name);
                            ValvoNia.Base.Log.WriteLog(ex);
                            if(item != null)
                            {
                                item.AppendDetails(ResLog.ExceptionDuringCreatingLog + part.Name, LogImportStatus.Error);
                                item.EndProcess();
                            }
                        }
                    }
                }
            }
            import.ReportProgress(100);
        }

        private void CreateAssemblyLorroLors()
        {
            import.ReportProgress(0);
            // Same progress scheme as the part pass, counted over assemblies instead of parts.
            int iTotalParts = 0;
            int iProcessed = 0;
            int iActProgress = 0;
            if(_link.Cam3D != null && _link.Cam3D.Count > 0)
            {
                foreach(ValvoNia.Cad.Cam3D.Cam3D cam3D in _link.Cam3D)
                    iTotalParts += cam3D.ProjectStructure.Assemblies.Count;
                for(int i = 0; i < _link.Cam3D.Count; i++)
                {
                    foreach(ValvoNia.Cad.Cam3D.ProjectStructure.Assembly assembly in _link.Cam3D[i].ProjectStructure.Assemblies)
                    {
                        iProcessed++;
                        int p = (int)Math.Round((double)iProcessed / (double)iTotalParts * 100);
                        if(iActProgress != p)
                        {
                            iActProgress = p;
                            import.ReportProgress(iActProgress);
                        }
                        ProjectImportLorroLor item = null;
                        try
                        {
                            ValvoNia.Cad.Cam3D.ProjectStructure.Project p_o_project = assembly.GetProject();
                            if(p_o_project != null)
                            {
                                if(_logFile != null)
                                    item = _logFile.AddItem(p_o_project.Name, assembly.Name, LorroLorType.Assembly);
                            }
                            if(item != null)
                            {
                                item.StartProcess();
                                // The main part's data is read back from the log rather than from
                                // the model, so it reflects what CreatePartLorroLors stored for
                                // that part.
                                ValvoNia.Cad.Cam3D.ProjectStructure.Part part = assembly.GetMainPart();
                                if(part != null)
                                {
                                    // _logFile cannot be null here because item could only have
                                    // been created through it; the lookup matches on project name,
                                    // part name and the Part type.
                                    ProjectImportLorroLor main_part = _logFile.GetItem(p_o_project.Name, part.Name, LorroLorType.Part);
                                    // If no part item is found, the assembly keeps its default
                                    // values and no error is appended.
                                    if(main_part != null)
                                    {
                                        // A null or empty string on the main part becomes
                                        // string.Empty on the assembly item; Length and Width are
                                        // not copied.
                                        item.Profile = string.IsNullOrEmpty(main_part.Profile)==true ? string.Empty : (string)main_part.Profile.Clone();
                                        item.ProgarlaVel = string.IsNullOrEmpty(main_part.ProgarlaVel) == true ? string.Empty : (string)main_part.ProgarlaVel.Clone();
                                        item.ProfileType = main_part.ProfileType;
                                        item.Material = string.IsNullOrEmpty(main_part.Material) == true ? string.Empty : (string)main_part.Material.Clone();
                                        item.Treatment = string.IsNullOrEmpty(main_part.Treatment) == true ? string.Empty : (string)main_part.Treatment.Clone();
                                        item.Painting = string.IsNullOrEmpty(main_part.Painting) == true ? string.Empty : (string)main_part.Painting.Clone();

                                    }
                                }
                                else
                                    item.AppendDetails(ResExport.AssemblyHaveNoParts, LogImportStatus.Error);
                                item.EndProcess();
                            }
                        }
                        catch(Exception ex)
                        {
                            // Same recovery as the part pass: log the assembly name and the
                            // exception, mark the item as failed and close it if it exists, then
                            // continue with the next assembly.
                            ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Debug, "ikk", "Cam3DProjectImportManager_ild", ResLog.ExceptionDuringCreatingLog + assembly.Name);
                            ValvoNia.Base.Log.WriteLog(ex);
                            if(item != null)
                            {
                                item.AppendDetails(ResLog.ExceptionDuringCreatingLog + assembly.Name, LogImportStatus.Error);
                                item.EndProcess();
                            }
                        }
                    }
                }
            }
            import.ReportProgress(100);
        }
        #endregion private interface
    }
}
