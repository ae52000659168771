/*
 * Imports the parts of every Cam3D project in the link into per-lot Project_Import records,
 * reporting progress as a share of all parts across all lots. DoImport walks each part and works
 * in one of two modes. When the conversion table has entries, each assembly drawing's project and
 * drawing names are matched against it, and the part is registered under the equivalent project
 * record. Otherwise the part is registered under the first record for its project id.
 * GetImportKeydwg and GetImportKeydwgItem build drawing keys from normalized names, blanking names
 * that start with "[EMPTY]".
 */
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using NormeLin.Base;
using Jalvavel.Processes.Plm.Import.Objects;
using System;
using System.Data;
using System.Linq;
namespace Jalvavel.Processes.Plm.Import
{
    public partial class Cam3DProjectImportManager : FileProjectImportManager
    {
        /// <summary>
        /// Returns the drawing key for this assembly drawing in the project record, adding it only
        /// when no equal key is already in BradavanKeyDwg, so each key appears once per project.
        /// </summary>
        private Jalvavel.Processes.Plm.Import.Objects.KeyDwg_Import GetImportKeydwg(AssemblyDrawing adr, Project_Import ipr, string name_normalize = "")
        {
            if (adr == null)
            {
                throw new ArgumentNullException("adr");
            }
            if (ipr == null)
            {
                throw new ArgumentNullException("ipr");
            }
            if (string.IsNullOrEmpty(name_normalize))
            {
                // With no caller-supplied name, the drawing name is formatted with
                // FormatStringName(31, true), trimmed, and has commas turned into underscores, the
                // same normalization used for every name in this file.
                name_normalize = adr.GetDrawing().Name.FormatStringName(31, true).Trim().Replace(',', '_');
            }
            
            #region gestion cas set to none
            // A name starting with "[EMPTY]" counts as unset, so the key carries an empty drawing
            // name instead of the marker text.
            if (name_normalize.StartsWith("[EMPTY]"))
            {
                name_normalize = "";
            }
            #endregion

            string weldPath = adr.GetAssembly().Name.FormatStringName(31, true).Trim().Replace(',', '_');
            #region gestion cas set to none
            var isDefWeldPath = false;
            // An unset assembly name falls back to the drawing name, which may itself be empty,
            // and isDefWeldPath records that the fallback was taken.
            if (weldPath.StartsWith("[EMPTY]"))
            {
                weldPath = name_normalize;
                isDefWeldPath = true;
            }
            #endregion

            var kdr = new KeyDwg_Import(ipr.COM_NAM.ToString(), name_normalize, weldPath, isDefWeldPath);

            // The lookup depends on KeyDwg_Import equality, so the freshly built kdr is only a
            // probe. SetWithCam3D runs only when kdr is actually added, which means an existing
            // entry keeps the data it was first filled with.
            var indexOfKeyDwg = ipr.BradavanKeyDwg.IndexOf(kdr);
            if(indexOfKeyDwg < 0)
            {
                kdr.SetWithCam3D(adr);
                ipr.BradavanKeyDwg.Add(kdr);
                return kdr;
            }
            // Returning the stored instance rather than kdr lets every caller share and update the
            // same key object.
            return ipr.BradavanKeyDwg[indexOfKeyDwg];
        }

        private Jalvavel.Processes.Plm.Import.Objects.KeyDwg_Item_Import GetImportKeydwgItem(AssemblyItem ait, Project_Import ipr, int numPage = -1, string name_normalize = "")
        {
            if (ait == null)
            {
                throw new ArgumentNullException("adr");
            }
            if (ipr == null)
            {
                throw new ArgumentNullException("ipr");
            }
            if (string.IsNullOrEmpty(name_normalize))
            {
                // The drawing name comes from the item's assembly drawing, reached with a null
                // argument to GetAssemblyDrawing.
                name_normalize = ait.GetAssemblyDrawing(null).GetDrawing().Name.FormatStringName(31, true).Trim().Replace(',', '_');
            }

            #region gestion cas set to none
            if (name_normalize.StartsWith("[EMPTY]"))
            {
                name_normalize = "";
            }
            #endregion

            // Same assembly-name fallback as GetImportKeydwg: an "[EMPTY]" name is replaced by the
            // drawing name and flagged through isDefWeldPath.
            var weldPath = ait.GetAssembly().Name.FormatStringName(31, true).Trim().Replace(',', '_');
            #region gestion cas set to none
            var isDefWeldPath = false;
            if (weldPath.StartsWith("[EMPTY]"))
            {
                weldPath = name_normalize;
                isDefWeldPath = true;
            }
            #endregion

            var kdr = new KeyDwg_Item_Import(ipr.COM_NAM.ToString(), name_normalize, weldPath, isDefWeldPath);

            // Unlike GetImportKeydwg, item keys may repeat. A negative numPage means no cap, so
            // every call appends a new entry even when an equal one exists.
            if (numPage < 0)
            {
                kdr.SetWithCam3D(ait);
                ipr.BradavanKeyDwgItem.Add(kdr);
            }
            else if (ipr.BradavanKeyDwgItem.Where(x => x.Equals(kdr)).ToList().Count < numPage)
            {
                kdr.SetWithCam3D(ait);
                ipr.BradavanKeyDwgItem.Add(kdr);
            }
            // The new kdr is returned even when it was not added, in which case SetWithCam3D was
            // never called on it.
            return kdr;
        }

        /// <summary>
        /// Lancement de l'import
        /// </summary>
        private void DoImport()
        {
            import.ReportProgress(0);

            var NbTotPart = 0;
            int j = 0;
            int progress = 0;
            if (_link == null)
            {
                AddLogMessage(Traduction.TradWord("Erreur : Lien est null.") + Environment.NewLine);
            }
            var pjs = _link.Cam3D;

            if (pjs != null && pjs.Count > 0)
            {
                //déternimation du nombre de part pour la gestion de la ProgressBar
                foreach (var pj in pjs)
                {
                    // Summing the part counts of all lots gives the progress denominator, so the
                    // bar spans the whole import rather than restarting for each lot.
                    NbTotPart += pj.ProjectStructure.Parts.Count;
                }

                //lancement de l'importation d'un lot
                for (int indexLot = 0; indexLot < pjs.Count; indexLot++)
                {
                    foreach (Part pt in pjs[indexLot].ProjectStructure.Parts)
                    {
                        ProjectImportLorroLor logPartItem = null;

                        j++;
                        #region progress
                        // The percentage is rounded and reported only when it changes. For
                        // example, j = 1 with NbTotPart = 3 gives 33, and the next report comes at
                        // 67.
                        var fprogress = Math.Round((((double)(j)) / ((double)NbTotPart)) * 100);
                        if (progress != fprogress)
                        {
                            progress = (int)fprogress;
                            import.ReportProgress(progress);
                        }
                        #endregion

                        // Each part is wrapped separately, so a failure on one part is logged and
                        // the loop moves on to the next part.
                        try
                        {
                            Project rp = pt.GetProject();

                            // Parts that return no project are skipped, though they still advance
                            // the progress counter.
                            if (rp != null)
                            {
                                //set up import action
                                if (import.BradavanProjectConversion.Count > 0)
                                {
                                    #region conversion 80 14
                                    // Conversion mode works per drawing of each assembly, because
                                    // a conversion entry is keyed by the pair of project name and
                                    // drawing name.
                                    if (pt.Assemblies != null && pt.Assemblies.Count > 0)
                                    {
                                        foreach (PartAssembly itemAss in pt.Assemblies)
                                        {
                                            Assembly aa = itemAss.GetAssembly();
                                            if (aa.Drawings != null && aa.Drawings.Count > 0)
                                            {
                                                // isFirstDrawing makes item keys be added once per
                                                // assembly, from its first drawing, while guid keys
                                                // are added for every matching drawing.
                                                bool isFirstDrawing = true;
                                                foreach (AssemblyDrawing ad in aa.Drawings)
                                                {
                                                    Drawing dw = ad.GetDrawing();

                                                    var P_Str = rp.Name.FormatStringName(31, true).Trim().Replace(',', '_');
                                                    var D_Str = dw.Name.FormatStringName(31, true).Trim().Replace(',', '_');

                                                    int iOfConv = import.BradavanProjectConversion.IndexOf(new Conversion(P_Str, D_Str));

                                                    if (iOfConv >= 0)
                                                    {
                                                        string projectNameEquiv = import.BradavanProjectConversion[iOfConv].COM_EQUI.FormatStringName(31, true).Trim().Replace(',', '_');
                                                        string dwgNameEquiv = import.BradavanProjectConversion[iOfConv].DWG_EQUI.FormatStringName(31, true).Trim().Replace(',', '_');
                                                        // Among the records kept for this lot and project
                                                        // id, the one whose COM_NAM text equals the
                                                        // normalized equivalent project name is chosen.
                                                        Project_Import ipr = _projectImports[indexLot][rp.Id].Where(x => x.COM_NAM.ToString() == projectNameEquiv).FirstOrDefault();

                                                        GetPart(pt, ipr);
                                                        GetKeyAss(itemAss, ipr);

                                                        if (pt.PartItems != null && pt.PartItems.Count > 0)
                                                        {
                                                            foreach (PartItem pi in pt.PartItems)
                                                            {
                                                                // Only part items belonging to the current assembly
                                                                // are considered.
                                                                if (pi.PartAssemblyId == itemAss.Id)
                                                                {
                                                                    if (isFirstDrawing)
                                                                        GetKeyAssItem(pi, ipr);

                                                                    if (pi.Guids != null && pi.Guids.Count > 0)
                                                                    {
                                                                        foreach (PartGuid g in pi.Guids)
                                                                        {
                                                                            // A guid is kept only when its assembly item belongs
                                                                            // to the current drawing, and it is registered with
                                                                            // the equivalent drawing name.
                                                                            if (g.GetAssemblyItem().AssemblyDrawingId == ad.Id)
                                                                            {
                                                                                GetKeyAssGuid(g, ipr, dwgNameEquiv);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // Cleared after every drawing, matched or not, so
                                                    // only the first drawing of the assembly can add
                                                    // item keys.
                                                    isFirstDrawing = false;
                                                }
                                            }
                                        }
                                    }
                                    #endregion conversion 80 14
                                }
                                else
                                {
                                    #region import ptc / ptp
                                    // Without conversions, a part always goes to the first
                                    // Project_Import listed for its project id in this lot.
                                    Project_Import impPtp = _projectImports[indexLot][rp.Id][0];

                                    GetPart(pt, impPtp);

                                    if (pt.Assemblies != null && pt.Assemblies.Count > 0)
                                    {
                                        foreach (PartAssembly itemAss in pt.Assemblies)
                                        {
                                            // Every assembly of the part gets a key, with no
                                            // per-drawing filtering in this mode.
                                            GetKeyAss(itemAss, impPtp);
                                        }
                                    }

                                    if (pt.PartItems != null && pt.PartItems.Count > 0)
                                    {
                                        foreach (PartItem pia in pt.PartItems)
                                        {
                                            GetKeyAssItem(pia, impPtp);

                                            // Guids are imported here only when Param.GestionGuid
                                            // is set, a flag the conversion branch does not check.
                                            if (pia.Guids != null && pia.Guids.Count > 0 && Param.GestionGuid)
                                            {
                                                foreach (PartGuid g in pia.Guids)
                                                {
                                                    GetKeyAssGuid(g, impPtp, "");
                                                }
                                            }
                                        }
                                    }
                                    #endregion import ptc / ptp
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error entry names the module and the part, and a second entry
                            // records the exception itself.
                            Log.WriteLog(LogEventType.Error, "Importation des Cam3D", Module_Plm.CAM3DPLM, pt.Name);
                            Log.WriteLog(ex, "", "", false);
                            if (logPartItem != null)
                            {
                                logPartItem.SetError("Import part", ex.GetType().ToString() + ", message : " + ex.Message);
                            }
                            //on continue les autres import
                        }
                        finally
                        {
                            if (logPartItem != null)
                                logPartItem.EndProcess();
                        }
                    }
                }
            }
            import.ReportProgress(100);
        }

    }
}
